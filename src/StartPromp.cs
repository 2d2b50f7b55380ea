/*
 * Shows a splash screen only on the first load in a session, tracked by the static startup flag.
 * It is hidden after ten seconds or as soon as the "rewardedVideo" ad placement is ready.
 * "Splashads" is set to 1 when the splash is dismissed and back to 0 when this object is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class StartPromp : MonoBehaviour
{
    public static  bool startup = false;

	public GameObject splashScreen;

    private float timer = 10;

	// Use this for initialization
	void Start()
	{
        if (!startup)
           splashScreen.SetActive(true);
        else
            splashScreen.SetActive(false);

    }

	// Update is called once per frame
	void Update()
	{

        if (timer >= 0)
            timer -= Time.deltaTime;
        if (timer <= 0 && startup == false)
		{
            splashScreen.SetActive(false);
            timer = 0;
            startup = true;
            PlayerPrefs.SetInt("Splashads",1);
        }
        if (Advertisement.IsReady("rewardedVideo") && startup == false && splashScreen != null)
        {
            splashScreen.SetActive(false);
            startup = true;
            PlayerPrefs.SetInt("Splashads", 1);
        }
    }
    void OnDestroy()
    {
        PlayerPrefs.SetInt("Splashads", 0);
    }
    public void Nothanks()
    {
        // Setting startup without hiding the splash stops both hide checks in Update from running.
        startup = true;
    }

    public void Yes_sure()
    {
        startup = true;
    }
}
