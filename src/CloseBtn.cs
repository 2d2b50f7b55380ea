/*
 * Wires a UI button that, when clicked, asks one level manager to play its selected music, shows
 * that manager's loading-music object and sets game time back to normal speed. Start and
 * TaskOnClick pick the manager the same way. The PlayerPrefs "CityMode" integer is checked first
 * (4 or less, or exactly 5). For 5, the "MODE" string ("Challange" or "Free") decides. Start also
 * hands the button to that manager and leaves it non-interactable. The static close field points
 * at the most recently started instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseBtn : MonoBehaviour {

    public Button m_YourFirstButton;
    /// <summary>
    /// Set to true on the first click; nothing in this class sets it back to false.
    /// </summary>
    public bool _isplayed;


    public static CloseBtn close;
    // Start is called before the first frame update
    void Start()
    {
        Button btn = m_YourFirstButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        close = this;
        // Clicks do nothing until something enables the button again; the button reference is
        // passed to a manager just below.
        btn.interactable = false;

        // A CityMode of 6 or more, or 5 with any other MODE string, leaves no manager holding the
        // button.
        if (PlayerPrefs.GetInt("CityMode") <= 4)
        {
            LevelManager.StaticInstance.playmusicBtn = btn;

        }
        else if (PlayerPrefs.GetInt("CityMode") == 5)
        {
            if (PlayerPrefs.GetString("MODE") == "Challange")
            {
                MountainLevelManager._levelManagerInstance.playmusicBtn = btn;

            }
           else if (PlayerPrefs.GetString("MODE") == "Free")
            {
                FreeModeManeger._Instance.playmusicBtn = btn;

            }

        }

        
    }

    void TaskOnClick()
    {
        Debug.Log("You have clicked the button!");

        if (PlayerPrefs.GetInt("CityMode") <= 4)
        {
            LevelManager.StaticInstance.PlaySelectedMusic1();
            LevelManager.StaticInstance.loadingMusicObj.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("CityMode") == 5)
        {
            if (PlayerPrefs.GetString("MODE") == "Challange")
            {
                MountainLevelManager._levelManagerInstance.PlaySelectedMusic1();
                MountainLevelManager._levelManagerInstance.loadingMusicObj.SetActive(true);

            }
            else if (PlayerPrefs.GetString("MODE") == "Free")
            {
                FreeModeManeger._Instance.PlaySelectedMusic1();
                FreeModeManeger._Instance.loadingMusicObj.SetActive(true);

            }

        }


        // Whatever time scale was in effect before the click, game time runs at normal speed
        // afterwards.
        Time.timeScale = 1;
        _isplayed = true;




        

    }

    

    // Update is called once per frame
    void Update()
    {
        
    }
}
