/*
 * Counts down from the inspector-set minutes and seconds and writes "mm:ss" to _text, with a
 * fast-cycling fraction shown in _text2. Start sets LevelManager's isReadytoGo, and the countdown
 * runs only while that flag is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerShow : MonoBehaviour
{

    public float seconds;
    public float minutes;
    private float miliseconds;

    public Text _text;
    public Text _text2;

    void Start()
    {
        LevelManager.StaticInstance.isReadytoGo = true;
    }

    void Update()
    {
        TimeDown();
    }


    public void TimeDown()
    {
        if (LevelManager.StaticInstance.isReadytoGo)
        {
            if (seconds <= 0)
            {
                // When the seconds run out, a minute is borrowed, so 1 minute 0 seconds becomes 0
                // minutes 59 seconds. At zero minutes both values stay at 0.
                if (minutes > 0)
                {
                    seconds = 59;
                    minutes--;
                }
                else
                {
                    seconds = 0;
                    minutes = 0;
                }
                _text.text = string.Format("{0:00}:{1:00}", minutes, seconds);
                _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
            }
            else
            {
                seconds -= Time.deltaTime;

                string minuteszero;
                if (minutes < 10)
                {
                    minuteszero = "0" + minutes.ToString();
                }
                else
                {
                    minuteszero = minutes.ToString();
                }

                string secondszero;
                // Seconds are floored for display, so 9.7 shows as "09".
                if (seconds < 10)
                {
                    secondszero = "0" + Mathf.FloorToInt(seconds).ToString();
                }
                else
                {
                    secondszero = Mathf.FloorToInt(seconds).ToString();
                }

                string milisecondszero;
                if (miliseconds < 10)
                {
                    milisecondszero = "0" + Mathf.FloorToInt(miliseconds).ToString();
                }
                else
                {
                    milisecondszero = Mathf.FloorToInt(miliseconds).ToString();
                }


                _text.text = minuteszero + ":" + secondszero;
                _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
            }

            // The fraction runs from 60 down to 0 at 500 units per second, then restarts at 60. It
            // is for display only and does not change the minutes or seconds.
            if (miliseconds <= 0)
            {
                miliseconds = 60;
            }
            miliseconds -= Time.deltaTime * 500;
            _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
		}

    }
		
}
