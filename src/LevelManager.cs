/*
 * Runs one driving level in the scene. Awake reads the saved mode from the CityMode pref (1
 * Arrivial, 2 Checkpoint, 3 Parking, 4 FreeMode) and the matching level index, then turns on one
 * car, one level root and the help panels. Start moves that car to the level's spawn point,
 * applies its saved camber and suspension values and counts the levels that have three stars. Each
 * physics step updates the speed text, turns off AI cars that are far away and locks car control
 * while the music canvas is open. The public methods are UI handlers for pause, settings, sound,
 * steering style, the result and fail screens, coin rewards and scene reloads, and most of them
 * write PlayerPrefs that the next scene load reads back.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;


public partial class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Awake sets this from the CityMode pref, mapping 1 to Arrivial, 2 to Checkpoint, 3 to Parking
    /// and 4 to FreeMode; no path in this class selects MountainDrive.
    /// </summary>
    public enum PlayMode
    {
        Arrivial,
        Checkpoint,
        Parking,
        FreeMode,
        MountainDrive
    }

    /// <summary>
    /// Gates PauseMenu1. Awake sets it true when the mode's help panel was already dismissed (its
    /// pref is 1), and always in FreeMode; otherwise ReadytoStartMenu sets it once the player
    /// closes the help panel.
    /// </summary>
    public bool isReadytoGo;
    /// <summary>
    /// Set in Awake to the world position of the active level root for Arrival, Checkpoint and
    /// Parking.
    /// </summary>
    Vector3 targetPosition;

    public List<GameObject> RenderMipmap = new List<GameObject>();

    /// <summary>
    /// Holds the first instance to run Awake; other handlers and fields in this class reach the
    /// level state through it.
    /// </summary>
    public static LevelManager StaticInstance;
    public GameObject levcomptObj;
    public GameObject pauseMenuObj;
    public GameObject levFailedObjwithContinue;
    public GameObject levFailedObj2;
    public GameObject FreeFailwithContinue;
    public GameObject FreeFail2;
    public int ContinueCount;

    /// <summary>
    /// On-screen driving controls. toHideControllMenu turns them off while paused, and ResumeMenu
    /// and toShowHideenControllMenu turn them back on.
    /// </summary>
    public GameObject[] Controller;
    public GameObject loadingObj;

    /// <summary>
    /// Awake assigns this from the AllCars entry chosen by the CarID pref; Start reads the car
    /// controller from it and moves it to a spawn point.
    /// </summary>
    public Transform playerCar;
    [HideInInspector]
    public bool isPauseMenu;
    [HideInInspector]
    public bool isLevelComplete;
    [HideInInspector]
    public bool isLevelFailed;

    [HideInInspector]
    public RCC_CarControllerV3 PlayerSrObj;
    public GameObject SettingMenuObj;

    public DOTweenAnimation[] pauseAnim;
    public DOTweenAnimation[] SettingAnim;

    /// <summary>
    /// AI traffic that AICarShow toggles on or off by distance on every physics step.
    /// </summary>
    public GameObject[] carAIZone1;
    /// <summary>
    /// Time.time captured in Awake; the return-to-home handlers add Time.time minus this value to
    /// the TimeSpend pref.
    /// </summary>
    float startTime;

    public GameObject MusicON;
    public GameObject MusicOFF;
    public GameObject vehicleON;
    public GameObject vehicleOFF;
    public GameObject wheelSteerON;
    public GameObject wheelSteerOFF;
    public GameObject ArrowSteerON;
    public GameObject ArrowSteerOFF;


    /// <summary>
    /// One car object per CarID. Awake turns all of them off and then turns on only the saved one,
    /// so CarID must be a valid index into this array.
    /// </summary>
    public GameObject[] AllCars;


    /// <summary>
    /// Level roots indexed by the ArrivalLevelID, CkPointLevelID and ParkingLevelID prefs. Only the
    /// saved one is activated.
    /// </summary>
    public GameObject[] ArrivalLevels;
    public GameObject[] CheckPTLevels;
    public GameObject[] ParkingLevels;

    public GameObject checkPTManagerObj;
    public GameObject checkPTManagerObjParking;

    public List<GameObject> giftobject = new List<GameObject>();

    /// <summary>
    /// Spawn transforms indexed the same way as the level arrays. For PlayerPosFree, Start picks
    /// the index at random.
    /// </summary>
    public Transform[] PlayerPosArrival;
    public Transform[] PlayerPosCheckPT;
    public Transform[] PlayerPosParking;
    public Transform[] PlayerPosFree;

    public Text destanccetxt;
    public Text speedtxt;
    public Text speedtxt2;
    /// <summary>
    /// Three star icons. LevelCompleteMenu lights indexes 0 to StarCounter-1.
    /// </summary>
    public GameObject[] AllStars;
    /// <summary>
    /// Index 0 shows your time, 1 the best time, 2 the job bonus, 3 Bonusvalue and 4 the total.
    /// </summary>
    public Text[] finishTXT;
    public Text[] jobdoneTXTObj;//0,1,2
    public GameObject[] Jobsdone;
    public FinishLine finishlineObj;
    /// <summary>
    /// Extra coins added to the job bonus in LevelCompleteMenu and DoubleRewardShow.
    /// </summary>
    [HideInInspector]
    public int Bonusvalue;


    /// <summary>
    /// Arrival levels 3 to 9 each turn on roadblocks[ID - 3] in Awake, so this array needs seven
    /// entries.
    /// </summary>
    public GameObject[] roadblocks;


    public GameObject besttimeUI;
    public GameObject FreemodeTimer;

    public GameObject MinimapObj;
    /// <summary>
    /// Start fills this with the number of levels, across all three modes, whose saved star value
    /// is exactly 3.
    /// </summary>
    int StarCtr;
    [HideInInspector]
    public float LevelDist;
    [HideInInspector]
    public FinishLine gameFinishedObj;
    [HideInInspector]
    public int resumercounter;
    public GameObject crashResumeBtn;
    public GameObject crashResumeBtnDull;

    public GameObject ArrivalHelp;
    public GameObject CheckPTHelp;
    public GameObject ArrowObjARR;
    public GameObject ArrowObjCK;
    public bool isAdsOpened;
    public GameObject dbrewardBtn;
    public GameObject dbrewardDullBtn;

    public GameObject UnlockAll;
    public GameObject successPromptUnlockObj;
    public GameObject UnlockAllLevels;


    /// <summary>
    /// Operation started by LoadAsynchronously, which polls it until the load is done.
    /// </summary>
    AsyncOperation ao;

    /// <summary>
    /// Static, so the value survives scene loads; Start sets it to true.
    /// </summary>
    public static bool isFromPlayMenu;
    public Image levelBtnImg;
    public Sprite modeSP;
    public Text unlockLevelText;
    public GameObject Car1, Car2, Car3;
    public GameObject HealthBase, ResetButton;

    public Image HeathBar;
    /// <summary>
    /// Reset to false in Start and in ContinueFreeMode.
    /// </summary>
    public bool updateManage;

    public Text DistanceValue;
    public Text CashValue;

    public GameObject FreePrompt;
    public GameObject GiftSet;
    public GameObject LevelButton;

    public GameObject mipMapBorder;
    public GameObject musicCanvas;
    public GameObject musictutorial;
    public Button playmusicBtn;
    public GameObject loadingMusicObj;
    public GameObject NextBtnquickmode;
    public MusicPlaySR musciSRObj;
    public PlayMode playmode;
    public RCC_MobileButtons mobileButtonScript;
    public RCC_Camera rcccamObj;


    public GameObject taptoMAp;
    public GameObject tutorialgate;
    public Text levelno;

    public AudioSource Bgmusic;
    public AudioSource selectedMusic;
    int playCount;
    public Image playpauseBtn;
    public Sprite play, pause;
    public GameObject playpause;
    public GameObject GiftIcon;
    public LoadedSongs loadedsongObj;

    public GameObject doublerdfreemodeBtn;
    public GameObject greedyClickObj;
    public GameObject greedypauseClickObj;
    public GameObject greedyfailedClickObj;
    public GreedyAdsShow greedyadsObj;
    public UnityAdsExample unityadsObj;
    public GameObject textcanvas;
    /// <summary>
    /// Static, so it keeps its count across the scene reloads done by RetryLev. RetryLev increments
    /// it, and both RetryLev and FixedUpdate wrap it back to 0 once it reaches 3, so it cycles
    /// through 0, 1, 2.
    /// </summary>
    public static int adscounter;
    /// <summary>
    /// doubleV holds the doubled total shown by DoubleRewardShow. carvalue is the random pick that
    /// decides which of Car1, Car2 or Car3 a fail screen shows.
    /// </summary>
    int doubleV, carvalue;
    /// <summary>
    /// FreeMode cash, set to distance × 80 (doubled by DoubleRewardFree). RetryLev and BacktoHome
    /// add it to the Tcoins pref.
    /// </summary>
    int rewardPoint;
    /// <summary>
    /// Builds the level from prefs before any Start runs, so Start and every handler can rely on
    /// playmode, playerCar and the active level root.
    /// </summary>
    void Awake()
    {
        // Only the first instance registers; a later one leaves the existing reference in place.
        if (StaticInstance == null)
        {
            StaticInstance = this;
        }
        isReadytoGo = false;
        // The music canvas starts hidden because FixedUpdate uses its state to turn AI cars and
        // car control on or off.
        musicCanvas.SetActive(false);
        playpause.SetActive(false);
        // A CityMode outside 1 to 4 leaves playmode at its serialized value and skips all of the
        // mode-specific UI setup below.
        if (PlayerPrefs.GetInt("CityMode") == 1)
        {
            playmode = PlayMode.Arrivial;
            HealthBase.SetActive(false);
            ResetButton.SetActive(true);
            GiftIcon.SetActive(false);
            speedtxt.transform.parent.gameObject.SetActive(true);
            speedtxt2.transform.parent.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CityMode") == 2)
        {
            playmode = PlayMode.Checkpoint;
            HealthBase.SetActive(false);
            ResetButton.SetActive(true);
            GiftIcon.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CityMode") == 3)
        {
            playmode = PlayMode.Parking;
            levelBtnImg.sprite = modeSP;
            HealthBase.SetActive(false);
            ResetButton.SetActive(true);
            GiftIcon.SetActive(false);
            speedtxt.transform.parent.gameObject.SetActive(true);
            speedtxt2.transform.parent.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CityMode") == 4)
        {
            playmode = PlayMode.FreeMode;
            LevelButton.SetActive(false);
            GiftIcon.SetActive(true);
            speedtxt.transform.parent.gameObject.SetActive(false);
            speedtxt2.transform.parent.gameObject.SetActive(true);
            // The FreeMode intro prompt shows only once, because the pref is set to 1 before the
            // prompt appears, so later loads skip it.
            if (PlayerPrefs.GetInt("CityFreePrompt") == 0)
            {
                PlayerPrefs.SetInt("CityFreePrompt", 1);
                FreePrompt.SetActive(true);
            }
            GiftSet.SetActive(true);
            besttimeUI.SetActive(false);
            FreemodeTimer.SetActive(true);
            HealthBase.SetActive(true);
            ResetButton.SetActive(false);
            StartCoroutine(mipmapList());
        }
        startTime = Time.time;
        // Every car is turned off first so that exactly one stays active after the next line.
        for (int a = 0; a < AllCars.Length; a++)
        {
            AllCars[a].SetActive(false);
        }
        AllCars[PlayerPrefs.GetInt("CarID")].SetActive(true);
        // When this is the first instance, StaticInstance is this object, so this reads the same
        // AllCars entry that was just activated.
        playerCar = StaticInstance.AllCars[PlayerPrefs.GetInt("CarID")].transform;

        // For each mode, the help panel appears unless its pref is 1. While it is showing,
        // isReadytoGo stays false until ReadytoStartMenu runs.
        if (playmode == PlayMode.Arrivial)
        {
            if (PlayerPrefs.GetInt("ArrivalHelp") == 1)
            {
                ArrivalHelp.SetActive(false);
                isReadytoGo = true;
            }
            else
            {
                ArrivalHelp.SetActive(true);
            }
        }
        else if (playmode == PlayMode.Checkpoint)
        {
            if (PlayerPrefs.GetInt("CheckPTHelp") == 1)
            {
                CheckPTHelp.SetActive(false);
                isReadytoGo = true;
            }
            else
            {
                CheckPTHelp.SetActive(true);
            }
        }
        else if (playmode == PlayMode.Parking)
        {

            // Parking levels above index 4 use the checkpoint help, and later the parking
            // checkpoint manager; levels 0 to 4 use the arrival help. For example, ParkingLevelID
            // 5 shows CheckPTHelp.
            if (PlayerPrefs.GetInt("ParkingLevelID") > 4)
            {

                if (PlayerPrefs.GetInt("CheckPTHelp") == 1)
                {
                    CheckPTHelp.SetActive(false);
                    isReadytoGo = true;
                }
                else
                {
                    CheckPTHelp.SetActive(true);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("ArrivalHelp") == 1)
                {
                    ArrivalHelp.SetActive(false);
                    isReadytoGo = true;
                }
                else
                {
                    ArrivalHelp.SetActive(true);
                }
            }
        }
        if (playmode == PlayMode.FreeMode)
        {
            isReadytoGo = true;
        }

        if (playmode == PlayMode.Arrivial)
        {
            ArrivalLevels[PlayerPrefs.GetInt("ArrivalLevelID")].SetActive(true);
            targetPosition = ArrivalLevels[PlayerPrefs.GetInt("ArrivalLevelID")].transform.position;
            // ArrivalLevelID 3 to 9 maps to roadblocks[ID - 3], so ID 5 enables roadblocks[2]; IDs
            // 0 to 2 enable none.
            if (PlayerPrefs.GetInt("ArrivalLevelID") == 3)
            {
                roadblocks[0].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 4)
            {
                roadblocks[1].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 5)
            {
                roadblocks[2].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 6)
            {
                roadblocks[3].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 7)
            {
                roadblocks[4].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 8)
            {
                roadblocks[5].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 9)
            {
                roadblocks[6].SetActive(true);
            }

        }
        else if (playmode == PlayMode.Checkpoint)
        {
            // Checkpoint levels also turn on the shared checkpoint manager.
            CheckPTLevels[PlayerPrefs.GetInt("CkPointLevelID")].SetActive(true);
            targetPosition = CheckPTLevels[PlayerPrefs.GetInt("CkPointLevelID")].transform.position;
            checkPTManagerObj.SetActive(true);
        }
        else if (playmode == PlayMode.Parking)
        {
            // Parking hides the quick-mode next button; NextLev picks a random parking level
            // anyway.
            NextBtnquickmode.SetActive(false);
            ParkingLevels[PlayerPrefs.GetInt("ParkingLevelID")].SetActive(true);
            targetPosition = ParkingLevels[PlayerPrefs.GetInt("ParkingLevelID")].transform.position;
            if (PlayerPrefs.GetInt("ParkingLevelID") > 4)
            {
                checkPTManagerObjParking.SetActive(true);
            }
        }

        // A value of 1 means off for both GMusic and VSound. Only the OFF icons are switched here;
        // the ON state relies on the icons' scene defaults.
        if (PlayerPrefs.GetInt("GMusic") == 1)
        {
            MusicON.SetActive(false);
            MusicOFF.SetActive(true);
        }
        if (PlayerPrefs.GetInt("VSound") == 1)
        {
            vehicleON.SetActive(false);
            vehicleOFF.SetActive(true);
        }
        else
        {
        }
        Debug.Log("Mode and LevelNo" + PlayerPrefs.GetInt("Mode") + ":" + PlayerPrefs.GetInt("ParkingLevelID") + "" + PlayerPrefs.GetInt("CkPointLevelID") + "" + PlayerPrefs.GetInt("ArrivalLevelID"));
    }
    // Start is called before the first frame update
    void Start()
    {
        // Any RemoveAds value of 1 or more hides the three ad click objects.
        if (PlayerPrefs.GetInt("RemoveAds") >= 1)
        {
            greedyClickObj.SetActive(false);
            greedypauseClickObj.SetActive(false);
            greedyfailedClickObj.SetActive(false);
        }
        // The camera target is set and the vehicle registered first, so
        // RCC_SceneManager.Instance.activePlayerVehicle points at this car before the
        // customization calls below use it.
        rcccamObj.SetTarget(playerCar.gameObject);
        RCC.RegisterPlayerVehicle(rcccamObj.playerCar);
        greedyadsObj = FindObjectOfType<GreedyAdsShow>();
        greedyadsObj.RefreshGreedyAds();
        // Missing float keys read as 0, so a fresh install applies zero camber and suspension
        // distance.
        RCC_Customization.SetFrontCambers(RCC_SceneManager.Instance.activePlayerVehicle, PlayerPrefs.GetFloat("CamberF"));
        RCC_Customization.SetRearCambers(RCC_SceneManager.Instance.activePlayerVehicle, PlayerPrefs.GetFloat("CamberR"));
        RCC_Customization.SetFrontSuspensionsDistances(RCC_SceneManager.Instance.activePlayerVehicle, PlayerPrefs.GetFloat("SuspenFront"));
        RCC_Customization.SetRearSuspensionsDistances(RCC_SceneManager.Instance.activePlayerVehicle, PlayerPrefs.GetFloat("SuspenRear"));



        updateManage = false;

        // UnlockAll is 1 right after a purchase and 2 once acknowledged; either value hides the
        // offer.
        if (PlayerPrefs.GetInt("UnlockAll") == 1 || PlayerPrefs.GetInt("UnlockAll") == 2)
        {
            UnlockAll.SetActive(false);
        }
        // The unlock-all-levels offer hides only when both Arrival and Checkpoint are unlocked (1
        // or 2).
        if (PlayerPrefs.GetInt("UnlockAllArrival") == 1 || PlayerPrefs.GetInt("UnlockAllArrival") == 2)
        {

            if (PlayerPrefs.GetInt("UnlockAllCheckpoint") == 1 || PlayerPrefs.GetInt("UnlockAllCheckpoint") == 2)
            {
                UnlockAllLevels.SetActive(false);
            }
        }

        isFromPlayMenu = true;




        // controll 1 selects mobile controller 0 with the arrow icons lit, and 2 selects
        // controller 2 with the wheel icons lit. Any other value leaves the controller and icons
        // as the scene set them.
        if (PlayerPrefs.GetInt("controll") == 1)
        {
            StaticInstance.mobileButtonScript.SetMobileController(0);
            wheelSteerON.SetActive(false);
            wheelSteerOFF.SetActive(true);
            ArrowSteerON.SetActive(true);
            ArrowSteerOFF.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("controll") == 2)
        {
            StaticInstance.mobileButtonScript.SetMobileController(2);

            wheelSteerON.SetActive(true);
            wheelSteerOFF.SetActive(false);
            ArrowSteerON.SetActive(false);
            ArrowSteerOFF.SetActive(true);
        }



        // FixedUpdate reads speed and sets canControl on this component every step.
        PlayerSrObj = playerCar.GetComponent<RCC_CarControllerV3>();

        // Both gameFinishedObj and finishlineObj (below) take the first active FinishLine that
        // FindObjectOfType returns.
        gameFinishedObj = FindObjectOfType<FinishLine>();

        if (playerCar != null)
        {
            if (playmode == PlayMode.Arrivial)
            {
                playerCar.position = PlayerPosArrival[PlayerPrefs.GetInt("ArrivalLevelID")].position;
                playerCar.rotation = Quaternion.Euler(PlayerPosArrival[PlayerPrefs.GetInt("ArrivalLevelID")].eulerAngles.x, PlayerPosArrival[PlayerPrefs.GetInt("ArrivalLevelID")].eulerAngles.y, PlayerPosArrival[PlayerPrefs.GetInt("ArrivalLevelID")].eulerAngles.z);
            }
            else if (playmode == PlayMode.Checkpoint)
            {
                playerCar.position = PlayerPosCheckPT[PlayerPrefs.GetInt("CkPointLevelID")].position;
                playerCar.rotation = Quaternion.Euler(PlayerPosCheckPT[PlayerPrefs.GetInt("CkPointLevelID")].eulerAngles.x, PlayerPosCheckPT[PlayerPrefs.GetInt("CkPointLevelID")].eulerAngles.y, PlayerPosCheckPT[PlayerPrefs.GetInt("CkPointLevelID")].eulerAngles.z);
            }
            else if (playmode == PlayMode.Parking)
            {
                playerCar.position = PlayerPosParking[PlayerPrefs.GetInt("ParkingLevelID")].position;
                playerCar.rotation = Quaternion.Euler(PlayerPosParking[PlayerPrefs.GetInt("ParkingLevelID")].eulerAngles.x, PlayerPosParking[PlayerPrefs.GetInt("ParkingLevelID")].eulerAngles.y, PlayerPosParking[PlayerPrefs.GetInt("ParkingLevelID")].eulerAngles.z);
            }
            else if (playmode == PlayMode.FreeMode)
            {
                // The integer Range excludes its upper bound, so this yields 1 to 6. Each value
                // uses PlayerPosFree at the same index, so the array needs at least seven entries.
                int playerpos = UnityEngine.Random.Range(1, 7);
                if (playerpos == 1)
                {
                    playerCar.position = PlayerPosFree[1].position;
                    playerCar.rotation = Quaternion.Euler(PlayerPosFree[1].eulerAngles.x, PlayerPosFree[1].eulerAngles.y, PlayerPosFree[1].eulerAngles.z);
                }
                else if (playerpos == 2)
                {
                    playerCar.position = PlayerPosFree[2].position;
                    playerCar.rotation = Quaternion.Euler(PlayerPosFree[2].eulerAngles.x, PlayerPosFree[2].eulerAngles.y, PlayerPosFree[2].eulerAngles.z);
                }
                else if (playerpos == 3)
                {
                    playerCar.position = PlayerPosFree[3].position;
                    playerCar.rotation = Quaternion.Euler(PlayerPosFree[3].eulerAngles.x, PlayerPosFree[3].eulerAngles.y, PlayerPosFree[3].eulerAngles.z);
                }
                else if (playerpos == 4)
                {
                    playerCar.position = PlayerPosFree[4].position;
                    playerCar.rotation = Quaternion.Euler(PlayerPosFree[4].eulerAngles.x, PlayerPosFree[4].eulerAngles.y, PlayerPosFree[4].eulerAngles.z);
                }
                else if (playerpos == 5)
                {
                    playerCar.position = PlayerPosFree[5].position;
                    playerCar.rotation = Quaternion.Euler(PlayerPosFree[5].eulerAngles.x, PlayerPosFree[5].eulerAngles.y, PlayerPosFree[5].eulerAngles.z);
                }
                else if (playerpos == 6 || playerpos == 7)
                {
                    playerCar.position = PlayerPosFree[6].position;
                    playerCar.rotation = Quaternion.Euler(PlayerPosFree[6].eulerAngles.x, PlayerPosFree[6].eulerAngles.y, PlayerPosFree[6].eulerAngles.z);
                }
            }

        }
        finishlineObj = FindObjectOfType<FinishLine>();

        // A level counts only if its saved star value is exactly 3. For example, an
        // ArrivalLevelNum of 3 with stars 3, 2, 3 adds 2.
        int arrivalLevelCount = PlayerPrefs.GetInt("ArrivalLevelNum");
        int checkpointLevelCount = PlayerPrefs.GetInt("CkPointLevelNum");
        int parkingLevelCount = PlayerPrefs.GetInt("ParkingLevelNum");
        StarCtr = 0;
        for (int a = 0; a < arrivalLevelCount; a++)
        {
            if (PlayerPrefs.GetInt("LevelStarAR" + a) == 3)
            {
                StarCtr++;
            }
        }


        for (int a = 0; a < checkpointLevelCount; a++)
        {
            if (PlayerPrefs.GetInt("LevelStarCK" + a) == 3)
            {
                StarCtr++;
            }
        }

        for (int a = 0; a < parkingLevelCount; a++)
        {
            if (PlayerPrefs.GetInt("LevelStarPK" + a) == 3)
            {
                StarCtr++;
            }
        }
        // The objects named Music and MusicSelection must exist in the loaded scenes; if
        // GameObject.Find returns null, GetComponent throws here.
        Bgmusic = GameObject.Find("Music").GetComponent<AudioSource>();
        selectedMusic = GameObject.Find("MusicSelection").GetComponent<AudioSource>();
    }
    /// <summary>
    /// Waits two seconds and then ends; Awake starts it only in FreeMode.
    /// </summary>
    IEnumerator mipmapList()
    {
        yield return new WaitForSeconds(2f);
    }
    // Update is called once per frame
    void Update()
    {
        try
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (!levcomptObj.activeInHierarchy)
                {
                    if (!levFailedObj2.activeInHierarchy)
                    {
                        if (!ArrivalHelp.activeInHierarchy)
                        {
                            if (!CheckPTHelp.activeInHierarchy)
                            {
                                if (!tutorialgate.activeInHierarchy)
                                {
                                    if (!taptoMAp.activeInHierarchy)
                                    {
                                        if (!levFailedObjwithContinue.activeInHierarchy)
                                        {
                                            if (!FreeFail2.activeInHierarchy)
                                            {
                                                if (!FreeFailwithContinue.activeInHierarchy)
                                                {

                                                    if (!FreePrompt.activeInHierarchy)
                                                    {
                                                        if (!musicCanvas.activeInHierarchy)
                                                        {
                                                            if (!textcanvas.activeInHierarchy)
                                                            {
                                                                if (!musictutorial.activeInHierarchy)
                                                                {
                                                                    if (!loadingMusicObj.activeInHierarchy)
                                                                    {
                                                                        if (!loadingObj.activeInHierarchy)
                                                                        {
                                                                            if (!pauseMenuObj.activeInHierarchy)
                                                                            {
                                                                                PauseMenu1();
                                                                            }
                                                                            else if (pauseMenuObj.activeInHierarchy)
                                                                            {
                                                                                ResumeMenu();
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Runs every physics step. The speed shown is truncated, so 57.8 displays as 57.
    /// </summary>
    private void FixedUpdate()
    {
        speedtxt.text = ((int)PlayerSrObj.speed).ToString();
        speedtxt2.text = ((int)PlayerSrObj.speed).ToString();

        if (finishlineObj != null)
        {
            // Two-digit fields, so a best time of 3 minutes 7 seconds shows as 03:07.
            finishTXT[1].text = string.Format("{0:00}:{1:00}", finishlineObj.bestMin, finishlineObj.bestSec);
        }

        // While the music canvas is closed, AI cars follow the distance rule; while it is open,
        // all of them are hidden.
        if (!musicCanvas.activeInHierarchy)
        {
            AICarShow();
        }
        else
        {
            AICarHide();
        }
       
   

        if (adscounter >= 3)
        {
            adscounter = 0;
        }
       
        // UnlockAll equal to 1 means a purchase has not been acknowledged yet. The success prompt
        // is re-shown every step until OkPromptUnlock changes the value to 2.
        if (PlayerPrefs.GetInt("UnlockAll") == 1)
        {
            UnlockAll.SetActive(false);
            successPromptUnlockObj.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnlockAllArrival") == 1 || PlayerPrefs.GetInt("UnlockAllArrival") == 2)
        {

            if (PlayerPrefs.GetInt("UnlockAllCheckpoint") == 1 || PlayerPrefs.GetInt("UnlockAllCheckpoint") == 2)
            {
                UnlockAllLevels.SetActive(false);
            }
        }
        // canControl is rewritten every step from the music canvas state, so any value set
        // elsewhere lasts only until the next step.
        if (!musicCanvas.activeInHierarchy)
        {
            PlayerSrObj.canControl = true;
        }
        else
        {
            PlayerSrObj.canControl = false;
        }
    }
    /// <summary>
    /// Writing 2 stops FixedUpdate from re-showing the prompt, while Start and FixedUpdate still
    /// treat 2 as unlocked.
    /// </summary>
    public void OkPromptUnlock()
    {
        PlayerPrefs.SetInt("UnlockAll", 2);
        successPromptUnlockObj.SetActive(false);
    }
    /// <summary>
    /// Arrival and Checkpoint IDs advance by one up to 9 and then stay at 9; Parking picks a random
    /// level from 0 to 9. The current scene is then reloaded by build index, and Awake reads the
    /// new ID.
    /// </summary>
    public void NextLev()
    {
        if (playmode == PlayMode.Arrivial)
        {
            if (PlayerPrefs.GetInt("ArrivalLevelID") < 9)
                PlayerPrefs.SetInt("ArrivalLevelID", PlayerPrefs.GetInt("ArrivalLevelID") + 1);
        }
        else if (playmode == PlayMode.Checkpoint)
        {
            if (PlayerPrefs.GetInt("CkPointLevelID") < 9)
                PlayerPrefs.SetInt("CkPointLevelID", PlayerPrefs.GetInt("CkPointLevelID") + 1);
        }
        else if (playmode == PlayMode.Parking)
        {
            PlayerPrefs.SetInt("ParkingLevelID", UnityEngine.Random.Range(0, 10));
        }
        // Pausing sets timeScale to 0 and that value persists across scene loads, so it is
        // restored before reloading.
        Time.timeScale = 1f;
        if (levcomptObj != null)
        {
            levcomptObj.SetActive(false);
        }
        loadingObj.SetActive(true);
        System.GC.Collect();
        SoundController.Static.playBackSound();
        
        // The async load is not awaited; loadingObj stays visible until the reloaded scene
        // replaces this one.
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Keeps only the yaw, adds 2 degrees and zeroes pitch and roll, so a car at (10, 90, 170)
    /// becomes (0, 92, 0).
    /// </summary>
    public void RePositionPlayer()
    {
        playerCar.rotation = Quaternion.Euler(0, playerCar.eulerAngles.y + 2, 0);
    }
    /// <summary>
    /// Credits the pending FreeMode rewardPoint to Tcoins, then reloads the scene. ParkingLevelID
    /// is re-randomized in every mode, but only Parking reads it.
    /// </summary>
    public void RetryLev()
    {
        Time.timeScale = 1f;
        if (levcomptObj != null)
        {
            levcomptObj.SetActive(false);
        }
        PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + rewardPoint);
        loadingObj.SetActive(true);
        SoundController.Static.playBackSound();
        System.GC.Collect();

        PlayerPrefs.SetInt("ParkingLevelID", UnityEngine.Random.Range(0, 10));
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        // adscounter is static, so this increment carries into the reloaded scene.
        adscounter++;
        if (adscounter >= 3)
        {
            adscounter = 0;
        }
    }

    /// <summary>
    /// Called each physics step while the music canvas is closed. Cars 400 units or more from the
    /// player turn off and nearer ones turn on, so a car at 399.9 is active and one at 400 is not.
    /// </summary>
    public void AICarShow()
    {
        for (int a = 0; a < carAIZone1.Length; a++)
        {
            float disto = Vector3.Distance(playerCar.transform.position, carAIZone1[a].transform.position);
            if (disto >= 400)
            {
                carAIZone1[a].SetActive(false);
            }
            else
            {
                carAIZone1[a].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Turns off every zone AI car regardless of distance.
    /// </summary>
    public void AICarHide()
    {
        for (int a = 0; a < carAIZone1.Length; a++)
        {
            carAIZone1[a].SetActive(false);
        }
    }
    /// <summary>
    /// Starts the named scene load, shows the loading panel and yields one frame at a time until
    /// the operation reports done.
    /// </summary>
    IEnumerator LoadAsynchronously(string levelName)
    {
        ao = SceneManager.LoadSceneAsync(levelName);
        loadingObj.SetActive(true);
        while (!ao.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Stats are added once for each of the complete or failed panels that is active, and
    /// distanceTravelled is truncated to int. rewardPoint is credited after the LoadScene call,
    /// which Unity applies at the end of the frame, so that write still runs.
    /// </summary>
    public void BacktoHome()
    {
        Time.timeScale = 1f;
        greedyadsObj.RefreshGreedyAds();
        SoundController.Static.playBackSound();
        if (levcomptObj.activeSelf)
        {
            PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + (int)PlayerSrObj.distanceTravelled);
            PlayerPrefs.SetFloat("TimeSpend", PlayerPrefs.GetFloat("TimeSpend") + (Time.time - startTime));
        }
        if (levFailedObj2.activeSelf)
        {

            PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + (int)PlayerSrObj.distanceTravelled);
            PlayerPrefs.SetFloat("TimeSpend", PlayerPrefs.GetFloat("TimeSpend") + (Time.time - startTime));

        }
        System.GC.Collect();
        SceneManager.LoadScene("Home");

        PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + rewardPoint);
    }
    /// <summary>
    /// Same stats handling and scene change as BacktoHome, but rewardPoint is not added to Tcoins.
    /// </summary>
    public void LevComptBacktoHome()
    {
        Time.timeScale = 1f;
        greedyadsObj.RefreshGreedyAds();
        SoundController.Static.playBackSound();
        if (levcomptObj.activeSelf)
        {

            PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + (int)PlayerSrObj.distanceTravelled);
            PlayerPrefs.SetFloat("TimeSpend", PlayerPrefs.GetFloat("TimeSpend") + (Time.time - startTime));
        }
        if (levFailedObj2.activeSelf)
        {

            PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + (int)PlayerSrObj.distanceTravelled);
            PlayerPrefs.SetFloat("TimeSpend", PlayerPrefs.GetFloat("TimeSpend") + (Time.time - startTime));

        }
        System.GC.Collect();
        SceneManager.LoadScene("Home");
    }
    /// <summary>
    /// FreeMode goes through BacktoHome, which records stats and credits rewardPoint. Other modes
    /// only set pauseLevel to 1 and load Home without recording stats.
    /// </summary>
    public void PausetoHome()
    {
        greedyadsObj.RefreshGreedyAds();
        System.GC.Collect();

        if (playmode == PlayMode.FreeMode)
        {
            BacktoHome();
        }
        else
        {
            Time.timeScale = 1;
            PlayerPrefs.SetInt("pauseLevel", 1);
            SceneManager.LoadScene("Home");
        }
    }
    /// <summary>
    /// pauseLevel is written after LoadScene; because Unity applies the load at the end of the
    /// frame, the pref is still saved.
    /// </summary>
    public void ToLevelPage()
    {
        Time.timeScale = 1f;
        greedyadsObj.RefreshGreedyAds();
        System.GC.Collect();
        SoundController.Static.playBackSound();
        SceneManager.LoadScene("Home");
        PlayerPrefs.SetInt("pauseLevel", 1);
    }
    /// <summary>
    /// Undoes PauseMenu1: restores timeScale and the controls, shows the minimap and plays the
    /// pause tweens backwards. FreeMode (CityMode 4) shows the health bar, and other modes show the
    /// reset button.
    /// </summary>
    public void ResumeMenu()
    {
        Time.timeScale = 1f;
        pauseMenuObj.SetActive(false);
        for (int a = 0; a < Controller.Length; a++)
        {
            Controller[a].SetActive(true);
        }
        MinimapObj.SetActive(true);
        for (int a = 0; a < pauseAnim.Length; a++)
        {
            pauseAnim[a].DOPlayBackwards();
        }
        SoundController.Static.PlayButtonClickSound();
        if (PlayerPrefs.GetInt("CityMode") == 4)
        {
            HealthBase.SetActive(true);
            ResetButton.SetActive(false);
        }
        else
        {
            HealthBase.SetActive(false);
            ResetButton.SetActive(true);
        }
    }

    /// <summary>
    /// Dismisses both help panels and allows pausing. The door tutorial shows on the first call
    /// only, because its pref is set to 1 immediately.
    /// </summary>
    public void ReadytoStartMenu()
    {
        ArrivalHelp.SetActive(false);
        CheckPTHelp.SetActive(false);
        isReadytoGo = true;
        if (PlayerPrefs.GetInt("DoorTutorial") == 0)
        {
            tutorialgate.SetActive(true);
            PlayerPrefs.SetInt("DoorTutorial", 1);
            StartCoroutine(MusicTotorial());
        }
    }

    /// <summary>
    /// Waits one second and then ends.
    /// </summary>
    IEnumerator MusicTotorial()
    {
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Toggles the mode's arrow object and stores the help pref to match: an active arrow writes 1,
    /// which makes the next Awake skip that help panel and start ready to go.
    /// </summary>
    public void OFFReminder()
    {

        if (playmode == PlayMode.Arrivial)
        {
            if (!ArrowObjARR.activeSelf)
            {
                PlayerPrefs.SetInt("ArrivalHelp", 1);
                ArrowObjARR.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("ArrivalHelp", 0);
                ArrowObjARR.SetActive(false);
            }

        }

        if (playmode == PlayMode.Checkpoint)
        {
            if (!ArrowObjCK.activeSelf)
            {
                PlayerPrefs.SetInt("CheckPTHelp", 1);
                ArrowObjCK.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("CheckPTHelp", 0);
                ArrowObjCK.SetActive(false);
            }

        }
    }
    /// <summary>
    /// Delegates to the ResumeMenu of the FinishLine found in Start, then counts the resume.
    /// </summary>
    public void ResumeCrashedMenu()
    {
        gameFinishedObj.ResumeMenu();
        resumercounter++;
    }
    /// <summary>
    /// Does nothing until isReadytoGo is true, so pausing is blocked while a help panel is pending.
    /// It hides the controls and minimap, restarts the pause tweens and freezes time with timeScale
    /// 0.
    /// </summary>
    public void PauseMenu1()
    {
        if (StaticInstance.isReadytoGo)
        {
            toHideControllMenu();
            pauseMenuObj.SetActive(true);
            for (int a = 0; a < pauseAnim.Length; a++)
            {
                pauseAnim[a].DORestart(false);
            }
            if (PlayerPrefs.GetInt("controll") == 1)
            {
            }
            SoundController.Static.PlayButtonClickSound();
            MinimapObj.SetActive(false);
            Time.timeScale = 0;

        }
    }

    public void toHideControllMenu()
    {
        for (int a = 0; a < Controller.Length; a++)
        {
            Controller[a].SetActive(false);
        }
    }
    /// <summary>
    /// The health/reset choice is made inside the loop, so it repeats for every controller, and
    /// with an empty Controller array neither object is switched.
    /// </summary>
    public void toShowHideenControllMenu()
    {
        for (int a = 0; a < Controller.Length; a++)
        {
            Controller[a].SetActive(true);
            if (PlayerPrefs.GetInt("CityMode") == 4)
            {
                HealthBase.SetActive(true);
                ResetButton.SetActive(false);
            }
            else
            {
                HealthBase.SetActive(false);
                ResetButton.SetActive(true);
            }
        }
    }
    /// <summary>
    /// GMusic 1 means off. The car's SoundSettingMenu is called after the pref is written.
    /// </summary>
    public void gameSoundToOFF()
    {
        MusicON.SetActive(false);
        MusicOFF.SetActive(true);
        PlayerPrefs.SetInt("GMusic", 1);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
    }
    public void gameSoundToON()
    {
        MusicON.SetActive(true);
        MusicOFF.SetActive(false);
        PlayerPrefs.SetInt("GMusic", 0);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// VSound 1 means vehicle sound off, matching how Awake reads it.
    /// </summary>
    public void vehicleSoundToOFF()
    {
        vehicleON.SetActive(false);
        vehicleOFF.SetActive(true);
        PlayerPrefs.SetInt("VSound", 1);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
        Debug.Log("sound change");
    }
    public void vehicleSoundToON()
    {
        vehicleON.SetActive(true);
        vehicleOFF.SetActive(false);
        PlayerPrefs.SetInt("VSound", 0);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Toggles the settings panel and plays its tweens forward or backward. The click sound plays
    /// even when SettingMenuObj is null.
    /// </summary>
    public void OptionMenu()
    {
        if (SettingMenuObj != null)
        {
            if (SettingMenuObj.activeSelf)
            {
                SettingMenuObj.SetActive(false);
                for (int a = 0; a < SettingAnim.Length; a++)
                {
                    SettingAnim[a].DOPlayBackwards();
                }
            }
            else
            {
                SettingMenuObj.SetActive(true);
                for (int a = 0; a < SettingAnim.Length; a++)
                {
                    SettingAnim[a].DORestart(false);
                }
            }
        }
        SoundController.Static.PlayButtonClickSound();
    }
    /// <summary>
    /// Swaps controll between 1 (controller 0, arrows) and 2 (controller 2, wheel). Any other value
    /// changes nothing but still plays the click.
    /// </summary>
    public void ControllMenu()
    {
        if (PlayerPrefs.GetInt("controll") == 1)
        {
            PlayerPrefs.SetInt("controll", 2);
            wheelSteerON.SetActive(true);
            wheelSteerOFF.SetActive(false);
            ArrowSteerON.SetActive(false);
            ArrowSteerOFF.SetActive(true);
            mobileButtonScript.SetMobileController(2);
        }
        else if (PlayerPrefs.GetInt("controll") == 2)
        {
            PlayerPrefs.SetInt("controll", 1);
            wheelSteerON.SetActive(false);
            wheelSteerOFF.SetActive(true);
            ArrowSteerON.SetActive(true);
            ArrowSteerOFF.SetActive(false);
            mobileButtonScript.SetMobileController(0);
        }
        SoundController.Static.PlayButtonClickSound();
    }
    /// <summary>
    /// Turns on every object in the given array; HideAICars below does the reverse.
    /// </summary>
    public void ShowAICars(GameObject[] AICars)
    {
        for (int a = 0; a < AICars.Length; a++)
        {
            AICars[a].SetActive(true);
        }
    }
    public void HideAICars(GameObject[] AICars)
    {
        for (int a = 0; a < AICars.Length; a++)
        {
            AICars[a].SetActive(false);
        }
    }
    /// <summary>
    /// The button hides first, so the doubling runs once per showing. For Checkpoint with 2 stars,
    /// CkPointLevelNum 5 and Bonusvalue 100, the sum is 1000 + 500 + 100 = 1600, doubleV is 3200
    /// and 1600 is credited.
    /// </summary>
    public void DoubleRewardShow()
    {
        dbrewardBtn.SetActive(false);
        if (playmode == PlayMode.Arrivial)
        {
            // This uses the same base as LevelCompleteMenu, then doubles it. For example, (1400 +
            // 200) * 2 = 3200 coins. LevelCompleteMenu already credited the single amount, so this
            // credits it once more.
            int jobdonebonus = (finishlineObj.StarCounter * 500) + (PlayerPrefs.GetInt("ArrivalLevelNum") * 100);
            finishTXT[2].text = "" + jobdonebonus + " X 2";
            finishTXT[3].text = "" + Bonusvalue + " X 2";
            doubleV = (jobdonebonus + Bonusvalue) * 2;
            finishTXT[4].text = "" + doubleV;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + doubleV / 2);
        }
        else if (playmode == PlayMode.Checkpoint)
        {
            int jobdonebonus = (finishlineObj.StarCounter * 500) + (PlayerPrefs.GetInt("CkPointLevelNum") * 100);
            finishTXT[2].text = "" + jobdonebonus + " X 2";
            finishTXT[3].text = "" + Bonusvalue + " X 2";
            doubleV = (jobdonebonus + Bonusvalue) * 2;
            finishTXT[4].text = "" + doubleV;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + doubleV / 2);
        }
        else if (playmode == PlayMode.Parking)
        {
            // Parking shows the single sum with an X 2 label and credits jobdonebonus +
            // Bonusvalue.
            int jobdonebonus = 1500; //500 * 3 stars
            finishTXT[2].text = "" + jobdonebonus + " X 2";
            finishTXT[3].text = "" + Bonusvalue + " X 2";
            finishTXT[4].text = "" + (jobdonebonus + Bonusvalue) + " X 2";
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (jobdonebonus + Bonusvalue));
        }
    }

    /// <summary>
    /// Fills the result screen: sets the unlock offer text, shows an ad unless RemoveAds is 1 or
    /// more, lights the stars, shows the times and credits coins. Any exception is caught and
    /// logged, so every step after the failing one is skipped.
    /// </summary>
    public void LevelCompleteMenu()
    {
        try
        {
            if (PlayerPrefs.GetInt("CityMode") == 1)
            {
                unlockLevelText.text = "Unlock All Levels of Checkpoint & Arrive Modes";
            }
            else if (PlayerPrefs.GetInt("CityMode") == 2)
            {
                unlockLevelText.text = "Unlock All Levels of Checkpoint & Arrive Modes";
            }
            else if (PlayerPrefs.GetInt("CityMode") == 3)
            {
                unlockLevelText.text = "Unlock All Level of Parking Mode";
            }
            if (PlayerPrefs.GetInt("RemoveAds") < 1)
            {
                unityadsObj.ShowDefaultAd();
            }
            // A StarCounter outside 0 to 3 leaves the star icons and job-done objects as they
            // were.
            if (finishlineObj.StarCounter == 3)
            {
                AllStars[0].SetActive(true);
                AllStars[1].SetActive(true);
                AllStars[2].SetActive(true);
                jobdoneTXTObj[2].gameObject.SetActive(true);
                Jobsdone[2].gameObject.SetActive(true);
            }
            else if (finishlineObj.StarCounter == 2)
            {
                AllStars[0].SetActive(true);
                AllStars[1].SetActive(true);
                AllStars[2].SetActive(false);
                jobdoneTXTObj[1].gameObject.SetActive(true);
                Jobsdone[1].gameObject.SetActive(true);
            }
            else if (finishlineObj.StarCounter == 1)
            {
                AllStars[0].SetActive(true);
                AllStars[1].SetActive(false);
                AllStars[2].SetActive(false);
                jobdoneTXTObj[0].gameObject.SetActive(true);
                Jobsdone[0].gameObject.SetActive(true);
            }
            else if (finishlineObj.StarCounter == 0)
            {
                AllStars[0].SetActive(false);
                AllStars[1].SetActive(false);
                AllStars[2].SetActive(false);
            }
            finishTXT[0].text = string.Format("{0:00}:{1:00}", finishlineObj.YourTimeMin, finishlineObj.YourTimeSec);
            finishTXT[1].text = string.Format("{0:00}:{1:00}", finishlineObj.bestMin, finishlineObj.bestSec);
            // For Arrival with 3 stars, ArrivalLevelNum 4 and Bonusvalue 250, the job bonus is
            // 1500 + 400 = 1900 and the total credited is 2150.
            if (playmode == PlayMode.Arrivial)
            {
                int jobdonebonus = (finishlineObj.StarCounter * 500) + (PlayerPrefs.GetInt("ArrivalLevelNum") * 100);
                finishTXT[2].text = "" + jobdonebonus;
                finishTXT[3].text = "" + Bonusvalue;
                finishTXT[4].text = "" + (jobdonebonus + Bonusvalue);
                PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (jobdonebonus + Bonusvalue));
            }
            else if (playmode == PlayMode.Checkpoint)
            {
                int jobdonebonus = (finishlineObj.StarCounter * 500) + (PlayerPrefs.GetInt("CkPointLevelNum") * 100);
                finishTXT[2].text = "" + jobdonebonus;
                finishTXT[3].text = "" + Bonusvalue;
                finishTXT[4].text = "" + (jobdonebonus + Bonusvalue);
                PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (jobdonebonus + Bonusvalue));
            }
            else if (playmode == PlayMode.Parking)
            {
                int jobdonebonus = 1500; //500 * 3 stars
                finishTXT[2].text = "" + jobdonebonus;
                finishTXT[3].text = "" + Bonusvalue;
                finishTXT[4].text = "" + (jobdonebonus + Bonusvalue);
                PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (jobdonebonus + Bonusvalue));
            }
            Debug.Log("Level Completed Call");
        }
        catch (Exception)
        {
            Debug.Log("Exception occured");
        }
    }

    /// <summary>
    /// The integer Range gives 1 to 4: 1 shows Car1, 2 or 4 show Car2, and 3 shows Car3. The failed
    /// panel then opens.
    /// </summary>
    public void DonotContinue()
    {
        try
        {
            carvalue = UnityEngine.Random.Range(1, 5);
            if (carvalue == 1)
            {
                Car1.SetActive(true);
            }
            else if (carvalue == 2 || carvalue == 4 || carvalue == 5)
            {
                Car2.SetActive(true);
            }
            else if (carvalue == 3)
            {
                Car3.SetActive(true);
            }
            StaticInstance.levFailedObj2.SetActive(true);
        }
        catch (Exception)
        {
            Debug.Log("Exception occured");
        }
    }
    /// <summary>
    /// Shows the FreeMode result. Distance is rounded to two decimals for display, and the reward
    /// is distance × 80 truncated, so 2.5 shows as 2.5km with a reward of 200; coins are credited
    /// later, by RetryLev or BacktoHome.
    /// </summary>
    public void DoNotContinueFreeMode()
    {
        if (PlayerPrefs.GetInt("RemoveAds") < 1)
        {
        }
        carvalue = UnityEngine.Random.Range(1, 5);
        if (carvalue == 1)
        {
            Car1.SetActive(true);
        }
        else if (carvalue == 2 || carvalue == 4 || carvalue == 5)
        {
            Car2.SetActive(true);
        }
        else if (carvalue == 3)
        {
            Car3.SetActive(true);
        }
        FreeFail2.SetActive(true);
        DistanceValue.text = (float)Math.Round(PlayerSrObj.distanceTravelled, 2) + "km";
        rewardPoint = (int)(PlayerSrObj.distanceTravelled * 80);
        CashValue.text = rewardPoint.ToString();
        FreeFailwithContinue.GetComponent<DOTweenAnimation>().DOPlayBackwards();
    }
    /// <summary>
    /// Refills the health bar, resumes through ResumeCrashedMenu, clears the state flags and hides
    /// both FreeMode fail panels. It also restarts the continue panel's tween so it plays again the
    /// next time that panel shows.
    /// </summary>
    public void ContinueFreeMode()
    {
        updateManage = false;
        HeathBar.fillAmount = 1f;
        StaticInstance.MinimapObj.SetActive(true);
        StaticInstance.ResumeCrashedMenu();
        StaticInstance.isLevelComplete = false;
        StaticInstance.isLevelFailed = false;
        StaticInstance.isPauseMenu = false;
        StaticInstance.FreeFail2.SetActive(false);
        StaticInstance.FreeFailwithContinue.SetActive(false);
        StaticInstance.FreeFailwithContinue.GetComponent<DOTweenAnimation>().DORestart(false);
    }
    /// <summary>
    /// The int cast happens before doubling, so 2.56 km gives 204.8, truncated to 204 and doubled
    /// to 408. Only the text and rewardPoint change here.
    /// </summary>
    public void DoubleRewardFree()
    {
        doublerdfreemodeBtn.SetActive(false);
        DistanceValue.text = (float)Math.Round(PlayerSrObj.distanceTravelled, 2) + "km";
        rewardPoint = (int)(PlayerSrObj.distanceTravelled * 80) * 2;
        CashValue.text = rewardPoint.ToString();
    }
    /// <summary>
    /// Opens the map hint panel, which also blocks Escape from pausing while it is showing.
    /// </summary>
    public void OKFor_mapPrompt()
    {
        taptoMAp.SetActive(true);
    }
    /// <summary>
    /// Opening the canvas makes FixedUpdate hide AI cars and lock car control until it closes.
    /// </summary>
    public void musicWork()
    {
        musicCanvas.SetActive(true);
        Bgmusic.Pause();
    }
    /// <summary>
    /// Background music resumes only when no selected track is playing; otherwise the play/pause
    /// button appears so the selected track can be controlled.
    /// </summary>
    public void musicBAcktoGamePlay()
    {
        musicCanvas.SetActive(false);
        if (!selectedMusic.isPlaying)
        {
            Bgmusic.Play();
            playpause.SetActive(false);
        }
        else
        {
            playpause.SetActive(true);
        }
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Closes the canvas, pauses background music, shows the play/pause button and refreshes the
    /// song text; it does not start selectedMusic itself.
    /// </summary>
    public void PlaySelectedMusic1()
    {
        musicCanvas.SetActive(false);
        Bgmusic.Pause();
        playpause.SetActive(true);
        loadedsongObj.SetTextValues();
        Time.timeScale = 1f;
    }
    /// <summary>
    /// The button sprite shows the action the next tap will perform, so pausing the track shows the
    /// play sprite.
    /// </summary>
    public void playpauseSelection()
    {
        if (selectedMusic.isPlaying)
        {
            selectedMusic.Pause();
            playpauseBtn.sprite = play;
        }
        else
        {
            selectedMusic.Play();
            playpauseBtn.sprite = pause;
        }
    }
}
