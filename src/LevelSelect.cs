/*
 * Drives a level-select menu for four play modes. It reads progress from PlayerPrefs and writes
 * the chosen mode and level back before loading the "Play2" scene. Start clamps the saved level
 * counters, reports achievements and maps the saved "CityMode" number onto the shared MainMenu's
 * HomeMode. It then turns on child objects of each unlocked level tile and fills the best-time
 * labels, summing stars into MainMenu. Button handlers (ModeSelection, LoadLevel, the gift
 * prompt's Yes and NO) switch panels, record the picked level id and start the asynchronous scene
 * load. PlayerPrefs is the shared state: each method rereads it rather than keeping its own copy.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
/// <summary>
/// Each tile in ArrivalLevels and CkPointLevels needs at least 12 children, because the rendering
/// code addresses children 0 to 11 by index.
/// </summary>
public class LevelSelect : MonoBehaviour
{

    /// <summary>
    /// Tiles are indexed from 0. Entry i is drawn only when i is below the saved one-based level
    /// count, so at most the first 10 entries are read.
    /// </summary>
    public GameObject[] ArrivalLevels;
    public GameObject[] CkPointLevels;

    /// <summary>
    /// These three fields hold copies of the Arrival, Checkpoint and Parking counters. Start,
    /// SetUnlockAllLevels and LoadLevel reread them from PlayerPrefs before each use.
    /// </summary>
    [HideInInspector]
    public int temp1;
    [HideInInspector]
    public int temp2;
    [HideInInspector]
    public int temp3;
    /// <summary>
    /// Label i shows the saved ArrivalMinutes{i} and ArrivalSeconds{i} pair. The whole array is
    /// filled, however many levels are unlocked, so a label with nothing saved reads "00:00:00".
    /// </summary>
    public Text[] ArrivalbestTime;
    public Text[] CkPointTime;

     /// <summary>
     /// ModeSelection and AutoModeSelection switch these panels. At most one is active, and both
     /// are hidden for Parking and FreeMode.
     /// </summary>
     public GameObject ArrivalLevel;
    public GameObject CheckPointLevel;
    /// <summary>
    /// This is the MainMenu whose HomeMode and star totals this class sets. Start uses it before
    /// anything else.
    /// </summary>
    public MainMenu mainmenuSR;
    /// <summary>
    /// ModeSelection and AutoModeSelection index into this array, and AutoModeSelection reads index
    /// 3, so it needs at least four entries.
    /// </summary>
    public DOTweenAnimation[] LevelAnim;
    public GameObject LoadingMenuObj;
    public GameObject promptObj;
    public GameObject GiftPromptArriveMode, GiftPromptCheckpointMode;
    /// <summary>
    /// Start assigns this, so it is null for other scripts until this component's Start has run.
    /// </summary>
    public static LevelSelect levelScript;


    void Start()
    {

        // Any exception in this block is caught and dropped. The lines after the one that threw,
        // including mainmenuSR.SetStartVal, then do not run for this Start.
        try
        {
            levelScript = this;
            // Both totals are reset before the tile loops add to them, so they count only the
            // currently saved stars.
            mainmenuSR.collectedStarsValueAR = 0;
            mainmenuSR.collectedStarsValueCK = 0;

            // GetInt returns 0 for a missing key, so a first launch is raised to 1. Each counter
            // is then held in 1..10, which is the range the tile loops accept.
            if (PlayerPrefs.GetInt("CkPointLevelNum") < 1)
                PlayerPrefs.SetInt("CkPointLevelNum", 1);
            if (PlayerPrefs.GetInt("CkPointLevelNum") > 10)
                PlayerPrefs.SetInt("CkPointLevelNum", 10);

            if (PlayerPrefs.GetInt("ArrivalLevelNum") < 1)
                PlayerPrefs.SetInt("ArrivalLevelNum", 1);
            if (PlayerPrefs.GetInt("ArrivalLevelNum") > 10)
                PlayerPrefs.SetInt("ArrivalLevelNum", 10);

            // The stored parking level id is clamped to the same 1..10 range.
            if (PlayerPrefs.GetInt("ParkingLevelID") < 1)
                PlayerPrefs.SetInt("ParkingLevelID", 1);

            if (PlayerPrefs.GetInt("ParkingLevelID") > 10)
                PlayerPrefs.SetInt("ParkingLevelID", 10);




            // This runs after clamping, so the thresholds compare against in-range counters.
            Achiements();


            // A missing key is treated as Arrival without writing it. Any stored value other than
            // 1 to 4 falls to the last branch, which also picks Arrival and rewrites the key to 1.
            if (PlayerPrefs.GetInt("CityMode") == 1 || PlayerPrefs.HasKey("CityMode") == false)
            {

                mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
               
            }

            else if (PlayerPrefs.GetInt("CityMode") == 2)
            {
                mainmenuSR.HomeMode = MainMenu.MenuMode.Checkpoint;
                
            }
            else if (PlayerPrefs.GetInt("CityMode") == 3)
            {

                mainmenuSR.HomeMode = MainMenu.MenuMode.Parking;
                
            }

            else if (PlayerPrefs.GetInt("CityMode") == 4)
            {

                mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
                
            }

            else
            {
                mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
                PlayerPrefs.SetInt("CityMode", 1);
            }

            // for Arrival
            temp1 = PlayerPrefs.GetInt("ArrivalLevelNum");
            Debug.Log("arrivallevel:" + temp1);
            // temp1 is a one-based count of unlocked levels, while tiles are zero-based. With
            // temp1 = 3, i runs from 0 to 3. Tiles 0 and 1 are earlier levels, tile 2 is the
            // current one (temp1 == i + 1), and i = 3 fails temp1 > i and is left as the scene has
            // it. The temp1 <= 10 test keeps index 9 as the highest tile touched.
            for (int i = 0; i <= temp1; i++)
            {
                if (temp1 > i && temp1 <= 10)
                {
                    // Every unlocked tile hides children 2 and 9 and shows 3 to 5. Child 0 is
                    // shown only on tiles before the current one.
                    ArrivalLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                    ArrivalLevels[i].transform.GetChild(9).gameObject.SetActive(false);
                    if (temp1 != i + 1)
                        ArrivalLevels[i].transform.GetChild(0).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(5).gameObject.SetActive(true);

                    // Children 11 and 10 exclude each other. Child 11 marks the highest unlocked
                    // tile and child 10 marks every tile before it.
                    if (temp1 == (i + 1))
                    {
                        ArrivalLevels[i].transform.GetChild(11).gameObject.SetActive(true);
                        ArrivalLevels[i].transform.GetChild(10).gameObject.SetActive(false);
                    }
                    else if (temp1 > (i + 1))
                    {
                        ArrivalLevels[i].transform.GetChild(10).gameObject.SetActive(true);
                        ArrivalLevels[i].transform.GetChild(11).gameObject.SetActive(false);
                    }
                    // The star key uses the zero-based tile index. Children 6, 7 and 8 are
                    // switched on in order for 1, 2 or 3 stars, and the same count is added to the
                    // Arrival total. Any other stored value, including the default 0, leaves the
                    // star children and the total untouched. For example, 2 stars on tiles 0 and 1
                    // plus 3 on tile 2 give collectedStarsValueAR = 7.
                    if (PlayerPrefs.GetInt("LevelStarAR" + i.ToString()) == 3)
                    {
                        ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                        ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                        ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(true);
                        mainmenuSR.collectedStarsValueAR += 3;
                        Debug.Log("show Callaa");
                    }

                    else if (PlayerPrefs.GetInt("LevelStarAR" + i.ToString()) == 2)
                    {
                        ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                        ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                        ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                        mainmenuSR.collectedStarsValueAR += 2;
                        Debug.Log("show Callaa 2................");
                    }

                    else if (PlayerPrefs.GetInt("LevelStarAR" + i.ToString()) == 1)
                    {
                        ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                        ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(false);
                        ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                        mainmenuSR.collectedStarsValueAR += 1;
                        Debug.Log("show Callaa 1...............");
                    }
                }
            }
            // Each label gets "00:" followed by the minutes and the floored seconds, both
            // zero-padded below 10. Minutes 3 and seconds 7.6 give "00:03:07". Minutes are not
            // floored, so a fractional minute value prints with its decimals.
            for (int i = 0; i < ArrivalbestTime.Length; i++)
            {
                float bTimeMin = PlayerPrefs.GetFloat("ArrivalMinutes" + i.ToString());
                float bTimeSec = PlayerPrefs.GetFloat("ArrivalSeconds" + i.ToString());
                string minm = bTimeMin.ToString();
                string Secm = Mathf.Floor(bTimeSec).ToString();

                if (bTimeMin < 10)
                {
                    minm = "0" + bTimeMin.ToString();
                }
                if (bTimeSec < 10)
                {
                    Secm = "0" + Mathf.Floor(bTimeSec).ToString();
                }
                ArrivalbestTime[i].text = "00:" + (minm + ":" + Secm).ToString();
            }

            //for chekpoint

            temp2 = PlayerPrefs.GetInt("CkPointLevelNum");
            Debug.Log("checkpoint temp2:" + temp2);
            // This uses the same tile rules as Arrival, driven by CkPointLevelNum and the
            // LevelStarCK keys, with stars summed into collectedStarsValueCK.
            for (int i = 0; i <= temp2; i++)
            {
                if (temp2 > i && temp2 <= 10)
                {
                    CkPointLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                    CkPointLevels[i].transform.GetChild(9).gameObject.SetActive(false);
                    if (temp2 != i + 1)
                        CkPointLevels[i].transform.GetChild(0).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(5).gameObject.SetActive(true);
                    if (temp2 == (i + 1))
                    {
                        CkPointLevels[i].transform.GetChild(11).gameObject.SetActive(true);
                        CkPointLevels[i].transform.GetChild(10).gameObject.SetActive(false);
                    }
                    else if (temp2 > (i + 1))
                    {
                        CkPointLevels[i].transform.GetChild(10).gameObject.SetActive(true);
                        CkPointLevels[i].transform.GetChild(11).gameObject.SetActive(false);
                    }
                    if (PlayerPrefs.GetInt("LevelStarCK" + i.ToString()) == 3)
                    {
                        CkPointLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                        CkPointLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                        CkPointLevels[i].transform.GetChild(8).gameObject.SetActive(true);
                        mainmenuSR.collectedStarsValueCK += 3;
                        Debug.Log("show Callaa");
                    }

                    else if (PlayerPrefs.GetInt("LevelStarCK" + i.ToString()) == 2)
                    {
                        CkPointLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                        CkPointLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                        CkPointLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                        mainmenuSR.collectedStarsValueCK += 2;
                    }

                    else if (PlayerPrefs.GetInt("LevelStarCK" + i.ToString()) == 1)
                    {
                        CkPointLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                        CkPointLevels[i].transform.GetChild(7).gameObject.SetActive(false);
                        CkPointLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                        mainmenuSR.collectedStarsValueCK += 1;
                    }
                }
            }
            // This formats times the same way as the Arrival labels, reading the CkPointMinutes
            // and CkPointSeconds keys.
            for (int i = 0; i < CkPointTime.Length; i++)
            {
                float bTimeMin = PlayerPrefs.GetFloat("CkPointMinutes" + i.ToString());
                float bTimeSec = PlayerPrefs.GetFloat("CkPointSeconds" + i.ToString());
                string minm = bTimeMin.ToString();
                string Secm = Mathf.Floor(bTimeSec).ToString();

                if (bTimeMin < 10)
                {
                    minm = "0" + bTimeMin.ToString();
                }
                if (bTimeSec < 10)
                {
                    Secm = "0" + Mathf.Floor(bTimeSec).ToString();
                }
                CkPointTime[i].text = "00:" + (minm + ":" + Secm).ToString();
            }
            // SetStartVal is called last, after both star totals are summed, so MainMenu receives
            // the final counts.
            mainmenuSR.SetStartVal();
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Shows the loading overlay, then starts an async load of "Play2" without writing any mode or
    /// level key, so the scene starts with whatever is already saved.
    /// </summary>
    public void ContinueMenu() {
        LoadingMenuObj.SetActive(true);
        SceneManager.LoadSceneAsync("Play2");
    }
    /// <summary>
    /// Repeats Start's tile, star and time rendering from the current saved counters. It skips
    /// Start's clamping, mode mapping, achievement reports, SetStartVal call and exception guard. A
    /// counter above 10 or below 1 therefore draws no tiles here, and any exception reaches the
    /// caller.
    /// </summary>
    public void SetUnlockAllLevels()
    {
        // The totals are reset so the sums below start from zero on every call rather than adding
        // to Start's totals.
        mainmenuSR.collectedStarsValueAR = 0;
        mainmenuSR.collectedStarsValueCK = 0;
        temp1 = PlayerPrefs.GetInt("ArrivalLevelNum");
        for (int i = 0; i <= temp1; i++)
        {
            if (temp1 > i && temp1 <= 10)
            {
                ArrivalLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                ArrivalLevels[i].transform.GetChild(9).gameObject.SetActive(false);
                if (temp1 != i + 1)
                    ArrivalLevels[i].transform.GetChild(0).gameObject.SetActive(true);
                ArrivalLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                ArrivalLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                ArrivalLevels[i].transform.GetChild(5).gameObject.SetActive(true);

                if (temp1 == (i + 1))
                {
                    ArrivalLevels[i].transform.GetChild(11).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(10).gameObject.SetActive(false);
                }
                else if (temp1 > (i + 1))
                {
                    ArrivalLevels[i].transform.GetChild(10).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(11).gameObject.SetActive(false);
                }
                if (PlayerPrefs.GetInt("LevelStarAR" + i.ToString()) == 3)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(true);
                    mainmenuSR.collectedStarsValueAR += 3;
                }

                else if (PlayerPrefs.GetInt("LevelStarAR" + i.ToString()) == 2)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                    mainmenuSR.collectedStarsValueAR += 2;
                   
                }

                else if (PlayerPrefs.GetInt("LevelStarAR" + i.ToString()) == 1)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(false);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                    mainmenuSR.collectedStarsValueAR += 1;
                  
                }
            }
        }
        for (int i = 0; i < ArrivalbestTime.Length; i++)
        {
            float bTimeMin = PlayerPrefs.GetFloat("ArrivalMinutes" + i.ToString());
            float bTimeSec = PlayerPrefs.GetFloat("ArrivalSeconds" + i.ToString());
            string minm = bTimeMin.ToString();
            string Secm = Mathf.Floor(bTimeSec).ToString();

            if (bTimeMin < 10)
            {
                minm = "0" + bTimeMin.ToString();
            }
            if (bTimeSec < 10)
            {
                Secm = "0" + Mathf.Floor(bTimeSec).ToString();
            }
            ArrivalbestTime[i].text = "00:" + (minm + ":" + Secm).ToString();
        }

        //for chekpoint

        temp2 = PlayerPrefs.GetInt("CkPointLevelNum");
        // Checkpoint tiles, stars and times follow the same rules, reading CkPointLevelNum and the
        // CK keys.
        for (int i = 0; i <= temp2; i++)
        {
            if (temp2 > i && temp2 <= 10)
            {
                CkPointLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                CkPointLevels[i].transform.GetChild(9).gameObject.SetActive(false);
                if (temp2 != i + 1)
                    CkPointLevels[i].transform.GetChild(0).gameObject.SetActive(true);
                CkPointLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                CkPointLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                CkPointLevels[i].transform.GetChild(5).gameObject.SetActive(true);
                if (temp2 == (i + 1))
                {
                    CkPointLevels[i].transform.GetChild(11).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(10).gameObject.SetActive(false);
                }
                else if (temp2 > (i + 1))
                {
                    CkPointLevels[i].transform.GetChild(10).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(11).gameObject.SetActive(false);
                }
                if (PlayerPrefs.GetInt("LevelStarCK" + i.ToString()) == 3)
                {
                    CkPointLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(8).gameObject.SetActive(true);
                    mainmenuSR.collectedStarsValueCK += 3;
                }

                else if (PlayerPrefs.GetInt("LevelStarCK" + i.ToString()) == 2)
                {
                    CkPointLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                    mainmenuSR.collectedStarsValueCK += 2;
                }

                else if (PlayerPrefs.GetInt("LevelStarCK" + i.ToString()) == 1)
                {
                    CkPointLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(7).gameObject.SetActive(false);
                    CkPointLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                    mainmenuSR.collectedStarsValueCK += 1;
                }
            }
        }
        for (int i = 0; i < CkPointTime.Length; i++)
        {
            float bTimeMin = PlayerPrefs.GetFloat("CkPointMinutes" + i.ToString());
            float bTimeSec = PlayerPrefs.GetFloat("CkPointSeconds" + i.ToString());
            string minm = bTimeMin.ToString();
            string Secm = Mathf.Floor(bTimeSec).ToString();

            if (bTimeMin < 10)
            {
                minm = "0" + bTimeMin.ToString();
            }
            if (bTimeSec < 10)
            {
                Secm = "0" + Mathf.Floor(bTimeSec).ToString();
            }
            CkPointTime[i].text = "00:" + (minm + ":" + Secm).ToString();
        }
    }

    /// <summary>
    /// Maps the saved CityMode onto mainmenuSR.HomeMode without touching panels or animations. A
    /// value of 1 or a missing key gives Arrival, 2 Checkpoint, 3 Parking and 4 FreeMode. Any other
    /// stored number gives Arrival and is rewritten to 1.
    /// </summary>
    public void SetLevels()
    {
        print("Set level");
        if (PlayerPrefs.GetInt("CityMode") == 1 || PlayerPrefs.HasKey("CityMode") == false)
        {

            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
        }

        else if (PlayerPrefs.GetInt("CityMode") == 2)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Checkpoint;
        }
        else if (PlayerPrefs.GetInt("CityMode") == 3)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Parking;
        }

        else if (PlayerPrefs.GetInt("CityMode") == 4)
        {

            mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
        }

        else
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
            PlayerPrefs.SetInt("CityMode", 1);
        }
    }


    /// <summary>
    /// Arrival shows the Arrival prompt; every other mode, not just Checkpoint, shows the
    /// checkpoint prompt. In this class it is reached only from LoadLevel's Arrival and Checkpoint
    /// branches.
    /// </summary>
    public void Gift() {
        print("Gift.......");
        if (mainmenuSR.HomeMode == MainMenu.MenuMode.Arrivial)
        {
            GiftPromptArriveMode.SetActive(true);
        }
        else
        {
            GiftPromptCheckpointMode.SetActive(true);
        }

    }
    /// <summary>
    /// Closes the prompt using the same HomeMode test as Gift. If HomeMode changes between the two
    /// calls, the other prompt is hidden and the open one stays visible.
    /// </summary>
    public void Yes() {

        if (mainmenuSR.HomeMode == MainMenu.MenuMode.Arrivial)
        {
            GiftPromptArriveMode.SetActive(false);
        }
        else
        {
            GiftPromptCheckpointMode.SetActive(false);
        }
        // Adds 500 to the saved "Tcoins" balance. A missing key reads as 0, so the first reward
        // stores 500.
        PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + 500);
        LoadingMenuObj.SetActive(true);
        SceneManager.LoadSceneAsync("Play2");
    }
    /// <summary>
    /// Closes the prompt and loads the scene like Yes, but without the coin reward.
    /// </summary>
    public void NO()
    {
        if (mainmenuSR.HomeMode == MainMenu.MenuMode.Arrivial)
        {
            GiftPromptArriveMode.SetActive(false);
        }
        else
        {
            GiftPromptCheckpointMode.SetActive(false);
        }
        LoadingMenuObj.SetActive(true);
        SceneManager.LoadSceneAsync("Play2");
    }
    /// <summary>
    /// id is the zero-based tile index and is accepted only when it is below the mode's one-based
    /// unlocked count. With ArrivalLevelNum 3, ids 0, 1 and 2 go through and 3 is ignored with no
    /// feedback. Arrival and Checkpoint store the id and open the gift prompt, whose Yes or NO
    /// handler performs the load. Parking loads directly, and FreeMode ignores id.
    /// </summary>
    public void LoadLevel(int id)
    {
        // Refreshes HomeMode from PlayerPrefs, so the branch below follows the saved mode rather
        // than the in-memory one.
        SetLevels();
        temp1 = PlayerPrefs.GetInt("ArrivalLevelNum");
        temp2 = PlayerPrefs.GetInt("CkPointLevelNum");
        // A missing ParkingLevelNum reads as 0, and then no id passes the Parking test below.
        temp3 = PlayerPrefs.GetInt("ParkingLevelNum");

        if (mainmenuSR.HomeMode == MainMenu.MenuMode.Arrivial)
        {
            print("mainmenuSR.HomeMod  ");
            if (id < temp1)
            {
                print("id < temp1 ");
                PlayerPrefs.SetInt("ArrivalLevelID", id);
                print("load else");

                Gift();
            }
        }

        else if (mainmenuSR.HomeMode == MainMenu.MenuMode.Checkpoint)
        {
            if (id < temp2)
            {
                PlayerPrefs.SetInt("CkPointLevelID", id);
                Gift();
            }
        }

        else if (mainmenuSR.HomeMode == MainMenu.MenuMode.Parking)
        {
            if (id < temp3)
            {
                PlayerPrefs.SetInt("ParkingLevelID", id);
                LoadingMenuObj.SetActive(true);
                // Parking, FreeMode and LoadLevelGO write OffrdMode 0 before loading. The Yes, NO
                // and ContinueMenu loads leave it as saved.
                PlayerPrefs.SetInt("OffrdMode", 0);
                SceneManager.LoadSceneAsync("Play2");
            }
        }
        else if (mainmenuSR.HomeMode == MainMenu.MenuMode.FreeMode)
        {
            LoadingMenuObj.SetActive(true);
            PlayerPrefs.SetInt("OffrdMode", 0);
            SceneManager.LoadSceneAsync("Play2");
        }
    }

    /// <summary>
    /// The int overload of Random.Range excludes its upper bound, so the stored parking id is 0 to
    /// 9, with no check against ParkingLevelNum. ModeSelection calls this for Parking and FreeMode,
    /// so those modes load at once without a level choice.
    /// </summary>
    public void LoadLevelGO() {

        PlayerPrefs.SetInt("ParkingLevelID", Random.Range(0,10));
        LoadingMenuObj.SetActive(true);
        PlayerPrefs.SetInt("OffrdMode", 0);
        SceneManager.LoadSceneAsync("Play2");
    }
    /// <summary>
    /// name is compared exactly, including case, and any other string changes nothing. Each branch
    /// saves the mode number to CityMode, shows the matching panel and plays the other modes'
    /// LevelAnim tweens backwards. Each branch skips its own index: 0 for Arrival, 1 for
    /// Checkpoint, 2 for Parking.
    /// </summary>
    public void ModeSelection(string name)
    {
        if (name == "Arrival")
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
            PlayerPrefs.SetInt("CityMode", 1);
            ArrivalLevel.SetActive(true);
            CheckPointLevel.SetActive(false);
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
        }
        else if (name == "CheckPoint")
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Checkpoint;
            PlayerPrefs.SetInt("CityMode", 2);
            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(true);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
        }
        else if (name == "Parking")
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Parking;
            PlayerPrefs.SetInt("CityMode", 3);
            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DOPlayBackwards();
            // Parking leaves through LoadLevelGO straight away, so a random parking level starts
            // instead of a level list being shown.
            LoadLevelGO();
        }
        else if (name == "FreeMode")
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
            PlayerPrefs.SetInt("CityMode", 4);
            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            LoadLevelGO();
        }
    }


    /// <summary>
    /// Restores panels and tweens from the saved CityMode. Unlike ModeSelection, it never loads a
    /// scene, and it also plays index 3 backwards for the first three modes. A missing key is
    /// written as 1. A stored value outside 1 to 4 matches no branch and leaves HomeMode, the
    /// panels and the tweens unchanged.
    /// </summary>
    public void AutoModeSelection()
    {
        if (PlayerPrefs.GetInt("CityMode") == 1 || PlayerPrefs.HasKey("CityMode") == false)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
            PlayerPrefs.SetInt("CityMode", 1);
            ArrivalLevel.SetActive(true);
            CheckPointLevel.SetActive(false);
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
        }
        else if (PlayerPrefs.GetInt("CityMode") == 2)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Checkpoint;
            PlayerPrefs.SetInt("CityMode", 2);
            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(true);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
        }
        else if (PlayerPrefs.GetInt("CityMode") == 3)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Parking;
            PlayerPrefs.SetInt("CityMode", 3);
            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
        }
        else if (PlayerPrefs.GetInt("CityMode") == 4)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
            PlayerPrefs.SetInt("CityMode", 4);
            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
        }
    }
    /// <summary>
    /// Reports full completion (100) for eight achievements, and only while the local user is
    /// authenticated. There are four per mode, at saved level counts of 2, 4, 6 and 10. Because
    /// this runs on every Start, achievements already earned are reported again, and the callbacks
    /// ignore the success flag.
    /// </summary>
    void Achiements() {
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("ArrivalLevelNum") >= 2)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) => {
            });
        }
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("CkPointLevelNum") >= 2)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, (bool success) => {
            });
        }
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("ArrivalLevelNum") >= 4)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, (bool success) => {
            });
        }
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("CkPointLevelNum") >= 4)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0f, (bool success) => {
            });
        }
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("ArrivalLevelNum") >= 6)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0f, (bool success) => {
            });
        }
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("CkPointLevelNum") >= 6)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0f, (bool success) => {
            });
        }
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("ArrivalLevelNum") >= 10)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0f, (bool success) => {
            });
        }
        if (Social.localUser.authenticated && PlayerPrefs.GetInt("CkPointLevelNum") >= 10)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0f, (bool success) => {
            });
        }
    }

}
