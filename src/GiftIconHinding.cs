using UnityEngine;

public class GiftIconHinding : MonoBehaviour
{
    public GameObject gifticonsbaseObj;
    public int checkpointNo;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Both tags count, so either the car body or its collider object clears the icon.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || other.tag == "playercollider")
        {
            print("TRIGGER TEST" + gameObject.name);
            // The icon for checkpoint N is child N+5 of the base object, so checkpoint 0 maps to
            // child 5.
            if (gifticonsbaseObj.transform.GetChild(checkpointNo + 5)!=null)
            {
                gifticonsbaseObj.transform.GetChild(checkpointNo + 5).gameObject.SetActive(false);
            }
        }
    }
}
