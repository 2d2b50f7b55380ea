using System;
using UnityEngine;

/// <summary>
/// The finish of a city level. Reaching it with the player's car completes the level: time, stars,
/// best time, level stars and the next level's unlock are saved under the keys LevelSelect reads.
/// </summary>
public class FinishLine : MonoBehaviour
{
    public int StarCounter;
    public float YourTimeMin, YourTimeSec;
    public float bestMin, bestSec;

    float startTime;
    float startLeft;
    bool isFinished;
    TimerShow timer;
    LevelManager.PlayMode mode;
    // "Arrival" or "CkPoint"; Parking keeps no best time and no level count.
    string prefix;
    int id;

    void Start()
    {
        startTime = Time.time;
        timer = FindObjectOfType<TimerShow>();
        // The countdown's starting time, as set in the inspector.
        if (timer != null)
        {
            startLeft = timer.minutes * 60 + timer.seconds;
        }
        mode = LevelManager.StaticInstance.playmode;
        if (mode == LevelManager.PlayMode.Arrivial)
        {
            prefix = "Arrival";
            id = PlayerPrefs.GetInt("ArrivalLevelID");
        }
        else if (mode == LevelManager.PlayMode.Checkpoint)
        {
            prefix = "CkPoint";
            id = PlayerPrefs.GetInt("CkPointLevelID");
        }
        else
        {
            id = PlayerPrefs.GetInt("ParkingLevelID");
        }
        if (prefix != null)
        {
            bestMin = PlayerPrefs.GetFloat(prefix + "Minutes" + id);
            bestSec = PlayerPrefs.GetFloat(prefix + "Seconds" + id);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (isFinished || mode == LevelManager.PlayMode.FreeMode)
            return;
        if (!other.CompareTag("Player") && !other.transform.root.CompareTag("Player"))
            return;
        isFinished = true;

        float taken = Mathf.Floor(Time.time - startTime);
        YourTimeMin = Mathf.Floor(taken / 60);
        YourTimeSec = taken % 60;

        // Stars by the share of the countdown left: over 2/3 three, over 1/3 two, any left one.
        float left = timer.minutes * 60 + timer.seconds;
        if (left > startLeft * 2 / 3)
            StarCounter = 3;
        else if (left > startLeft / 3)
            StarCounter = 2;
        else if (left > 0)
            StarCounter = 1;
        else
            StarCounter = 0;

        if (prefix != null)
        {
            if (!PlayerPrefs.HasKey(prefix + "Minutes" + id) || taken < bestMin * 60 + bestSec)
            {
                bestMin = YourTimeMin;
                bestSec = YourTimeSec;
                PlayerPrefs.SetFloat(prefix + "Minutes" + id, bestMin);
                PlayerPrefs.SetFloat(prefix + "Seconds" + id, bestSec);
            }
            // Finishing level id (zero-based) unlocks the next: the count becomes id + 2, at most 10.
            PlayerPrefs.SetInt(prefix + "LevelNum", Math.Max(PlayerPrefs.GetInt(prefix + "LevelNum"), Math.Min(id + 2, 10)));
        }

        string starKey = "LevelStar" + (mode == LevelManager.PlayMode.Arrivial ? "AR" : mode == LevelManager.PlayMode.Checkpoint ? "CK" : "PK") + id;
        if (StarCounter > PlayerPrefs.GetInt(starKey))
        {
            PlayerPrefs.SetInt(starKey, StarCounter);
        }

        LevelManager.StaticInstance.isLevelComplete = true;
        LevelManager.StaticInstance.levcomptObj.SetActive(true);
        LevelManager.StaticInstance.LevelCompleteMenu();
    }

    /// <summary>
    /// Play goes on after a crash continue.
    /// </summary>
    public void ResumeMenu()
    {
        LevelManager.StaticInstance.toShowHideenControllMenu();
        Time.timeScale = 1;
    }
}
