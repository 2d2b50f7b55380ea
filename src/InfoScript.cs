using UnityEngine;

public class InfoScript : MonoBehaviour
{
    public GameObject box;
    public GameObject bluebg;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Info()
    {
        bluebg.SetActive(true);
        // The box slides in through its NGUI TweenPosition.
        box.GetComponent<TweenPosition>().Play();
    }
    public void Back()
    {
        bluebg.SetActive(false);
        // Rewinding the tween here makes the next Info call slide the box in from the start again.
        box.GetComponent<TweenPosition>().ResetToBeginning();
    }
    public void privacypolicy()
    {
        Application.OpenURL("http://studio.example/privacy-policy.html");
    }
}
