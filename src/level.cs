/*
 * Runs the level-select screen. On Start it reads saved progress from PlayerPrefs: "MISSION"
 * decides which of the first twenty child buttons are locked, current or finished. Per-level star
 * counts turn star sprites yellow, the totals fill the star and coin labels, and achievements are
 * reported. Pressing a level button stores its number in the static levelno and the "Levelno"
 * pref, then opens a gift popup. Either answer closes the popup and starts an async load of the
 * "level all" scene, with Yes adding 500 coins first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class level : MonoBehaviour
{
    /// <summary>
    /// This is static so the chosen level survives the scene change, and it is mirrored to the
    /// "Levelno" pref.
    /// </summary>
    public static int levelno;
    public List<GameObject> _allLevelList;
    /// <summary>
    /// Holds the async scene load started in LoadAsynchronously.
    /// </summary>
    AsyncOperation ao;

    public List<GameObject> ArrowList = new List<GameObject>();
    public GameObject _loadingScreen;
    public UILabel levelnoShow;
    public UILabel StarCount;
    public GameObject Unlockall_label;
    public GameObject giftBox;
    /// <summary>
    /// This static reference is assigned in Start, so it holds the most recently started instance.
    /// </summary>
    public static level _level;
    public UISprite transparent;
    public UILabel coinValue;

    // Use this for initialization
    void Start()
    {
        _level = this;

        // Once MISSION reaches 19, missionController unlocks every index from 0 to 19, so the
        // unlock-all label is hidden.
        if (PlayerPrefs.GetInt("MISSION") >= 19)
        {
            Unlockall_label.SetActive(false);
        }
        missionController();
        StarManagement();
        StarCount.text = PlayerPrefs.GetInt("TotalStar").ToString();
        coinValue.text = PlayerPrefs.GetInt("Tcoins").ToString();

        Achievements();
    }



    /// <summary>
    /// The back button and Escape in Update both use this to load GarageScene synchronously.
    /// </summary>
    public void back()
    {
        if (PlayerPrefs.GetInt("noAdd")==0)
        {

        }
        SceneManager.LoadScene("GarageScene");
      

        print(PlayerPrefs.GetInt("GarageScene"));
    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            back();
        }
    }

    /// <summary>
    /// Starts the load without waiting on it, and the loading screen shows the level number until
    /// Unity switches scenes.
    /// </summary>
    IEnumerator LoadAsynchronously(string levelName)
    {

        ao = SceneManager.LoadSceneAsync(levelName);
        _loadingScreen.SetActive(true);

        // Pads to two digits, so levelno 7 shows "07" and 12 shows "12".
        if (levelno <= 9)
        {

            levelnoShow.text = "0" + levelno.ToString();
        }
        else
        {
            levelnoShow.text = levelno.ToString();
        }

        // Yields once, so the method works as a coroutine, and it never polls ao for progress.
        yield return null;
    }

    /// <summary>
    /// Expects at least 20 children, each with at least 8 children of its own, or GetChild throws.
    /// For example, with MISSION = 3, children 0–2 get slot 5 on and slot 7 off, child 3 gets slot
    /// 7 on and slot 5 off, and children 4–19 are disabled.
    /// </summary>
    public void missionController()
    {
        for (int i = 0; i <= 19; i++)
        {

            // The index is 0-based, so every button up to and including index MISSION becomes
            // pressable.
            if (i <= PlayerPrefs.GetInt("MISSION"))
            {
                transform.GetChild(i).GetChild(7).gameObject.SetActive(true);
                transform.GetChild(i).GetComponent<UIButton>().enabled = true;
                transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
                transform.GetChild(i).GetChild(0).GetComponent<UISprite>().enabled = false;

                // Buttons below index MISSION swap slot 7 for slot 5, and the button at index
                // MISSION keeps slot 7 on.
                if (i <= PlayerPrefs.GetInt("MISSION") - 1)
                {
                    transform.GetChild(i).GetChild(7).gameObject.SetActive(false);
                    transform.GetChild(i).GetChild(5).gameObject.SetActive(true);

                }
                else
                {
                    transform.GetChild(i).GetChild(5).gameObject.SetActive(false);
                    print("5" + transform.GetChild(i).GetChild(5).gameObject.name);

                }
                transform.GetChild(i).GetChild(1).gameObject.SetActive(true);
                transform.GetChild(i).GetChild(2).gameObject.SetActive(true);
                transform.GetChild(i).GetChild(3).gameObject.SetActive(true);
                transform.GetChild(i).GetChild(4).gameObject.SetActive(false);
            }
            else
            {
                // Disabling both the UIButton and the BoxCollider stops presses, and slots 5 and 7
                // keep whatever state the scene gave them.
                transform.GetChild(i).GetComponent<UIButton>().enabled = false;
                transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
                transform.GetChild(i).GetChild(0).GetComponent<UISprite>().enabled = true;
                transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
                transform.GetChild(i).GetChild(2).gameObject.SetActive(false);
                transform.GetChild(i).GetChild(3).gameObject.SetActive(false);
            }


        }
    }



    /// <summary>
    /// For each index i from 0 up to the "Mission" pref, the first LEVEL{i}STAR children of
    /// _allLevelList[i-1], counting from child 1, get the yellow star sprite. For example,
    /// LEVEL2STAR = 3 colors children 1–3 of _allLevelList[1]. Child 0 is never touched because j
    /// starts at 1.
    /// </summary>
    void StarManagement()
    {
        print("debug................" + _allLevelList[0].transform.gameObject.name + "kkkk" + PlayerPrefs.GetInt("LEVEL" + 1 + "STAR"));

        print((PlayerPrefs.GetInt("Mission") - 1) + " +" + PlayerPrefs.GetInt("LEVEL" + 1 + "STAR"));
        print((PlayerPrefs.GetInt("Mission") - 1) + " +" + PlayerPrefs.GetInt("LEVEL" + 2 + "STAR"));
        print((PlayerPrefs.GetInt("Mission") - 1) + " +" + PlayerPrefs.GetInt("LEVEL" + 3 + "STAR"));

        for (int i = 0; i <= PlayerPrefs.GetInt("Mission"); i++)
        {
            print(i);
            for (int j = 1; j <= PlayerPrefs.GetInt("LEVEL" + (i) + "STAR"); j++)
            {
                print("debug................" + _allLevelList[i - 1].transform.gameObject.name);

                print("star" + PlayerPrefs.GetInt("LEVEL" + (i) + "STAR"));
                print(_allLevelList[i - 1].transform.GetChild(j).gameObject.name + "+" + j + "+" + (PlayerPrefs.GetInt("Mission") - 1));


                _allLevelList[i - 1].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "star_yellow";
            }
        }
    }

    /// <summary>
    /// Slides the gift box in and enables the transparent sprite behind it, and Yes and NO both
    /// reverse the two steps.
    /// </summary>
    public void Gift()
    {
        giftBox.GetComponent<TweenPosition>().PlayForward();
        transparent.enabled = true;
    }

    public void Yes()
    {
        transparent.enabled = false;
        giftBox.GetComponent<TweenPosition>().ResetToBeginning();
        // Adds 500 to the saved coin total and refreshes the label before the scene changes.
        PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + 500);
        coinValue.text = PlayerPrefs.GetInt("Tcoins").ToString();
        // Every level loads this same scene, and only levelno and the "Levelno" pref tell the
        // chosen levels apart.
        StartCoroutine(LoadAsynchronously("level all"));
    }

    public void NO()
    {

        giftBox.GetComponent<TweenPosition>().ResetToBeginning();
        transparent.enabled = false;
        StartCoroutine(LoadAsynchronously("level all"));
    }

    /// <summary>
    /// level1 through level20 differ only in the number they store: each one sets levelno, saves it
    /// under "Levelno" and opens the gift popup.
    /// </summary>
    public void level1()
    {
        levelno = 1;
        PlayerPrefs.SetInt("Levelno", levelno);

        Gift();
    }

    public void level2()
    {
        levelno = 2;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level3()
    {
        levelno = 3;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level4()
    {
        levelno = 4;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level5()
    {
        levelno = 5;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level6()
    {
        levelno = 6;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level7()
    {
        levelno = 7;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level8()
    {
        levelno = 8;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level9()
    {
        levelno = 9;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level10()
    {
        levelno = 10;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level11()
    {
        levelno = 11;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level12()
    {
        levelno = 12;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level13()
    {
        levelno = 13;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level14()
    {
        levelno = 14;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level15()
    {
        levelno = 15;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level16()
    {
        levelno = 16;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level17()
    {
        levelno = 17;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level18()
    {
        levelno = 18;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level19()
    {
        levelno = 19;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    public void level20()
    {
        levelno = 20;

        PlayerPrefs.SetInt("Levelno", levelno);
        Gift();
    }

    /// <summary>
    /// Reports 100% progress only while the local user is signed in. Each threshold (1, 3, 5, 10,
    /// 15 and 19) is checked separately, so a player with MISSION at 10 sends four reports, and the
    /// callbacks ignore the result.
    /// </summary>
    void Achievements()
    {
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("MISSION") >= 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_GETTING_STARTED", 100d, (bool success) =>
            {
            });
        }

        if (Social.localUser.authenticated && PlayerPrefs.GetInt("MISSION") >= 3)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PROGRESS", 100d, (bool success) =>
            {
            });
        }

        if (Social.localUser.authenticated && PlayerPrefs.GetInt("MISSION") >= 5)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PROGRESS", 100d, (bool success) =>
            {
            });
        }

        if (Social.localUser.authenticated && PlayerPrefs.GetInt("MISSION") >= 10)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PROGRESS", 100d, (bool success) =>
            {
            });
        }

        if (Social.localUser.authenticated && PlayerPrefs.GetInt("MISSION") >= 15)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PROGRESS", 100d, (bool success) =>
            {
            });
        }

        if (Social.localUser.authenticated && PlayerPrefs.GetInt("MISSION") >= 19)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PROGRESS", 100d, (bool success) =>
            {
            });
        }
    }
}
