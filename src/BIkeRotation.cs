using UnityEngine;

public class BIkeRotation : MonoBehaviour {

	public Transform target;
	// Use this for initialization
	void Start () {
		
		 target=GameObject.Find("Point").transform;
	}
	
	// Update is called once per frame
	void Update () {

		// Orbits Point about world up at 50 degrees per second, independent of frame rate.
		transform.RotateAround(target.position, Vector3.up, -50 * Time.deltaTime);
	}
}
