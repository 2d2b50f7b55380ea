/*
 * Drives the main menu scene: it shows and hides the home, career, mode, garage, level, store,
 * settings, info and exit panels, and plays each panel's tween arrays forward or backward as it
 * changes. Settings, coins, unlock flags and the chosen mode live in PlayerPrefs, and other scenes
 * read them. Awake seeds the defaults and sound state. Start then either restores the panel the
 * player left from or opens the home menu, and signs the player in for the name and picture.
 * FixedUpdate keeps polling PlayerPrefs to refresh coins, purchase prompts, the player name and
 * the level label, while button handlers move between panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour
{
	#region public_variable
	public GameObject ExitMenuObj;
	public GameObject CashStoreObj;
	public GameObject SettingMenuObj;
	public GameObject MainMenuObj;
	public GameObject SelectionMenuObj;
	public GameObject ModeMenuObj;
	public GameObject LevelPageObj;
	public GameObject InfomenuObj;

	public GameObject CarrierMode;
	public DOTweenAnimation[] homeAnim;
	public DOTweenAnimation[] CarrierAnim;
	public DOTweenAnimation[] carSelAnim;
	public DOTweenAnimation[] modeAnim;
	public DOTweenAnimation[] levelAnim;
	public DOTweenAnimation[] cashStoreAnim;
	public DOTweenAnimation exitAnim;
	public DOTweenAnimation[] settingdAnim;
	public DOTweenAnimation infoMenuAnim;

	public GameObject MusicON;
	public GameObject MusicOFF;
	public GameObject vehicleON;
	public GameObject vehicleOFF;
	public GameObject wheelSteerON;
	public GameObject wheelSteerOFF;
	public GameObject ArrowSteerON;
	public GameObject ArrowSteerOFF;
	public GameObject colorListObj;
	public Text HomeusernameTxt, GaragusernameTxt, MissionusernameTxt, CashStoreTxt;
	public Image profileIMG, profileIMG2, profileIMG3, profileIMG4;
	public Sprite profileSP;
	Sprite image;
	public string UserName;
	public static bool isFirstTime;
	public GameObject spacialofferBtn, spacialofferMenu, spacialofferSuccess;
	public Text LevelnumberTxt;

	public GameObject basemode, arrivalobj, checkpointobj, UnlockAll, successPromptUnlockObj, UnlockAllArrival, UnlockAllCheckpoint;
	public LevelSelect levelselectObj;
	public Image exitBg;
	public Sprite[] exitSp;
	public GameObject logo1, logo2;
	public UnityAdsExample unityadsObj;
	public GameObject LoadingMenuObj;
	public CarSelect SelGarageObj;
	public Text collectStarTxtAR;
	/// <summary>
	/// Shown as a count out of 30 in the arrival star label, both in Start and in SetStartVal.
	/// </summary>
	public int collectedStarsValueAR;
	public Text collectStarTxtCK;
	public int collectedStarsValueCK;
	private AudioSource myaudio;
	public GameObject moreCoinEarnprompt;
	public Text versionTxt;
	public GameObject greedyClickObj;
	public GameObject gdprObj;
	public GameObject careerGreedy;
	public GameObject exploreGreedy;

	#endregion

	#region PrivateVariable
	/// <summary>
	/// Tracks which flow the player is in, so shared buttons branch on it: the Escape handler,
	/// GarageSelectionBack, LevelMenu, GotoLevelMenu and the level label in FixedUpdate.
	/// </summary>
	public enum MenuMode { MainMenu, CarSelection, LevelSelection, Arrivial, Checkpoint, Parking, FreeMode, ModeSelection, MountainDrive }
	public MenuMode HomeMode;
	public Text CoinValueforArrive, CoinValueforFree;
	public int StartingScore = 200;
	#endregion

	// Use this for initialization
	void Awake()
	{
		// Needs an object named "Music" with an AudioSource in the scene; the music toggles enable
		// or disable this component.
		myaudio = GameObject.Find("Music").GetComponent<AudioSource>();
		AudioListener.volume = 1.0f;
		AudioListener.pause = false;


		// FirstRun equal to 3 marks the defaults as seeded, so this block runs once per install:
		// level progress starts at 1, controls at 2 (wheel), coins at 500, and music, vehicle
		// sound and vibration at 0, which means on.
		if (PlayerPrefs.GetInt("FirstRun") != 3)
		{

			PlayerPrefs.SetInt("FirstRun", 3);

			PlayerPrefs.SetInt("ArrivalLevelNum", 1);
			PlayerPrefs.SetInt("CkPointLevelNum", 1);
			PlayerPrefs.SetInt("ParkingLevelNum", 1);

			PlayerPrefs.SetInt("controll", 2);
			PlayerPrefs.SetInt("Car0", 3);

			PlayerPrefs.SetInt("Tcoins", 500);

			PlayerPrefs.SetInt("GMusic", 0);
			PlayerPrefs.SetInt("VSound", 0);
			PlayerPrefs.SetInt("vibration", 0);
			PlayerPrefs.SetInt("Quality", 2);
		}

		// GMusic uses 1 for off and 0 for on, so a fresh install plays music and shows the ON
		// button.
		if (PlayerPrefs.GetInt("GMusic") == 1)
		{
			print("1");
			myaudio.enabled = false;
			MusicON.SetActive(false);
			MusicOFF.SetActive(true);
		}
		else
		{
			myaudio.enabled = true;
			MusicON.SetActive(true);
			MusicOFF.SetActive(false);
			print("0");
		}

		if (PlayerPrefs.GetInt("VSound") == 1)
		{
			vehicleON.SetActive(false);
			vehicleOFF.SetActive(true);
		}
		else
		{
			vehicleON.SetActive(true);
			vehicleOFF.SetActive(false);
		}
		// Only does work when the user is already signed in; otherwise the coroutine ends without
		// touching the pictures.
		StartCoroutine(downloadImg());
	}
	void Start()
	{
		// An exception anywhere below is caught and ignored, so every later step in Start is
		// skipped and the menu stays in whatever state it reached.
		try
		{
			// BuyCoinFrom equal to 1 sends the player straight to the mode panel, then the flag is
			// cleared so this happens only once.
			if (PlayerPrefs.GetInt("BuyCoinFrom") == 1)
			{
				HometoFreeMenu();
				PlayerPrefs.SetInt("BuyCoinFrom", 0);
			}

			if (PlayerPrefs.GetInt("RemoveAds") >= 1)
			{
				greedyClickObj.SetActive(false);
				careerGreedy.SetActive(false);
				exploreGreedy.SetActive(false);
			}

			// The star counters show their Inspector values here; SetStartVal writes the same text
			// again after other code changes them.
			collectStarTxtAR.text = collectedStarsValueAR + "/30";
			collectStarTxtCK.text = collectedStarsValueCK + "/30";

			versionTxt.text = string.Empty + Application.version;

			unityadsObj = FindObjectOfType<UnityAdsExample>();
			// When returning from the garage flow, MODE picks the panel: "Challange" reopens the
			// career panel and anything else opens the mode panel. The static flag is reset so a
			// later load starts at home.
			if (GarageuiController.isFromMountainDrive)
			{
				if (PlayerPrefs.GetString("MODE") == "Challange")
				{
					HometoCArrierMode();
				}
				else
				{
					HometoFreeMenu();
				}
				GarageuiController.isFromMountainDrive = false;
			}
			else if (PlayerPrefs.GetInt("CityMode") == 1 && PlayerPrefs.GetInt("pauseLevel") == 1)
			{
				// CityMode together with pauseLevel equal to 1 reopens the level page of the mode
				// the player left: 1 arrival, 2 checkpoint, 3 parking, 4 free. pauseLevel is
				// cleared first so the next launch starts normally.
				HomeMode = MenuMode.Arrivial;
				PlayerPrefs.SetInt("pauseLevel", 0);
				LevelMenu();
			}
			else if (PlayerPrefs.GetInt("CityMode") == 2 && PlayerPrefs.GetInt("pauseLevel") == 1)
			{
				HomeMode = MenuMode.Checkpoint;
				PlayerPrefs.SetInt("pauseLevel", 0);
				LevelMenu();
			}
			else if (PlayerPrefs.GetInt("CityMode") == 3 && PlayerPrefs.GetInt("pauseLevel") == 1)
			{
				HomeMode = MenuMode.Parking;
				PlayerPrefs.SetInt("pauseLevel", 0);
				LevelMenu();
			}
			else if (PlayerPrefs.GetInt("CityMode") == 4 && PlayerPrefs.GetInt("pauseLevel") == 1)
			{
				HomeMode = MenuMode.FreeMode;
				PlayerPrefs.SetInt("pauseLevel", 0);
				LevelMenu();
			}
			else
			{
				MainMenuObj.SetActive(true);
				GarageuiController.isFromMountainDrive = false;
			}
			// The unlock and offer flags use 1 for "just bought, prompt pending" and 2 for
			// "acknowledged"; either value hides the matching buy button here.
			LevelManager.isFromPlayMenu = false;

			if (PlayerPrefs.GetInt("Spacial") == 1 || PlayerPrefs.GetInt("Spacial") == 2)
			{
				spacialofferBtn.SetActive(false);
				spacialofferMenu.SetActive(false);
			}
			if (PlayerPrefs.GetInt("UnlockAll") == 1 || PlayerPrefs.GetInt("UnlockAll") == 2)
			{
				UnlockAll.SetActive(false);
			}
			if (PlayerPrefs.GetInt("UnlockAllArrival") == 1 || PlayerPrefs.GetInt("UnlockAllArrival") == 2)
			{
				UnlockAllArrival.SetActive(false);
			}
			if (PlayerPrefs.GetInt("UnlockAllCheckpoint") == 1 || PlayerPrefs.GetInt("UnlockAllCheckpoint") == 2)
			{
				UnlockAllCheckpoint.SetActive(false);
			}
			// controll uses 1 for arrow steering and 2 for wheel steering; any other value leaves
			// both button pairs as they are in the scene.
			if (PlayerPrefs.GetInt("controll") == 1)
			{
				wheelSteerON.SetActive(false);
				wheelSteerOFF.SetActive(true);
				ArrowSteerON.SetActive(true);
				ArrowSteerOFF.SetActive(false);

			}
			else if (PlayerPrefs.GetInt("controll") == 2)
			{
				wheelSteerON.SetActive(true);
				wheelSteerOFF.SetActive(false);
				ArrowSteerON.SetActive(false);
				ArrowSteerOFF.SetActive(true);
			}


			GooglePlayGames.PlayGamesPlatform.Activate();
			// The callback fires later, after Start has already filled the labels from the stored
			// name below; on success it overwrites them with the account name and fetches the
			// picture again.
			Social.localUser.Authenticate((bool success) =>
			{
				HomeusernameTxt.text = Social.localUser.userName;
				MissionusernameTxt.text = Social.localUser.userName;
				CashStoreTxt.text = Social.localUser.userName;
				GaragusernameTxt.text = Social.localUser.userName;

				PlayerPrefs.SetString("name", HomeusernameTxt.text);
				UserName = PlayerPrefs.GetString("name");
				StartCoroutine(downloadImg());
			});
			// An empty stored name, for example before any sign-in, is replaced by the guest text,
			// which is also stored so later reads get it.
			if (PlayerPrefs.GetString("name") == string.Empty)
			{
				HomeusernameTxt.text = "Welcome Guest";
				MissionusernameTxt.text = "Welcome Guest";
				CashStoreTxt.text = "Welcome Guest";
				GaragusernameTxt.text = "Welcome Guest";
				UserName = "Welcome Guest";
				PlayerPrefs.SetString("name", "Welcome Guest");
			}
			else
			{
				HomeusernameTxt.text = PlayerPrefs.GetString("name");
				MissionusernameTxt.text = PlayerPrefs.GetString("name");
				CashStoreTxt.text = PlayerPrefs.GetString("name");
				GaragusernameTxt.text = PlayerPrefs.GetString("name");
				UserName = PlayerPrefs.GetString("name");
			}

			StartCoroutine(downloadImg());

			//Achievements........................
			if (Social.localUser.authenticated)
			{
				// Achievements are reported only for a signed-in user, and each is reported as
				// fully complete. Coins at 10000 or more count, OWNED_Car equal to 1 or 2 counts
				// for the first and second car, and 12 or more counts for all cars.
				if (PlayerPrefs.GetInt("Tcoins") >= 10000)
				{
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_COINS", 100.0f, (bool success) =>
					{

					});
				}

			}

			//Achievements........................
			if (Social.localUser.authenticated)
			{
				if (PlayerPrefs.GetInt("OWNED_Car") == 1)
				{
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FIRST_CAR", 100.0f, (bool success) =>
					{

					});
				}

			}

			//Achievements........................
			if (Social.localUser.authenticated)
			{
				if (PlayerPrefs.GetInt("OWNED_Car") == 2)
				{
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SECOND_CAR", 100.0f, (bool success) =>
					{

					});
				}

			}

			//Achievements........................
			if (Social.localUser.authenticated)
			{
				if (PlayerPrefs.GetInt("OWNED_Car") >= 12)
				{
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ALL_CARS", 100.0f, (bool success) =>
					{

					});
				}

			}
		}
		catch (System.Exception)
		{

		}
	}
	/// <summary>
	/// Fetches the signed-in player's picture and sets it on three profile images, with profileSP
	/// as the fallback; profileIMG4 is only set by FixedUpdate.
	/// </summary>
	IEnumerator downloadImg()
	{
		if (Social.localUser.authenticated)
		{
			// A 1x1 texture is only a placeholder; LoadImageIntoTexture resizes it to the
			// downloaded image.
			Texture2D texture = new Texture2D(1, 1);
			WWW www = new WWW(GooglePlayGames.PlayGamesPlatform.Activate().GetUserImageUrl());
			yield return www;
			// Sign-in is checked again after the wait because it can change while the request
			// runs.
			if (www != null && string.IsNullOrEmpty(www.error) && Social.localUser.authenticated)
			{
				Debug.Log("Downloading12345...");
				www.LoadImageIntoTexture(texture);
			}
			else
			{
				Debug.Log("Downloading5555555...");
				Destroy(texture);
				texture = null;
			}
			// Disposed here because the bytes are already in the texture.
			www.Dispose();
			// The texture is null when the download failed, so a sprite is only built from a
			// loaded picture.
			if (texture != null)
			{
				image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			}
			// image is a field, so a picture loaded by an earlier run is still used when this
			// download fails.
			if (image != null && Social.localUser.authenticated)
			{
				profileIMG.sprite = image;
				profileIMG2.sprite = image;
				profileIMG3.sprite = image;
			}
			else
			{
				profileIMG.sprite = profileSP;
				profileIMG2.sprite = profileSP;
				profileIMG3.sprite = profileSP;
			}

		}
	}

	public void SetStartVal()
	{
		collectStarTxtAR.text = collectedStarsValueAR + "/30";
		collectStarTxtCK.text = collectedStarsValueCK + "/30";
	}
	/// <summary>
	/// Escape closes the topmost open panel, checked in this priority order. An open consent panel
	/// blocks the key. With nothing open it toggles the exit menu.
	/// </summary>
	void Update()
	{
		try
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				if (InfomenuObj.activeInHierarchy)
				{
					InfoMenu();
				}
				else if (CashStoreObj.activeInHierarchy)
				{
					CashStoreHide();
				}
				else if (SettingMenuObj.activeInHierarchy)
				{
					SettingMenu();
				}
				else if (SelectionMenuObj.activeInHierarchy)
				{
					GarageSelectionBack();
				}
				else if (LevelPageObj.activeInHierarchy)
				{
					LeveltoSelMenu();
				}
				else if (CarrierMode.activeInHierarchy)
				{
					CArrierModetoHome();
				}
				else if (ModeMenuObj.activeInHierarchy)
				{
					FreeModetoHomeMenu();
				}
				else if (gdprObj.activeInHierarchy)
				{

				}
				else
				{
					ExitMenu();
				}


			}
		}
		catch (System.Exception)
		{

		}
	}
	/// <summary>
	/// Runs every physics step and re-reads PlayerPrefs, so coins, purchases and the name set
	/// elsewhere show up without explicit refresh calls.
	/// </summary>
	void FixedUpdate()
	{
		CoinValueforArrive.text = PlayerPrefs.GetInt("Tcoins").ToString();
		CoinValueforFree.text = PlayerPrefs.GetInt("Tcoins").ToString();
		// Spacial stays at 1 until OkPromptOffer sets it to 2, so the success prompt keeps being
		// shown until it is dismissed.
		if (PlayerPrefs.GetInt("Spacial") == 1)
		{

			spacialofferBtn.SetActive(false);
			spacialofferMenu.SetActive(false);
			spacialofferSuccess.SetActive(true);
		}
		// SetUnlockAllValue is called on every step while UnlockAll is 1, until OkPromptUnlock
		// sets it to 2.
		if (PlayerPrefs.GetInt("UnlockAll") == 1)
		{

			UnlockAll.SetActive(false);
			SelGarageObj.SetUnlockAllValue();
			successPromptUnlockObj.SetActive(true);

		}
		// Unlike UnlockAll, these flags move to 2 at once, so the level unlock runs a single time
		// and shows no prompt.
		if (PlayerPrefs.GetInt("UnlockAllArrival") == 1)
		{

			UnlockAllArrival.SetActive(false);
			levelselectObj.SetUnlockAllLevels();
			PlayerPrefs.SetInt("UnlockAllArrival", 2);

		}
		if (PlayerPrefs.GetInt("UnlockAllCheckpoint") == 1)
		{

			UnlockAllCheckpoint.SetActive(false);
			levelselectObj.SetUnlockAllLevels();
			PlayerPrefs.SetInt("UnlockAllCheckpoint", 2);

		}

		// When signed out, the guest name and default picture are forced on every step, overriding
		// what Start or the sign-in callback set.
		if (!Social.localUser.authenticated)
		{
			UserName = "Welcome Guest";
			PlayerPrefs.SetString("name", "Welcome Guest");
			profileIMG.sprite = profileSP;
			profileIMG2.sprite = profileSP;
			profileIMG3.sprite = profileSP;
			profileIMG4.sprite = profileSP;

		}

		HomeusernameTxt.text = PlayerPrefs.GetString("name");
		MissionusernameTxt.text = PlayerPrefs.GetString("name");
		CashStoreTxt.text = PlayerPrefs.GetString("name");
		GaragusernameTxt.text = PlayerPrefs.GetString("name");

		if (HomeMode == MenuMode.Arrivial)
		{


			// The stored ID is zero-based and is shown one-based with two digits: ID 3 gives
			// "Level 04", ID 8 gives "Level 09", ID 9 gives "Level 10".
			if (PlayerPrefs.GetInt("ArrivalLevelID") < 9)
			{
				LevelnumberTxt.text = "Level 0" + (PlayerPrefs.GetInt("ArrivalLevelID") + 1);
			}
			else
			{
				LevelnumberTxt.text = "Level " + (PlayerPrefs.GetInt("ArrivalLevelID") + 1);
			}
		}


		else if (HomeMode == MenuMode.Checkpoint)
		{
			if (PlayerPrefs.GetInt("CkPointLevelID") < 9)
			{
				LevelnumberTxt.text = "Level 0" + (PlayerPrefs.GetInt("CkPointLevelID") + 1);
			}
			else
			{
				LevelnumberTxt.text = "Level " + (PlayerPrefs.GetInt("CkPointLevelID") + 1);
			}
		}

		else if (HomeMode == MenuMode.Parking)
		{
			LevelnumberTxt.text = string.Empty;
		}
		else if (HomeMode == MenuMode.FreeMode)
		{
			LevelnumberTxt.text = string.Empty;
		}
	}
	/// <summary>
	/// Sets the acknowledged state so FixedUpdate stops showing the offer success prompt.
	/// </summary>
	public void OkPromptOffer()
	{
		PlayerPrefs.SetInt("Spacial", 2);
		spacialofferSuccess.SetActive(false);
	}
	/// <summary>
	/// Sets the acknowledged state, which ends the per-step unlock calls in FixedUpdate.
	/// </summary>
	public void OkPromptUnlock()
	{
		PlayerPrefs.SetInt("UnlockAll", 2);
		successPromptUnlockObj.SetActive(false);
	}
	#region UTILITY_METHODS


	public void LoadLevel(int index)
	{
		SceneManager.LoadScene(index);
	}

	/// <summary>
	/// Toggles the exit menu. Opening it shows an ad unless ads were removed and picks a random
	/// background. The button click sound plays even when no exit menu is assigned.
	/// </summary>
	public void ExitMenu()
	{

		if (ExitMenuObj != null)
		{
			if (ExitMenuObj.activeSelf != true)
			{
				if (PlayerPrefs.GetInt("RemoveAds") < 1)
				{
					unityadsObj.ShowDefaultAd();
				}
				// The int overload of Random.Range excludes its maximum, so rand is 0 to 4 and
				// exitSp needs at least five sprites.
				int rand = Random.Range(0, 5);
				exitBg.sprite = exitSp[rand];

				ExitMenuObj.SetActive(true);

				exitAnim.DORestart();

				MainMenuObj.SetActive(false);
			}
			else
			{
				ExitMenuObj.SetActive(false);
				exitAnim.DOPlayBackwards();
				MainMenuObj.SetActive(true);
			}

		}
		SoundController.Static.PlayButtonClickSound();
	}
	/// <summary>
	/// Closes the exit menu without toggling, so it always ends with the home menu visible.
	/// </summary>
	public void cancelMenu()
	{
		if (ExitMenuObj != null)
		{
			ExitMenuObj.SetActive(false);
			exitAnim.DOPlayBackwards();
			MainMenuObj.SetActive(true);
		}
		SoundController.Static.playBackSound();
	}
	/// <summary>
	/// Opening the store also hides the earn-more-coins prompt, so the two never overlap.
	/// </summary>
	public void CashStoreShow()
	{
		CashStoreObj.SetActive(true);
		moreCoinEarnprompt.SetActive(false);
		for (int i = 0; i < cashStoreAnim.Length; i++)
		{
			cashStoreAnim[i].DORestart();
		}
		SoundController.Static.PlayButtonClickSound();
	}
	public void CashStoreHide()
	{

		for (int i = 0; i < cashStoreAnim.Length; i++)
		{
			cashStoreAnim[i].DOPlayBackwards();
		}
		CashStoreObj.SetActive(false);

		SoundController.Static.playBackSound();
	}
	/// <summary>
	/// Toggles settings. Opening restarts only the first tween, while closing plays every settings
	/// tween backward.
	/// </summary>
	public void SettingMenu()
	{

		if (SettingMenuObj != null)
		{
			if (SettingMenuObj.activeSelf)
			{

				SettingMenuObj.SetActive(false);

				for (int i = 0; i < settingdAnim.Length; i++)
				{
					settingdAnim[i].DOPlayBackwards();
				}
			}
			else
			{
				SettingMenuObj.SetActive(true);
				settingdAnim[0].DORestart();
			}

		}
		SoundController.Static.PlayButtonClickSound();
	}

	public void CustomizationMenu()
	{
		if (colorListObj != null)
		{
			if (colorListObj.activeSelf)
			{
				colorListObj.SetActive(false);
			}
			else
			{
				colorListObj.SetActive(true);
			}
		}
		SoundController.Static.PlayButtonClickSound();
	}



	/// <summary>
	/// Enters the free flow in the garage scene. CityMode 5 and MODE "Free" tell Start, when the
	/// player returns with the mountain drive flag set, to reopen the mode panel.
	/// </summary>
	public void FreeModetoOffroadGarage()
	{
		for (int i = 0; i < modeAnim.Length; i++)
		{
			modeAnim[i].DOPlayBackwards();
		}
		ModeMenuObj.SetActive(false);

		PlayerPrefs.SetString("MODE", "Free");
		PlayerPrefs.SetInt("CityMode", 5);
		LevelnumberTxt.text = string.Empty;


		SoundController.Static.playBackSound();
		HomeMode = MenuMode.FreeMode;
		LoadingMenuObj.SetActive(true);
		SceneManager.LoadSceneAsync("GarageScene");

	}

	/// <summary>
	/// Swaps the garage for the level page with the arrival list on. LeveltoSelMenu turns this list
	/// off again on the way back.
	/// </summary>
	public void SeltoArrivalLevelMenu()
	{
		print("level arrival mission");
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DOPlayBackwards();
		}
		SelectionMenuObj.SetActive(false);
		LevelPageObj.SetActive(true);
		arrivalobj.SetActive(true);
		for (int i = 0; i < levelAnim.Length; i++)
		{
			levelAnim[i].DORestart();
		}
		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Used at startup when MODE is "Challange" and by the career button; unlike most transitions
	/// it plays no sound.
	/// </summary>
	public void HometoCArrierMode()
	{
		for (int i = 0; i < homeAnim.Length; i++)
		{
			homeAnim[i].DOPlayBackwards();
		}
		MainMenuObj.SetActive(false);
		CarrierMode.SetActive(true);
		for (int i = 0; i < CarrierAnim.Length; i++)
		{
			CarrierAnim[i].DORestart();
		}
	}
	public void CArrierModetoHome()
	{
		for (int i = 0; i < CarrierAnim.Length; i++)
		{
			CarrierAnim[i].DOPlayBackwards();
		}
		CarrierMode.SetActive(false);
		MainMenuObj.SetActive(true);
		for (int i = 0; i < homeAnim.Length; i++)
		{
			homeAnim[i].DORestart();
		}
	}
	/// <summary>
	/// CityMode 4 marks the free flow; Start reads it together with pauseLevel to reopen this path
	/// after a level.
	/// </summary>
	public void HometoFreeMenu()
	{
		for (int i = 0; i < homeAnim.Length; i++)
		{
			homeAnim[i].DOPlayBackwards();
		}
		MainMenuObj.SetActive(false);
		ModeMenuObj.SetActive(true);
		PlayerPrefs.SetInt("CityMode", 4);
		for (int i = 0; i < modeAnim.Length; i++)
		{
			modeAnim[i].DORestart();
		}
		HomeMode = MenuMode.ModeSelection;
		SoundController.Static.PlayButtonClickSound();
	}
	public void FreeModetoHomeMenu()
	{
		for (int i = 0; i < modeAnim.Length; i++)
		{
			modeAnim[i].DOPlayBackwards();
		}
		ModeMenuObj.SetActive(false);
		MainMenuObj.SetActive(true);
		HomeMode = MenuMode.MainMenu;
		for (int i = 0; i < homeAnim.Length; i++)
		{
			homeAnim[i].DORestart();
		}
		SoundController.Static.playBackSound();
		moreCoinEarnprompt.SetActive(false);
	}
	/// <summary>
	/// Opens the garage in free mode. HomeMode FreeMode makes the garage's back action return to
	/// the mode panel, not the career panel.
	/// </summary>
	public void FreeModetoCityGarage()
	{
		for (int i = 0; i < modeAnim.Length; i++)
		{
			modeAnim[i].DOPlayBackwards();
		}
		ModeMenuObj.SetActive(false);
		SelectionMenuObj.SetActive(true);
		HomeMode = MenuMode.FreeMode;
		SelGarageObj.showPowerOnStart();
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DORestart();
		}
		SelGarageObj.doorAnimReset();
		SoundController.Static.playBackSound();
	}
	/// <summary>
	/// Loads the garage scene in challenge mode. MODE "Challange" makes Start reopen the career
	/// panel on return. The loading screen is shown before the scene load starts.
	/// </summary>
	public void LeveltoMountainDrive()
	{
		for (int i = 0; i < levelAnim.Length; i++)
		{
			levelAnim[i].DOPlayBackwards();
		}
		LevelPageObj.SetActive(false);



		LoadingMenuObj.SetActive(true);

		PlayerPrefs.SetString("MODE", "Challange");
		PlayerPrefs.SetInt("CityMode", 5);
		LevelnumberTxt.text = string.Empty;
		SoundController.Static.playBackSound();
		HomeMode = MenuMode.LevelSelection;
		LoadingMenuObj.SetActive(true);
		SceneManager.LoadSceneAsync("GarageScene");

	}

	/// <summary>
	/// Arrival path into the garage: HomeMode and CityMode 1 are set here, so later level menus and
	/// a resumed session open the arrival level list.
	/// </summary>
	public void ArrivalModetoGarageMenu()
	{


		for (int i = 0; i < CarrierAnim.Length; i++)
		{
			CarrierAnim[i].DOPlayBackwards();
		}
		CarrierMode.SetActive(false);
		SelectionMenuObj.SetActive(true);
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DORestart();
		}
		HomeMode = MenuMode.Arrivial;
		PlayerPrefs.SetInt("CityMode", 1);
		SelGarageObj.doorAnimReset();
		SelGarageObj.showPowerOnStart();
		SoundController.Static.playBackSound();
	}




	/// <summary>
	/// Both mode lists are turned off, whichever was open, so the next level page shows only the
	/// list its own transition turns on.
	/// </summary>
	public void LeveltoSelMenu()
	{
		for (int i = 0; i < levelAnim.Length; i++)
		{
			levelAnim[i].DOPlayBackwards();
		}
		LevelPageObj.SetActive(false);
		SelectionMenuObj.SetActive(true);
		arrivalobj.SetActive(false);
		checkpointobj.SetActive(false);

		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DORestart();
		}
		SelGarageObj.showPowerOnStart();
		SoundController.Static.playBackSound();
	}


	/// <summary>
	/// Same as the arrival path but with CityMode 2 and HomeMode Checkpoint, so later calls open
	/// the checkpoint level list.
	/// </summary>
	public void CheckPointModetoGarageMenu()
	{


		for (int i = 0; i < CarrierAnim.Length; i++)
		{
			CarrierAnim[i].DOPlayBackwards();
		}
		CarrierMode.SetActive(false);
		SelectionMenuObj.SetActive(true);
		SelGarageObj.showPowerOnStart();
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DORestart();
		}
		HomeMode = MenuMode.Checkpoint;
		PlayerPrefs.SetInt("CityMode", 2);
		SelGarageObj.doorAnimReset();
		SoundController.Static.playBackSound();
	}

	/// <summary>
	/// The garage's back action depends on how it was entered: free mode returns to the mode panel,
	/// and any other mode returns to the career panel.
	/// </summary>
	public void GarageSelectionBack()
	{
		moreCoinEarnprompt.SetActive(false);
		if (HomeMode == MenuMode.FreeMode)
		{
			GarageMenutoFreeModeMenu();
		}
		else
		{
			SeltoHomeMenu();
		}
	}
	public void GarageMenutoFreeModeMenu()
	{
		moreCoinEarnprompt.SetActive(false);
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DOPlayBackwards();
		}
		SelectionMenuObj.SetActive(false);
		ModeMenuObj.SetActive(true);
		PlayerPrefs.SetInt("CityMode", 4);
		for (int i = 0; i < modeAnim.Length; i++)
		{
			modeAnim[i].DORestart();
		}
		HomeMode = MenuMode.ModeSelection;
		SoundController.Static.playBackSound();
	}
	/// <summary>
	/// Goes back to the career panel, not the home menu, and resets HomeMode to MainMenu.
	/// </summary>
	public void SeltoHomeMenu()
	{
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DOPlayBackwards();
		}
		SelectionMenuObj.SetActive(false);
		CarrierMode.SetActive(true);
		HomeMode = MenuMode.MainMenu;
		for (int i = 0; i < CarrierAnim.Length; i++)
		{
			CarrierAnim[i].DORestart();
		}
		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Used by Start to resume a level page. It hides the home menu first because Start may have
	/// left it active. Parking and free mode only show the bare level page.
	/// </summary>
	public void LevelMenu()
	{
		MainMenuObj.SetActive(false);
		if (HomeMode == MenuMode.Arrivial)
		{
			print("right mode is arrival");
			SeltoArrivalLevelMenu();
		}
		else if (HomeMode == MenuMode.Checkpoint)
		{
			SeltoCheckPointLevelMenu();
		}
		else if (HomeMode == MenuMode.Parking || HomeMode == MenuMode.FreeMode)
		{
			LevelPageObj.SetActive(true);
		}
	}
	/// <summary>
	/// The garage's play action: arrival and checkpoint open their level lists, and every other
	/// mode loads the "Play2" scene behind the loading screen.
	/// </summary>
	public void GotoLevelMenu()
	{
		if (HomeMode == MenuMode.Arrivial)
		{
			print("right mode is arrival");
			SeltoArrivalLevelMenu();
		}
		else if (HomeMode == MenuMode.Checkpoint)
		{
			SeltoCheckPointLevelMenu();
		}
		else
		{
			LoadingMenuObj.SetActive(true);
			SceneManager.LoadSceneAsync("Play2");
		}
	}

	public void SeltoCheckPointLevelMenu()
	{
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DOPlayBackwards();
		}
		SelectionMenuObj.SetActive(false);
		LevelPageObj.SetActive(true);
		checkpointobj.SetActive(true);
		for (int i = 0; i < levelAnim.Length; i++)
		{
			levelAnim[i].DORestart();
		}
		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Index 0 is always selectable. Index 1 costs 40000 coins and index 2 costs 80000, bought once
	/// and tracked by BusBuy or TruckBuy. For example, with 50000 coins and index 1 unbought, CarID
	/// becomes 1, BusBuy 1 and coins 10000. With index 2 the store opens instead. Other indexes
	/// only play the sound.
	/// </summary>
	public void VehicleSel(int index)
	{
		SoundController.Static.playBackSound();
		if (index == 0)
		{
			PlayerPrefs.SetInt("CarID", index);
		}
		else if (index == 1 && PlayerPrefs.GetInt("Tcoins") >= 40000 && PlayerPrefs.GetInt("BusBuy") == 0)
		{
			PlayerPrefs.SetInt("CarID", index);
			PlayerPrefs.SetInt("BusBuy", 1);
			PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 40000);

		}
		else if (index == 1 && PlayerPrefs.GetInt("Tcoins") < 40000 && PlayerPrefs.GetInt("BusBuy") == 0)
		{
			CashStoreShow();
		}
		else if (index == 1 && PlayerPrefs.GetInt("BusBuy") == 1)
		{
			PlayerPrefs.SetInt("CarID", index);
		}
		else if (index == 2 && PlayerPrefs.GetInt("Tcoins") >= 80000 && PlayerPrefs.GetInt("TruckBuy") == 0)
		{
			PlayerPrefs.SetInt("CarID", index);
			PlayerPrefs.SetInt("TruckBuy", 1);
			PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 80000);

		}
		else if (index == 2 && PlayerPrefs.GetInt("Tcoins") < 80000 && PlayerPrefs.GetInt("TruckBuy") == 0)
		{
			CashStoreShow();
		}
		else if (index == 2 && PlayerPrefs.GetInt("TruckBuy") == 1)
		{
			PlayerPrefs.SetInt("CarID", index);
		}
	}
	/// <summary>
	/// Writes GMusic 1 (off) and disables the menu music source; Awake restores the same state on
	/// the next scene load.
	/// </summary>
	public void gameSoundToOFF()
	{
		MusicON.SetActive(false);
		MusicOFF.SetActive(true);
		PlayerPrefs.SetInt("GMusic", 1);
		SoundController.Static.PlayButtonClickSound();
		myaudio.enabled = false;

	}

	public void gameSoundToON()
	{
		MusicON.SetActive(true);
		MusicOFF.SetActive(false);
		PlayerPrefs.SetInt("GMusic", 0);
		SoundController.Static.PlayButtonClickSound();
		myaudio.enabled = true;


	}
	/// <summary>
	/// Only the stored flag and buttons change here; VSound 1 means off, and nothing in this class
	/// reads the flag besides Awake.
	/// </summary>
	public void vehicleSoundToOFF()
	{
		vehicleON.SetActive(false);
		vehicleOFF.SetActive(true);
		PlayerPrefs.SetInt("VSound", 1);
		SoundController.Static.PlayButtonClickSound();

	}
	public void vehicleSoundToON()
	{
		vehicleON.SetActive(true);
		vehicleOFF.SetActive(false);
		PlayerPrefs.SetInt("VSound", 0);
		SoundController.Static.PlayButtonClickSound();

	}
	public void VibrationToOFF()
	{
		PlayerPrefs.SetInt("vibration", 1);
		SoundController.Static.PlayButtonClickSound();
	}
	public void VibrationToON()
	{
		PlayerPrefs.SetInt("vibration", 0);
		SoundController.Static.PlayButtonClickSound();
	}
	/// <summary>
	/// Swaps between arrow steering (1) and wheel steering (2); any other stored value is left
	/// unchanged and only the sound plays.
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
		}
		else if (PlayerPrefs.GetInt("controll") == 2)
		{
			PlayerPrefs.SetInt("controll", 1);
			wheelSteerON.SetActive(false);
			wheelSteerOFF.SetActive(true);
			ArrowSteerON.SetActive(true);
			ArrowSteerOFF.SetActive(false);
		}
		SoundController.Static.PlayButtonClickSound();
	}
	public void quietgame()
	{
		SoundController.Static.playBackSound();
		Application.Quit();
	}
	public void InfoMenu()
	{
		if (InfomenuObj.activeSelf)
		{
			InfomenuObj.SetActive(false);
			infoMenuAnim.DOPlayBackwards();
		}
		else
		{
			InfomenuObj.SetActive(true);
			infoMenuAnim.DORestart();
		}
	}
	/// <summary>
	/// Signed-in users see the achievements screen. Others get a sign-in attempt whose callback
	/// refreshes the name and picture just as Start does, and they must press again to see
	/// achievements.
	/// </summary>
	public void showMyAchievement()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			Social.localUser.Authenticate((bool success) =>
		   {
			   HomeusernameTxt.text = Social.localUser.userName;
			   MissionusernameTxt.text = Social.localUser.userName;
			   CashStoreTxt.text = Social.localUser.userName;
			   GaragusernameTxt.text = Social.localUser.userName;
			   PlayerPrefs.SetString("name", Social.localUser.userName);

			   UserName = PlayerPrefs.GetString("name");
			   StartCoroutine(downloadImg());



		   });
		}



	}

	public void showPrivacyMenu()
	{
		Application.OpenURL("http://studio.example/privacy-policy.html");
	}
	public void MoreApp()
	{
		SoundController.Static.playBackSound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio+Games");
	}


	public void GameAds1()
	{
		SoundController.Static.playBackSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID_1");
	}
	public void sponceredGame()
	{
		SoundController.Static.playBackSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID_2");
	}
	public void sponceredGameBikeStunt()
	{
		SoundController.Static.playBackSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID_3");
	}

	/// <summary>
	/// The first visit pays 500 coins once, guarded by the fbook flag; the page opens every time.
	/// </summary>
	public void Facebook()
	{
		SoundController.Static.playBackSound();
		if (PlayerPrefs.GetInt("fbook") == 0)
		{

			PlayerPrefs.SetInt("fbook", 1);
			PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + 500);
		}

		Application.OpenURL("https://www.facebook.com/example.studio");

	}
	/// <summary>
	/// Same one-time 500 coin reward as Facebook, guarded by its own Ytube flag.
	/// </summary>
	public void Youtube()
	{
		SoundController.Static.playBackSound();

		if (PlayerPrefs.GetInt("Ytube") == 0)
		{
			PlayerPrefs.SetInt("Ytube", 1);
			PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + 500);
		}

		Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
	}
	#endregion
}
