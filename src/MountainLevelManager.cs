/*
 * Runs one mountain driving level, in a "Challange" mode timed against a countdown or in a "Free"
 * mode with an open-ended clock. Start reads saved settings from PlayerPrefs, tunes the player
 * vehicle, and in challenge mode turns on the chosen level and loads its time limits and reward.
 * Each frame Update counts time, watches the shared failure and finish flags, and ends the run
 * once through the _LevelChk latch, by opening either the complete box or a fail path.
 * FailwithContinue offers one continue per failure type; Continue resets the run to the saved
 * pose, and failCondition shows the final fail box. Other handlers pause and resume the background
 * music against a player-selected track.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MountainLevelManager : MonoBehaviour 
{

	public UISprite helthbar;
	public GameObject[] LevelParent;
	//values
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;
	public GameObject Level11;
	public GameObject Level12;
	public GameObject Level13;
	public GameObject Level14;
	public GameObject Level15;
	public GameObject Level16;
	public GameObject Level17;
	public GameObject Level18;
	public GameObject Level19;
	public GameObject Level20;
	//Endpositionlevel
	public GameObject Endpos1;
	public GameObject Endpos2;
	public GameObject Endpos3;
	public GameObject Endpos4;
	public GameObject Endpos5;
	public GameObject Endpos6;
	public GameObject Endpos7;
	public GameObject Endpos8;
	public GameObject Endpos9;
	public GameObject Endpos10;
	public GameObject Endpos11;
	public GameObject Endpos12;
	public GameObject Endpos13;
	public GameObject Endpos14;
	public GameObject Endpos15;
	public GameObject Endpos16;
	public GameObject Endpos17;
	public GameObject Endpos18;
	public GameObject Endpos19;
	public GameObject Endpos20;
	/// <summary>
	/// TimeValue1 is the remaining countdown in seconds and is decremented every counted frame;
	/// TimeValue2 and TimeValue3 are only used as offsets from OriginalValue to place the star
	/// thresholds.
	/// </summary>
	float TimeValue1, TimeValue2, TimeValue3;
	float miliseconds; 
	float OriginalValue;
	public GameObject nextButton;
	public UILabel TimeValueShow1;
	/// <summary>
	/// At most one of these moves forward at a time: TimeManagement clears the earlier slot as it
	/// raises the next, and CompleteCondition checks them in order 1, 2, 3 to pick 3, 2 or 1 stars.
	/// </summary>
	bool _Completein_1TimeSlot;
	bool _Completein_2TimeSlot;
	bool _Completein_3TimeSlot;
	public bool _Finish;
	public bool _DownFall;
	/// <summary>
	/// Set in Awake; Update and TimeManagement read their own fields back through it, so it must
	/// point at the live instance of this scene.
	/// </summary>
	public static MountainLevelManager _levelManagerInstance;
	public RCC_CarControllerV3 playerscript;
	public GameObject SteeringwheelObj;
	public GameObject Player;
	public GameObject Acceleration;
	public GameObject Break;
	public GameObject Left;
	public GameObject Right;
	public GameObject Comfertbar;
	public GameObject horn;
	public GameObject Camera;
	public GameObject pause;
	public GameObject speedtext;
	public GameObject timeBase;
	public GameObject Controls;
	public int wheelcount;
	public int FinishPointwheelCount;
	public bool _MovePassengers;
	public bool passengerKilled;
	public bool workerKilled;
	public bool civiliankilled;
	//Boxes
	public GameObject CompleteBox;
	public GameObject FailBox2;

	//Continue Window
	public GameObject[] failContinue;

	//Complete
	public UILabel distanceShow;
	public UILabel timetakenshow;
	public UILabel levelRewardShow;
	public UILabel PassengerComfertBonusshow;
	public UILabel TimeBonus;
	public UILabel TotalValueShow;

	//FailBoxShow
	public Text LevelFailText;
	public Text ReasonFail;
	public Text SuggestionFail;

	/// <summary>
	/// Latch that makes the end-of-level handling run once; it is set when the complete or fail
	/// path starts and cleared only by Continue.
	/// </summary>
	bool _LevelChk;
	public int StarValue;
	int levelRewardValue;
	int PassengerComfertBonus;
	int TimeBonusValue;

	public int TotalBonus;

	public bool DoubleRewards;
	public GameObject ClaimButton;
	public GameObject unlockAll;
	public UISprite UnlockAllBAse;
	public GameObject BuyNowPOke;
	public GameObject tuktukBuyCost;
	public GameObject continueButton;

	AsyncOperation ao;
	public GameObject _loadingScreen;
	public Text levelnoShow;
	public GameObject LastPosition;

	public AudioSource hornclipObj;

	public UILabel SpeedvalueTxt;

	public bool TimeFail;
	public bool crashFail;
	public bool workerKillFail;
	public bool DownHillFail;

	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;

	public RCC_MobileButtons mobileButtonScript;
	public RCC_Camera rcccamObj;

	public GameObject musicCanvas;
	AudioSource Bgmusic;
	AudioSource selectedMusic;

	int playCount;
	public Image playpauseBtn;
	public Sprite play, pauseimg;
	public GameObject musictutorial;
	public GameObject playpause;
	public LoadedSongs loadedsongObj;
	public Button playmusicBtn;
	public GameObject loadingMusicObj;

	public GreedyAdsShow greedyadsObj;
	public UnityAdsExample unityadsObj;
	public GameObject textcanvas;

	public MusicPlaySR musciSRObj;

	public GameObject greedyClickObj;

	public PauseScript pauseSRObj;

	float t;
	int comfortValue;
	int carno;
	/// <summary>
	/// t1 is elapsed time in seconds, and minl/secl are its two-digit minute and second strings,
	/// later reused as the time taken on the complete box.
	/// </summary>
	float t1, t2, t3;
	string minl, min, secl, sec;

	void Awake () 
	{
        // The last instance to wake becomes the shared one.
        _levelManagerInstance = this;
    }

	//Level Loader//
	public System.Collections.IEnumerator LoadAsynchronously(string levelName)
	{
		// Loading starts before the loading screen is shown; the one yield only gives the
		// coroutine a frame and does not wait for the load.
		ao = SceneManager.LoadSceneAsync(levelName);
		_loadingScreen.SetActive (true);
		// Pads single digits so the label is always two characters, e.g. level 7 shows "07" and
		// level 12 shows "12".
		if(level.levelno <= 9)
		{
			levelnoShow.text="0"+level.levelno.ToString();
		}
		else
		{
			levelnoShow.text=level.levelno.ToString();
		}
		yield return null;
	}
	///**************//
	//GameplayScene Initializer//
	void Start ()
	{
		playpause.SetActive (false);
		// The player is found by tag before anything below uses it, because the camera target,
		// vehicle registration and saved pose all depend on it.
		Player=GameObject.FindGameObjectWithTag("Player");

		if (PlayerPrefs.GetInt ("RemoveAds") >= 1) {
			greedyClickObj.SetActive (false);
		}

		greedyadsObj = FindObjectOfType<GreedyAdsShow>();
		greedyadsObj.RefreshGreedyAds ();
		rcccamObj.SetTarget (Player.gameObject);
		RCC.RegisterPlayerVehicle (rcccamObj.playerCar);
		// Camber and suspension values come from saved floats and are applied to the vehicle RCC
		// registered on the line above.
		RCC_Customization.SetFrontCambers (RCC_SceneManager.Instance.activePlayerVehicle, PlayerPrefs.GetFloat ("CamberF"));
		RCC_Customization.SetRearCambers (RCC_SceneManager.Instance.activePlayerVehicle, PlayerPrefs.GetFloat ("CamberR"));
		RCC_Customization.SetFrontSuspensionsDistances (RCC_SceneManager.Instance.activePlayerVehicle, PlayerPrefs.GetFloat ("SuspenFront"));
		RCC_Customization.SetRearSuspensionsDistances (RCC_SceneManager.Instance.activePlayerVehicle, PlayerPrefs.GetFloat ("SuspenRear"));
		
		// The level objects and the time and reward table must be set before the flags below are
		// reset and before Update first runs TimeManagement.
		if(PlayerPrefs.GetString("MODE")=="Challange")
		{
			LevelController();
			Manager();
		}
		if(Player==null)
		{
			print("what is.....");
		}
		playerscript=FindObjectOfType<RCC_CarControllerV3>();
		CompleteBox.SetActive(false);
		FailBox2.SetActive(false);
		_Finish=false;
		_DownFall=false;
		_LevelChk=false;
		_Completein_1TimeSlot=true;
		_Completein_2TimeSlot=false;
		_Completein_3TimeSlot=false;
		_MovePassengers=false;
		passengerKilled=false;
		workerKilled=false;
		DoubleRewards=false;
		civiliankilled=false;
		TimeFail=false;
		crashFail=false;
		workerKillFail=false;
		DownHillFail=false;
		wheelcount=0;
		FinishPointwheelCount=0;
		if(PlayerPrefs.GetString("MODE")=="Challange")
		{ 
			// A MISSION value of 19 or more disables the unlock-all button and dims its sprite.
			if(PlayerPrefs.GetInt("MISSION")>=19)
			{
				unlockAll.GetComponent<BoxCollider>().enabled = false;
				UnlockAllBAse.spriteName ="Deselect Button";
			}
			// A saved doubleReward flag pre-enables doubling and dims the claim button so it can't
			// be claimed again.
			if(PlayerPrefs.GetInt("doubleReward")==1)
			{
				DoubleRewards=true;
				ClaimButton.GetComponent<UIButton>().normalSprite="Dull Claim";
				ClaimButton.GetComponent<BoxCollider>().enabled = false;
			}
		}
		if(PlayerPrefs.GetInt("UNLOCKALL")==1 || PlayerPrefs.GetInt("AllCar")==1)
		{
			tuktukBuyCost.GetComponent<UIButton>().normalSprite="Buy Dull";
			tuktukBuyCost.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			tuktukBuyCost.GetComponent<UIButton>().normalSprite="buy_button";
			tuktukBuyCost.GetComponent<BoxCollider>().enabled = true;
		}
		Bgmusic=GameObject.Find("Music").GetComponent<AudioSource>();
		selectedMusic=GameObject.Find("MusicSelection").GetComponent<AudioSource>();
		// The starting pose is copied into LastPosition; Continue later puts the car back here.
		LastPosition.transform.position=Player.transform.position;
		LastPosition.transform.rotation=Player.transform.rotation;
		
	}
	///**************//

	//Mission and Final Total Value show//
	void Manager()
	{
		// In every case OriginalValue equals TimeValue1; for any level number outside 1 to 20 the
		// fields keep their defaults of zero.
		switch(level.levelno)
		{
		// Level 1 example: the 110 s limit gives 3 stars until 20 s remain (110-90), 2 stars until
		// 10 s remain (110-100), then 1 star.
		case 1: OriginalValue=110f;
			TimeValue1=110f;
			TimeValue2=100f;
			TimeValue3=90f;
			levelRewardValue=500;
			break;
		case 2: OriginalValue=100f;
			TimeValue1=100f;
			TimeValue2=90f;
			TimeValue3=80f;
			levelRewardValue=650;
			break;
		case 3: OriginalValue=95f;
			TimeValue1=95f;
			TimeValue2=85f;
			TimeValue3=75f;
			levelRewardValue=800;
			break;
		case 4: OriginalValue=90f;
			TimeValue1=90f;
			TimeValue2=80f;
			TimeValue3=70f;
			levelRewardValue=950;
			break;
		case 5: OriginalValue=55f;
			TimeValue1=55f;
			TimeValue2=50f;
			TimeValue3=45f;
			levelRewardValue=1100;
			break;
		case 6: OriginalValue=55f;
			TimeValue1=55f;
			TimeValue2=50f;
			TimeValue3=45f;
			levelRewardValue=1300;
			break;
		case 7: OriginalValue=65f;
			TimeValue1=65f;
			TimeValue2=60f;
			TimeValue3=55f;
			levelRewardValue=1400;
			break;
		case 8: OriginalValue=65f;
			TimeValue1=65f;
			TimeValue2=60f;
			TimeValue3=55f;
			levelRewardValue=1600;
			break;
		// Level 9 has wide gaps: 2 stars from 140 s down to 80 s remaining, 1 star below 80 s.
		case 9: OriginalValue=210f;
			TimeValue1=210f;
			TimeValue2=130f;
			TimeValue3=70f;
			levelRewardValue=1800;
			break;
		case 10: OriginalValue=55f;
			TimeValue1=55f;
			TimeValue2=50f;
			TimeValue3=45f;
			levelRewardValue=2000;
			break;
		case 11: OriginalValue=85f;
			TimeValue1=85f;
			TimeValue2=80f;
			TimeValue3=75f;
			levelRewardValue=2250;
			break;
		case 12: OriginalValue=85f;
			TimeValue1=85f;
			TimeValue2=80f;
			TimeValue3=75f;
			levelRewardValue=2500;
			break;
		case 13:OriginalValue=85f;
			TimeValue1=85f;
			TimeValue2=80f;
			TimeValue3=75f;
			levelRewardValue=2750;
			break;
		case 14:OriginalValue=70f;
			TimeValue1=70f;
			TimeValue2=65f;
			TimeValue3=60f;
			levelRewardValue=3000;
			break;
		case 15:OriginalValue=70f;
			TimeValue1=70f;
			TimeValue2=65f;
			TimeValue3=60f;
			levelRewardValue=3250;
			break;
		case 16:OriginalValue=100f;
			TimeValue1=100f;
			TimeValue2=95f;
			TimeValue3=90f;
			levelRewardValue=3500;
			break;
		case 17:OriginalValue=90f;
			TimeValue1=90f;
			TimeValue2=82f;
			TimeValue3=75f;
			levelRewardValue=3750;
			break;
		case 18:OriginalValue=125f;
			TimeValue1=125f;
			TimeValue2=118f;
			TimeValue3=110f;
			levelRewardValue=4000;
			break;
		case 19:OriginalValue=130f;
			TimeValue1=130f;
			TimeValue2=122f;
			TimeValue3=115f;
			levelRewardValue=4500;
			break;
		case 20:OriginalValue=345f;
			TimeValue1=345f;
			TimeValue2=335f;
			TimeValue3=325f;
			levelRewardValue=5000;
			break;
		default:
			break;
		}
	}
	///**************//

	
	

	void Update () 
	{
		try
		{
			// Escape toggles pause only when no result, continue, music or loading window is open;
			// any exception raised while checking or toggling is caught and dropped.
			if(Input.GetKeyUp(KeyCode.Escape) && !CompleteBox.activeInHierarchy &&  !FailBox2.activeInHierarchy && !failContinue[0].activeInHierarchy && !failContinue[1].activeInHierarchy && !failContinue[2].activeInHierarchy && !failContinue[3].activeInHierarchy && !musicCanvas.activeInHierarchy && !textcanvas.activeInHierarchy && !musictutorial.activeInHierarchy && !loadingMusicObj.activeInHierarchy && !_loadingScreen.activeInHierarchy)
			{
				if(!pauseSRObj.pauseBoxnew.activeInHierarchy)
					pauseSRObj.Pause();
				else if(pauseSRObj.pauseBoxnew.activeInHierarchy)
					pauseSRObj.Continue();
			}
		}
		catch(System.Exception)
		{
		}

		if(playerscript!=null){
			SpeedvalueTxt.text=""+(int)playerscript.mySpeed;
		}
		// Car input is turned off for as long as the music selection canvas is open.
		if(!musicCanvas.activeInHierarchy){
			playerscript.canControl=true;
		}
		else
		{
			playerscript.canControl=false;
		}
		if(PlayerPrefs.GetString("MODE")=="Challange")
		{
			// Once the counter reaches three and the car has slowed to 3 or less, passengers may
			// move; the same test on the finish counter ends the level.
			if (wheelcount >= 3 && playerscript.speed<=3) {
				_MovePassengers = true;
				print (_MovePassengers+"fail");
			}
			if (FinishPointwheelCount >= 3 && playerscript.speed<=3) {
				_levelManagerInstance._Finish = true;
			}
			if(!_LevelChk)
			{
				TimeManagement();
				// Finish is checked before failure, so a frame with both flags set counts as a
				// completion.
				if(_Finish)
				{
					_LevelChk=true;
					print("LevelDone");
					// Freezing the rigidbody stops the car while the result window is up; Continue
					// turns physics back on.
					Player.GetComponent<Rigidbody>().isKinematic=true;
					CompleteCondition();
				}

				else if(_DownFall || helthbar.fillAmount <= 0 || TimeValue1<=0 || passengerKilled || workerKilled || civiliankilled )
				{
					FailwithContinue();
					_LevelChk=true;
					Player.GetComponent<Rigidbody>().isKinematic=true;
				}
			}
		}
		else if(PlayerPrefs.GetString("MODE")=="Free")
		{
			// Free mode only counts elapsed time up, and only falling or killing a worker ends the
			// run, straight to the fail box with no continue.
			t1+=Time.deltaTime;
			minl=Mathf.Floor(t1/60).ToString("00");
			secl=(t1%60).ToString("00");
			TimeValueShow1.text=minl+" : "+secl;
			// If the tagged player is gone, the controller and player are looked up again each
			// frame until found.
			if(Player==null)
			{
				print("t1");
				playerscript=FindObjectOfType<RCC_CarControllerV3>();
				Player=GameObject.FindGameObjectWithTag("Player");
			}
			if ((_DownFall || workerKilled) && !_LevelChk) {
				_LevelChk=true;
				failCondition ();
				Player.GetComponent<Rigidbody> ().isKinematic = true;
			}
		}

	}

	void CompleteCondition()
	{	
		if(PlayerPrefs.GetInt("RemoveAds")<1)
		{
			unityadsObj.ShowDefaultAd();
		}
		if(PlayerPrefs.GetInt("controll")==2)
		{
			SteeringwheelObj.SetActive(false);
		}
		// MISSION advances by one only when it is behind the played level and stays capped at 19;
		// PlayerPrefs keys are case-sensitive, so the "Mission" key further down is a separate
		// counter raised on every completion.
		if(PlayerPrefs.GetInt("MISSION")<PlayerPrefs.GetInt("Levelno") && PlayerPrefs.GetInt("MISSION")<19)
		{
			print("compl");
			PlayerPrefs.SetInt("MISSION",PlayerPrefs.GetInt("MISSION")+1);
		}
		if(PlayerPrefs.GetInt("Levelno")==20)
		{
			nextButton.SetActive(false);
		}
		CompleteBox.SetActive(true);
		Controls.SetActive(false);
		Comfertbar.SetActive(false);
		this.horn.SetActive(false);
		pause.SetActive(false);
		speedtext.SetActive(false);
		timeBase.SetActive(false);
		PlayerPrefs.SetInt("Mission",PlayerPrefs.GetInt("Mission")+1);
		// The time bonus depends on the star slot and the selected bus (1, 2 or 3); for any other
		// bus value TimeBonusValue keeps its earlier value.
		if(_Completein_1TimeSlot)
		{
			StarValue=3;
			if(PlayerPrefs.GetInt("SELECTED_BUS")==1)
			{
				TimeBonusValue=25;
			}
			else if(PlayerPrefs.GetInt("SELECTED_BUS")==2)
			{
				TimeBonusValue=35;
			}
			else if(PlayerPrefs.GetInt("SELECTED_BUS")==3)
			{
				TimeBonusValue=50;
			}
		}
		else if(_Completein_2TimeSlot)
		{
			StarValue=2;
			if(PlayerPrefs.GetInt("SELECTED_BUS")==1)
			{
				TimeBonusValue=10;
			}
			else if(PlayerPrefs.GetInt("SELECTED_BUS")==2)
			{
				TimeBonusValue=15;
			}
			else if(PlayerPrefs.GetInt("SELECTED_BUS")==3)
			{
				TimeBonusValue=25;
			}
		}
		else if(_Completein_3TimeSlot)
		{
			StarValue=1;
			if(PlayerPrefs.GetInt("SELECTED_BUS")==1)
			{
				TimeBonusValue=0;
			}
			else if(PlayerPrefs.GetInt("SELECTED_BUS")==2)
			{
				TimeBonusValue=5;
			}
			else if(PlayerPrefs.GetInt("SELECTED_BUS")==3)
			{
				TimeBonusValue=15;
			}

		}
		// Only a better star count is stored for the level.
		// TotalStar grows by what the run raises the level's best by, so it stays the sum of the
		// levels' best stars.
		if(PlayerPrefs.GetInt("LEVEL"+level.levelno+"STAR")<StarValue)
		{ 
			PlayerPrefs.SetInt("TotalStar",PlayerPrefs.GetInt("TotalStar")+StarValue-PlayerPrefs.GetInt("LEVEL"+level.levelno+"STAR"));
			PlayerPrefs.SetInt("LEVEL"+level.levelno+"STAR",StarValue);
		}
		// The bonus has to be computed before labelShow, which only prints and possibly doubles
		// TotalBonus.
		PassengerComfertBonusCalCulation();
		labelShow();
		StartCoroutine(CompleteBox.GetComponent<completeScript>().StarShow());
		
	}

	void PassengerComfertBonusCalCulation()
	{
		// Comfort bonus is the remaining health fraction scaled by bus type and truncated, e.g.
		// fill 0.75 on bus 2 gives 150.
		if(PlayerPrefs.GetInt("SELECTED_BUS")==1)
		{
			comfortValue=(int)(helthbar.fillAmount*100);
		}
		else if(PlayerPrefs.GetInt("SELECTED_BUS")==2)
		{
			comfortValue=(int)(helthbar.fillAmount*200);
		}
		else if(PlayerPrefs.GetInt("SELECTED_BUS")==3)
		{
			comfortValue=(int)(helthbar.fillAmount*300);
		}
		PassengerComfertBonus=comfortValue;
		// Worked total: level 1 reward 500 + comfort 150 + a 3-star bus 2 time bonus of 35 gives
		// 685.
		TotalBonus=levelRewardValue+PassengerComfertBonus+TimeBonusValue;
	}

	public void labelShow()
	{
		if(!DoubleRewards)
		{
			print("++++"+playerscript.distanceTravelled);
			// Distance is rounded to two decimals before the "km" suffix is added.
			distanceShow.text=(float)System.Math.Round(playerscript.distanceTravelled,2) + "km";
			timetakenshow.text=minl+" : "+secl;
			levelRewardShow.text=levelRewardValue.ToString();
			PassengerComfertBonusshow.text=PassengerComfertBonus.ToString();
			TimeBonus.text=TimeBonusValue.ToString();
			TotalValueShow.text=TotalBonus.ToString();
		}
		else if(DoubleRewards)
		{
			print("doble claim");
			ClaimButton.SetActive(false); 
			distanceShow.text=(float)System.Math.Round(playerscript.distanceTravelled,2) + "km";
			timetakenshow.text=minl+" : "+secl;
			levelRewardShow.text=levelRewardValue+" x 2";
			PassengerComfertBonusshow.text=PassengerComfertBonus+" x 2";
			TimeBonus.text=TimeBonusValue+" x 2";
			// The stored total is doubled in place, so after this branch TotalBonus holds the
			// doubled figure, e.g. 685 becomes 1370.
			TotalBonus=2*TotalBonus;
			TotalValueShow.text=TotalBonus.ToString();
		}
	
	}
	///**************//

	///**************//
	//Failed Box//
	public void FailwithContinue() // continue or not before white box fail condition//
	{
		// The driving HUD and controls are hidden before a continue window or the fail box opens;
		// Continue shows them again.
		this.horn.SetActive(false);
		pause.SetActive(false);
		speedtext.SetActive(false);
		timeBase.SetActive(false);
		Controls.SetActive(false);
		Comfertbar.SetActive(false);
		print("1"+GameObject.Find("RCCCamera").GetComponent<RCC_Camera>().cameraSwitchCount);
		// Each failure type offers one continue. The first time sets its flag and opens the
		// matching window. The next failure of that type goes straight to the fail box. Checks run
		// in the order time, worker, damage, downhill; a passenger or civilian kill has no continue.
		if(TimeValue1<=0)
		{
			if(!TimeFail)
			{
				failContinue[0].SetActive(true);
				TimeFail=true;
			}
			else
				failCondition();
		}
		else if(workerKilled)
		{
			if(!workerKillFail)
			{
				failContinue[1].SetActive(true);
				workerKillFail=true;
			}
			else
				failCondition();
		}
		else if(helthbar.fillAmount<=0)
		{
			if(!crashFail)
			{
				failContinue[2].SetActive(true);
				crashFail=true;
			}
			else
				failCondition();
		}
		else if(_DownFall)
		{
			if(!DownHillFail)
			{
				failContinue[3].SetActive(true);
				DownHillFail=true;
			}
			else
				failCondition();
		}
		else
			failCondition();
	}

	public void DonotContinue()
	{
		failCondition();
	}

	public void Continue()
	{
		print("Continue pressed");
		// The kill and fall flags are cleared, but TimeFail and the other per-type continue flags
		// are not, so a second failure of the same type skips the continue window.
		passengerKilled=false;
		workerKilled=false;
		civiliankilled=false;
		Player.GetComponent<Rigidbody>().isKinematic=false;
		_LevelChk=false;
		_DownFall=false;
		
		for(int a=0;a<=3;a++)
		{
			failContinue[a].SetActive(false);
		}
		// The car goes back to the pose stored in Start, not to where it failed.
		Player.transform.position=LastPosition.transform.position;
		Player.transform.rotation=LastPosition.transform.rotation;
		GameObject.Find("RCCCamera").GetComponent<RCC_Camera>().cameraSwitchCount=0;
		this.horn.SetActive(true);
		pause.SetActive(true);
		speedtext.SetActive(true);
		timeBase.SetActive(true);
		Controls.SetActive(true);
		Comfertbar.SetActive(true);
		// Challenge mode gives back resources for the failure that stopped it: 30 s on a negative
		// clock, otherwise 80% health if the car was destroyed.
		if(PlayerPrefs.GetString("MODE")=="Challange" && !_Finish)
		{
			if(TimeValue1<0)
			{
				TimeValue1=30;
			}
			else if(helthbar.fillAmount<=0)
			{
				print("bar");
				helthbar.fillAmount=0.8f;
			}
		}
		// The mobile control scheme is re-applied from the saved setting: 2 means steering wheel,
		// 1 means basic touch buttons.
		if(PlayerPrefs.GetInt("controll")==2)
		{
			print("2");
			_levelManagerInstance.mobileButtonScript.SetMobileController(RCC_MobileButtons.MobileControllerType.SteeringWheel);
		}
		else if(PlayerPrefs.GetInt("controll")==1)
		{
			print("1");
			_levelManagerInstance.mobileButtonScript.SetMobileController(RCC_MobileButtons.MobileControllerType.TouchScreenBasic);
		}
	}

	void failCondition()
	{
		print("Cross");
		// Integer Random.Range leaves out its upper bound, so carno is 1 to 4; both 2 and 4 select
		// Car2, giving it half of the draws.
		carno = Random.Range (1, 5);
		if (carno == 1) {
			Car1.SetActive (true);
		} else if (carno == 2 || carno == 4 || carno == 5) {
			Car2.SetActive (true);
		} else if (carno == 3) {
			Car3.SetActive (true);
		}
		FailBox2.SetActive(true);
		// The reason text is chosen in its own order (time, damage, passenger, downhill, worker,
		// civilian), not in FailwithContinue's order; a civilian kill shows the same text as a
		// passenger kill.
		if(TimeValue1<=0)
		{
			LevelFailText.text = "Time Up";
			ReasonFail.text = "You need to be faster!";
			SuggestionFail.text = "Upgrade to get a High Speed Car!";
		}
		else if(helthbar.fillAmount<=0)
		{
			LevelFailText.text = "Crashed";
			ReasonFail.text = "Oh No! Car 100% damaged.";
			SuggestionFail.text = "Upgrade to a more Powerful Car";
		}
		else if(passengerKilled)
		{
			LevelFailText.text = "Passenger Killed";
			ReasonFail.text = "Oh No! You killed a Passenger!";
			SuggestionFail.text = "Upgrade your Car! Get stronger brakes!";
		}
		else if(_DownFall)
		{
			LevelFailText.text = "Down Hill";
			ReasonFail.text = "Oh No! You fell off the hill!";
			SuggestionFail.text = "Upgrade your Car for better controls!";
		}
		else if(workerKilled)
		{
			LevelFailText.text = "Worker Killed";
			ReasonFail.text = "Oh No! You killed a worker!";
			SuggestionFail.text = "Upgrade your Car! Get stronger brakes!";
		}
		else if(civiliankilled)
		{
			LevelFailText.text = "Passenger Killed";
			ReasonFail.text = "Oh No! You killed a Passenger!";
			SuggestionFail.text = "Upgrade your Car! Get stronger brakes!";
		}
	}

	void LevelController()
	{
		// Only the root and end marker for the current level are turned on; any other level number
		// activates nothing.
		switch(level.levelno)
		{
		case 1:Level1.SetActive(true);
			Endpos1.SetActive(true);
			break;
		case 2:Level2.SetActive(true);
			Endpos2.SetActive(true);
			break;
		case 3:Level3.SetActive(true);
			Endpos3.SetActive(true);
			break;
		case 4:Level4.SetActive(true);
			Endpos4.SetActive(true);
			break;
		case 5:Level5.SetActive(true);
			Endpos5.SetActive(true);
			break;
		case 6:Level6.SetActive(true);
			Endpos6.SetActive(true);
			break;
		case 7:Level7.SetActive(true);
			Endpos7.SetActive(true);
			break;
		case 8:Level8.SetActive(true);
			Endpos8.SetActive(true);
			break;
		case 9:Level9.SetActive(true);
			Endpos9.SetActive(true);
			break;
		case 10:Level10.SetActive(true);
			Endpos10.SetActive(true);
			break;
		case 11:Level11.SetActive(true);
			Endpos11.SetActive(true);
			break;
		case 12:Level12.SetActive(true);
			Endpos12.SetActive(true);
			break;
		case 13:Level13.SetActive(true);
			Endpos13.SetActive(true);
			break;
		case 14:Level14.SetActive(true);
			Endpos14.SetActive(true);
			break;
		case 15:Level15.SetActive(true);
			Endpos15.SetActive(true);
			break;
		case 16:Level16.SetActive(true);
			Endpos16.SetActive(true);
			break;
		case 17:Level17.SetActive(true);
			Endpos17.SetActive(true);
			break;
		case 18:Level18.SetActive(true);
			Endpos18.SetActive(true);
			break;
		case 19:Level19.SetActive(true);
			Endpos19.SetActive(true);
			break;
		case 20:Level20.SetActive(true);
			Endpos20.SetActive(true);
			break;
		default:
			break;
		}
	}
	///**************//

	void TimeManagement()
	{
		// The clock is frozen while the music canvas or the music loader is open.
		if(!_levelManagerInstance.musicCanvas.activeInHierarchy && !_levelManagerInstance.loadingMusicObj.activeInHierarchy)
		{
			t1+=Time.deltaTime;
			minl=Mathf.Floor(t1/60).ToString("00");
			secl=(t1%60).ToString("00");
			//Counter
			TimeValue1-=Time.deltaTime;
			// This counter drops by 50 per second and resets to 0 once its magnitude passes 30, so
			// the third display field cycles about 0 to 30 and is not taken from TimeValue1.
			miliseconds-=Time.deltaTime*50;
			float val=Mathf.Abs(miliseconds);
			if(val>30)
			{
				miliseconds=0;
			}
			min=Mathf.Floor(TimeValue1/60).ToString("00");
			sec=(TimeValue1%60).ToString("00");
			// After the countdown goes negative, the display is clamped to zeros instead of
			// showing negative time.
			if(TimeValue1>=0)
				TimeValueShow1.text=min+" : "+sec+" : "+string.Format("{0:00}",Mathf.Abs(val));
			else
				TimeValueShow1.text="00 : 00 : 00";

			// With remaining time R, R in [Original-T2, Original-T3) moves to slot 2 and R below
			// Original-T2 moves to slot 3; slots never move back up.
			if(TimeValue1>=OriginalValue-TimeValue2&&TimeValue1 < OriginalValue-TimeValue3)
			{
				_Completein_1TimeSlot=false;
				_Completein_2TimeSlot=true;
			}
			else if(TimeValue1<OriginalValue-TimeValue2)
			{
				_Completein_2TimeSlot=false;
				_Completein_3TimeSlot=true;
			}
		}
	}

	public void musicWork()
	{	
		musicCanvas.SetActive(true);
		// The background track is only paused here; musicBAcktoGamePlay or playpauseSelection
		// decide what plays next.
		Bgmusic.Pause();
	}

	public void musicBAcktoGamePlay()
	{
		musicCanvas.SetActive(false);

		// Background music resumes only if no selected track is playing; otherwise the play/pause
		// control stays visible for that track.
		if (!selectedMusic.isPlaying) {
			Bgmusic.Play ();
			playpause.SetActive (false);
		} else {
			playpause.SetActive (true);
		}
		// Time scale is reset to normal speed when leaving the music screen.
		Time.timeScale=1;
			
	}
	public void PlaySelectedMusic1()
	{
		musicCanvas.SetActive(false);
		Bgmusic.Pause ();
		playpause.SetActive (true);
		// Song text values are refreshed on the loaded songs object after the background track is
		// paused and the play/pause control is shown.
		loadedsongObj.SetTextValues ();
		Time.timeScale=1;
	}

	public void playpauseSelection()
	{
		// Toggles the selected track and shows the opposite icon: the play sprite while paused,
		// the pause sprite while playing.
		if(selectedMusic.isPlaying)
		{
			selectedMusic.Pause();
			playpauseBtn.sprite=play;
		}
		else
		{
			selectedMusic.Play();
			playpauseBtn.sprite=pauseimg;
		}
	}


	///**************//
}
