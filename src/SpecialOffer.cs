/*
 * Runs a time-limited offer whose start time, duration and availability are kept in PlayerPrefs so
 * they survive restarts. Start either resumes a saved offer or creates a new one. Update shows the
 * remaining time as hh:mm:ss and ends the offer once its duration has passed, and F12 ends it at
 * once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class SpecialOffer : MonoBehaviour
{
    bool anyOffersCurrently = false;
    [Tooltip("The UI to be shown when there is an offer available")]
    public GameObject offerUI;
    public GameObject offersheet;
    public Text offerTimeLeftText;
    private DateTime offerStartTime;
    public int offerDurationHours;
    public string specialOfferBike;
             
    // Use this for initialization
    void Start ()
    {
        // With no active offer saved, a new one is created at start.
        if (PlayerPrefs.GetInt("OFFER_AVAIL") == 1)
        {
            anyOffersCurrently = true;
            CheckForLastOffer();
        }
        else
            CreateOffer();

    }
	
    // Update is called once per frame
    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.F12))
        {
            if (anyOffersCurrently)
                DestroyLastOffer();
            else
                Debug.Log("NO OFFERS TO DESTROY!");
        }
        if (anyOffersCurrently == false)
            return;

        DateTime timenow   = DateTime.Now;
        TimeSpan difference = timenow.Subtract(offerStartTime);
        int hoursElapsed = (int)difference.TotalHours;
        if (hoursElapsed >= offerDurationHours)
            DestroyLastOffer();
        else
        {
            // Counts down within the current hour. With 24 hours and 1 h 20 min 5 s elapsed, this
            // gives 22, 39 and 54, shown as "22:39:54".
            int remHours = (offerDurationHours-(hoursElapsed))-1;
            string remHrstr = String.Empty;
            int remMins = 59-difference.Minutes;
            string remMInsstr = String.Empty;
            int remSec = 59 - difference.Seconds;
            string remSeconds = String.Empty;
            if (remHours >= 10)
                remHrstr = remHours.ToString();
            else
                remHrstr = "0" +  remHours.ToString();

            if (remMins >= 10)
                remMInsstr = remMins.ToString();
            else
                remMInsstr =  "0" + remMins.ToString();

            if (remSec >= 10)
                remSeconds = remSec.ToString();
            else
                remSeconds = "0" + remSec.ToString();
            offerTimeLeftText.text = remHrstr + ":" + remMInsstr + ":" + remSeconds;      
        }
    }

    public void CreateOffer()
    {
        if (anyOffersCurrently == false)
        {
            anyOffersCurrently = true;
            offerStartTime = DateTime.Now;
            // Saved with the default DateTime string format, which CheckForLastOffer reads back
            // with Convert.ToDateTime.
            PlayerPrefs.SetString("OFFER_START", offerStartTime.ToString());

            Debug.Log("Created a new offer at : " + offerStartTime);
            
            PlayerPrefs.SetInt("OFFER_AVAIL", 1);

            // The integer Range excludes its upper bound, so rand is 1 to 6 and the duration is 12
            // to 72 hours in steps of 12.
            int rand = UnityEngine.Random.Range(1, 7);
            Debug.Log("The offer was created for duration of " + rand*12 +" hours");
            offerDurationHours = 12 * rand ;
            PlayerPrefs.SetInt("OFFER_DUR", 12*rand);
        }    
    }

    private void CheckForLastOffer()
    {
        offerDurationHours = PlayerPrefs.GetInt("OFFER_DUR");
        string timeStarted = PlayerPrefs.GetString("OFFER_START");
        offerStartTime = Convert.ToDateTime(timeStarted);
        DateTime timenow = DateTime.Now;
        TimeSpan difference = timenow.Subtract(offerStartTime);
        // An offer whose whole duration passed while the game was closed is ended right away.
        if ((int)difference.TotalHours >= offerDurationHours)
            DestroyLastOffer();            
    }

    public void DestroyLastOffer()
    {
        // Hides the sheet and clears the saved flag. The stored start time and duration remain,
        // but Start does not read them while OFFER_AVAIL is 0.
        offersheet.SetActive(false);
        anyOffersCurrently = false;
        PlayerPrefs.SetInt("OFFER_AVAIL", 0);
    }
}
