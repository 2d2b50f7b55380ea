/*
 * Keeps one persistent AdMob manager that loads a play interstitial and three rewarded videos,
 * passing the player's stored consent as the npa extra on requests. Start reads consent and shows
 * the consent prompt if needed. It then requests the interstitial when ads are not removed, and
 * creates each rewarded video with its handlers before loading it. Close handlers reload their ad
 * so one is ready for the next show; reward handlers either add coins or call MainMenu to move on.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class adMobManager : MonoBehaviour {

	private bool hasShownOnce;

	//Interstitial Android
	[Tooltip ("Assign the Android IDs here")]
	public string interAndroidIDPlay;
	[Tooltip ("Assign the Android IDs here")]
	public string interAndroidIDGameFinish;
	public string interAndroidIDBacktoHome;

	private static adMobManager _instance;
	private InterstitialAd interstitialPlay;
	private InterstitialAd interstitialLevelFinish;
	private InterstitialAd interstitialBacktoHome;
	public static adMobManager myAdmobInstance;

	private string consent;
	/// <summary>
	/// Deny takes the implicit value 2, the same number SetGameConsent stores for any value other
	/// than 0 or 1.
	/// </summary>
	public enum GDPRConsent
	{
		Unset = 0,
		Accept = 1,
		Deny

	}
	private int storedConsent;
	public GameObject concentPromptObj;

	public string rewadedads1 = "YOUR_REWARDED_AD_UNIT_ID_EARN";
	public string rewadedads2 = "YOUR_REWARDED_AD_UNIT_ID_OFFROAD";
	public string rewadedads3 = "YOUR_REWARDED_AD_UNIT_ID_EXPLORE";

	private RewardBasedVideoAd rewardBasedVideo1;
	private RewardBasedVideoAd rewardBasedVideo2;
	private RewardBasedVideoAd rewardBasedVideo3;

	public MainMenu mainmenuObj;

	private bool adsAllowed = true;

	private void Awake ()
	{
		// A second instance destroys its whole GameObject, so the instance whose Awake ran first
		// keeps serving across scenes.
		if (_instance != null && _instance != this) {
			Destroy (this.gameObject);
		} else {
			_instance = this;
		}
	}


	void Start ()
	{
		DontDestroyOnLoad (gameObject);

		myAdmobInstance = this;

		mainmenuObj = FindObjectOfType<MainMenu> ();

		// GetInt returns 0 for a missing key, so storedConsent is 0 both before any choice and
		// after a stored 0.
		storedConsent = PlayerPrefs.GetInt ("myconcent");

		if (!PlayerPrefs.HasKey ("myconcent")) {
			if (concentPromptObj != null) {
				concentPromptObj.SetActive (true);
			}
		} else if (PlayerPrefs.GetInt ("myconcent") == 0) {
			if (concentPromptObj != null) {
				concentPromptObj.SetActive (true);
			}
		}

		// Example: a stored 1 gives npa "0", which means personalised requests, and a stored 2
		// gives npa "1". A missing key or a stored 0 also gives "0".
		if (storedConsent == 0 || storedConsent == 1) {
			consent = "0";
		} else {
			consent = "1";
		}

		SetAdsOnOff ();
		RequestInterstitial ();
		rewardBasedVideo1 = new RewardBasedVideoAd ();
		rewardBasedVideo1.OnAdRewarded += HandleRewardBasedVideoRewardedEarn;
		rewardBasedVideo1.OnAdClosed += HandleRewardBasedVideoClosedEarn;
		RequestRewardBasedVideoEarn ();
		rewardBasedVideo2 = new RewardBasedVideoAd ();
		rewardBasedVideo2.OnAdRewarded += HandleRewardBasedVideoRewardedOffroad;
		rewardBasedVideo2.OnAdClosed += HandleRewardBasedVideoClosedOffroad;
		RequestRewardBasedVideoOffroad ();
		rewardBasedVideo3 = new RewardBasedVideoAd ();
		rewardBasedVideo3.OnAdRewarded += HandleRewardBasedVideoRewardedExplore;
		rewardBasedVideo3.OnAdClosed += HandleRewardBasedVideoClosedExplore;
		RequestRewardBasedVideoExplore ();


	}

	/// <summary>
	/// Maps the choice onto the stored key: 0 or 1 stores 1, and anything else stores 2, so either
	/// way the prompt in Start stays hidden on later launches. The new consent string applies only
	/// to requests made after this call.
	/// </summary>
	public void SetGameConsent (int value)
	{
		if (value == 0 || value == 1) {
			consent = "0";

			PlayerPrefs.SetInt ("myconcent", 1);
		} else {
			consent = "1";

			PlayerPrefs.SetInt ("myconcent", 2);
		}

	}


	private void RequestInterstitial ()
	{
		Debug.Log ("Ads requested");

		//To check if the ads are enabled or disabled
		SetAdsOnOff ();



		if (adsAllowed) {

			RequestPlayInterStital ();

		}
	}

	private void RequestPlayInterStital ()
	{


		// Each call builds a new InterstitialAd and attaches the close handler. Callers after the
		// first request in Start destroy the previous instance before calling this.
		interstitialPlay = new InterstitialAd (interAndroidIDPlay);

		interstitialPlay.OnAdClosed += HandleOnAdClosedPlay;

		AdRequest request = new AdRequest.Builder ().AddExtra ("npa", consent).Build ();

		interstitialPlay.LoadAd (request);


	}

	private void RequestExitInterStital ()
	{
	}

	private void RequestLevelFinishInterStital ()
	{
	}


	private void RequestLevelRetryInterStital()
	{
	}



	private void RequestBacktoHomeInterStital ()
	{
	}



	private AdRequest CreateAdRequest ()
	{
		// Used for the rewarded videos only; it adds test devices, targeting fields and the npa
		// consent extra.
		return new AdRequest.Builder ()
			.AddTestDevice (AdRequest.TestDeviceSimulator)
			.AddTestDevice ("YOUR_TEST_DEVICE_ID")
			.AddKeyword ("game")
			.SetGender (Gender.Male)
			.SetBirthday (new DateTime (1985, 1, 1))
			.TagForChildDirectedTreatment (false)
			.AddExtra ("npa", consent)
			.Build ();
	}



	public void RequestRewardBasedVideoEarn ()
	{

		rewardBasedVideo1.LoadAd (CreateAdRequest (), rewadedads1);
	}

	public void RequestRewardBasedVideoOffroad ()
	{

		rewardBasedVideo2.LoadAd (CreateAdRequest (), rewadedads2);
	}


	public void RequestRewardBasedVideoExplore ()
	{
		
		rewardBasedVideo3.LoadAd (CreateAdRequest (), rewadedads3);
	}




	public void ShowInterAdPlay ()
	{

		SetAdsOnOff ();
		if (adsAllowed) {

			Debug.Log ("Showed adMob interstitial play");

			// If nothing is loaded yet, no ad shows on this call; the unloaded instance is
			// discarded and a fresh load begins for next time.
			if (interstitialPlay.IsLoaded ()) {
				interstitialPlay.Show ();
			} else {
				interstitialPlay.Destroy ();
				RequestPlayInterStital ();

			}
		}

	}
	public void RquestInterAdPlay ()
	{
		if (interstitialPlay != null) {
			interstitialPlay.Destroy ();
		}
		RequestPlayInterStital ();
	}

	public void ShowInterAdExit ()
	{
	}
	public void ShowInterAdLevelCompletion ()
	{
	}
	public void ShowInterAdLevelRetry()
	{
	}
	public void ShowInterAdBacktoHome ()
	{
	}





	public void ShowRewardBasedVideoEarn ()
	{

		// Unlike Offroad and Explore, a missing Earn video just logs and grants nothing.
		if (rewardBasedVideo1.IsLoaded ()) {

				rewardBasedVideo1.Show ();

		} else {
			print ("Reward based video ad is not ready yet");

		}
	}

	public void ShowRewardBasedVideoOffroad ()
	{
		if (mainmenuObj == null) mainmenuObj = FindObjectOfType<MainMenu> ();

		if (rewardBasedVideo2.IsLoaded ()) {
			
				rewardBasedVideo2.Show ();
			
		} else {
			print ("Reward based video ad is not ready yet");
			// The player still reaches the free menu when no video is ready, so watching the video
			// is not required to proceed.
			mainmenuObj.HometoFreeMenu ();
		}
	}

	public void ShowRewardBasedVideoExplore ()
	{
		if (mainmenuObj == null) mainmenuObj = FindObjectOfType<MainMenu> ();

		if (rewardBasedVideo3.IsLoaded ()) {
			
				rewardBasedVideo3.Show ();
			
		} else {
			print ("Reward based video ad is not ready yet");
			mainmenuObj.LeveltoMountainDrive ();
		}
	}



	void OnApplicationQuit ()
	{
		
		if (adsAllowed) {
				interstitialPlay.Destroy ();
			}
	}

	public void HandleOnAdClosedPlay (object sender, EventArgs args)
	{
		// Reloading after close keeps a fresh interstitial ready for the next ShowInterAdPlay.
		interstitialPlay.Destroy ();
		RequestPlayInterStital ();
	}

	public void HandleOnAdClosedLevelFinish (object sender, EventArgs args)
	{
	}
	public void HandleOnAdClosedLevelRetry(object sender, EventArgs args)
	{
	}
	public void HandleOnAdClosedBacktoHome (object sender, EventArgs args)
	{
	}
	public void HandleOnAdClosedExit (object sender, EventArgs args)
	{
	}

	public void HandleRewardBasedVideoClosedEarn (object sender, EventArgs args)
	{
		//Reward based video ad is closed where it has to be loaded again
		print ("HandleRewardBasedVideoClosed event received");
		RequestRewardBasedVideoEarn ();
	}

	public void HandleRewardBasedVideoRewardedEarn (object sender, Reward args)
	{
		//Reward the money after viewing the video
		string type = args.Type;
		double amount = args.Amount;
		print (
			"HandleRewardBasedVideoRewarded event received for "
			+ amount.ToString () + " " + type);
		// Every completed Earn video adds 1000 to Tcoins, whatever reward amount the ad reports;
		// for example, 250 becomes 1250.
		PlayerPrefs.SetInt ("Tcoins", PlayerPrefs.GetInt ("Tcoins") + 1000);
	}


	public void HandleRewardBasedVideoClosedExplore (object sender, EventArgs args)
	{
		//Reward based video ad is closed where it has to be loaded again
		print ("HandleRewardBasedVideoClosed event received");
		RequestRewardBasedVideoExplore ();
	}

	public void HandleRewardBasedVideoRewardedExplore (object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		print (
			"HandleRewardBasedVideoRewarded event received for "
			+ amount.ToString () + " " + type);

		// Relies on mainmenuObj being set, either in Start or by an earlier lookup in
		// ShowRewardBasedVideoExplore.
		mainmenuObj.LeveltoMountainDrive ();
	}


	public void HandleRewardBasedVideoClosedOffroad (object sender, EventArgs args)
	{
		//Reward based video ad is closed where it has to be loaded again
		print ("HandleRewardBasedVideoClosed event received");
		RequestRewardBasedVideoOffroad ();
	}

	public void HandleRewardBasedVideoRewardedOffroad (object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		print (
			"HandleRewardBasedVideoRewarded event received for "
			+ amount.ToString () + " " + type);
		mainmenuObj.HometoFreeMenu ();
	}


	public void SetAdsOnOff ()
	{
		
		// Only a stored 1 turns ads off; a missing key, 0 or any other value allows them. This
		// reads AdRemove, a different key from the RemoveAds key checked by Greedy3dClickSR.
		if (PlayerPrefs.GetInt ("AdRemove") == 1) {


			adsAllowed = false;
		} else {

			adsAllowed = true;

		}
	}
}
