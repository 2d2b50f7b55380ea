/*
 * When a collider tagged "autocol" enters this trigger, iTween moves the worker along the path
 * "workerpath" over six seconds at constant speed, facing along the path. It then asks for "Out"
 * to be called on this object. A new start is triggered on every such entry.
 */
using UnityEngine;

public class walkworker : MonoBehaviour {
    public GameObject worker;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("autocol"))
        {
            iTween.MoveTo(worker, iTween.Hash("path", iTweenPath.GetPath("workerpath"), "time", 6f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "orientToPath", true, "delay", 0, "OnComplete", "Out", "onCompleteTarget", this.gameObject));

        }

    }
}
