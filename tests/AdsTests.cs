/*
 * Tests ad consent, interstitials, rewarded videos, Unity Ads, GreedyGame units and billboards,
 * and Play Games sign-in by driving scenes through the Game host. Each test loads a scene, runs
 * text commands such as taps on named methods, clicks, triggers and waits, and checks the returned
 * output, which objects are active and the stored PlayerPrefs. Home is the common setup: it runs
 * its commands, such as pref lines, before Home loads, so those values are stored when the scene
 * starts. Ads are checked by counting exact output lines, which tells one show apart from two.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AdsTests
{
	static void Home(params string[] commands)
	{
		Game.Reset();
		Game.Run(commands);
		Game.Load("Home");
		Game.Run("frames 2");
	}

	static bool On(string name) => Game.Find(name).activeInHierarchy;
	/// <summary>
	/// Reads the private instance field consent of the scene's adMobManager by reflection; the
	/// tests compare it as the text "0" or "1".
	/// </summary>
	static string Consent() => (string)typeof(adMobManager).GetField("consent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game.Get<adMobManager>());
	/// <summary>
	/// Regex.Escape makes the text match literally, and Matches counts occurrences that do not
	/// overlap.
	/// </summary>
	static int Count(string text, string what) => Regex.Matches(text, Regex.Escape(what)).Count;

	[Fact]
	public void ConsentPromptShowsUntilAChoiceIsStoredAndSetsNpa()
	{
		// With no stored choice the prompt shows and consent is "0"; denying hides it, stores 2
		// and turns consent to "1".
		Home();
		Assert.True(On("gdprObj"));
		Assert.Equal("0", Consent());
		Game.Run("tap Deny/Button.onClick");
		Assert.False(On("gdprObj"));
		Assert.Equal(2, PlayerPrefs.GetInt("myconcent"));
		Assert.Equal("1", Consent());
		// A stored choice keeps the prompt hidden, both on a reload and on a fresh start with 2
		// preset.
		Game.Load("Home");
		Game.Run("frames 2");
		Assert.False(On("gdprObj"));
		Home("pref myconcent 2");
		Assert.False(On("gdprObj"));
		Assert.Equal("1", Consent());
		Game.Run("tap adMobManager.SetGameConsent 1");
		Assert.Equal(1, PlayerPrefs.GetInt("myconcent"));
		Assert.Equal("0", Consent());
	}

	[Fact]
	public void InterstitialShowsWhenLoadedAndTheNextOneLoadsUnlessAdsAreRemoved()
	{
		Home();
		// Two taps give two shown lines, so another interstitial is loaded after the first one is
		// shown.
		string o = Game.Run("tap adMobManager.ShowInterAdPlay", "tap adMobManager.ShowInterAdPlay");
		Assert.Equal(2, Count(o, "AdMob interstitial shown: YOUR_INTERSTITIAL_AD_UNIT_ID_PLAY"));
		Game.Reset();
		// The flag is stored after Reset and before Home loads, so the scene starts with ads
		// removed; quit also runs, and no exception may appear anywhere in the output.
		PlayerPrefs.SetInt("AdRemove", 1);
		Game.Load("Home");
		o = Game.Run("frames 2", "tap adMobManager.ShowInterAdPlay", "quit");
		Assert.DoesNotContain("AdMob interstitial", o);
		Assert.DoesNotContain("Exception", o);
	}

	[Fact]
	public void RewardedVideosPayOrLeadToTheModeMenuAndTheMountainGarage()
	{
		Home("pref myconcent 1");
		string o = Game.Run("tap adMobManager.ShowRewardBasedVideoEarn", "tap adMobManager.ShowRewardBasedVideoEarn");
		Assert.Equal(2, Count(o, "AdMob rewarded video shown: YOUR_REWARDED_AD_UNIT_ID_EARN"));
		// The two earn rewards together leave 2500 in Tcoins.
		Assert.Equal(2500, PlayerPrefs.GetInt("Tcoins"));
		Game.Load("GarageScene");
		Game.Run("frames 1");
		Game.Load("Home");
		Game.Run("frames 2");
		Game.Get<adMobManager>().rewadedads2 = "OFFROAD_UNIT"; // a unit set in the inspector is the one requested
		Assert.Contains("AdMob rewarded video shown: OFFROAD_UNIT", Game.Run("tap adMobManager.RequestRewardBasedVideoOffroad", "tap adMobManager.ShowRewardBasedVideoOffroad"));
		// The offroad reward switches Home from the main menu to the mode menu.
		Assert.True(On("ModeMenuObj") && !On("MainMenuObj"));
		// The explore reward needs the extra frame to reach GarageScene with MODE stored as
		// "Challange".
		Assert.Contains("AdMob rewarded video shown: YOUR_REWARDED_AD_UNIT_ID_EXPLORE", Game.Run("tap adMobManager.ShowRewardBasedVideoExplore", "frames 1"));
		Assert.Equal("GarageScene", SceneManager.GetActiveScene().name);
		Assert.Equal("Challange", PlayerPrefs.GetString("MODE"));
	}

	[Fact]
	public void UnityAdShowsWhenACityOrMountainLevelIsCompletedUnlessAdsAreRemoved()
	{
		// Runs once with RemoveAds 0 and once with 1; the expected count 1 - removed gives one
		// Unity ad in the first pass and none in the second.
		foreach (int removed in new[] { 0, 1 })
		{
			Game.Reset();
			PlayerPrefs.SetInt("RemoveAds", removed);
			PlayerPrefs.SetInt("CityMode", 3);
			// ArrivalHelp 1 keeps the help screen off, as the OFFReminder test in CityLevelTests
			// shows, so the finish trigger can complete the level.
			PlayerPrefs.SetInt("ArrivalHelp", 1);
			Game.Load("Play2");
			string o = Game.Run("frames 2", "trigger FinishLine PlayerCar0");
			Assert.Equal(1 - removed, Count(o, "Unity Ads shown: default"));
			PlayerPrefs.SetString("MODE", "Challange");
			PlayerPrefs.SetInt("SELECTED_BUS", 2);
			Game.Load("missionScene");
			// The TukTuk clone is placed at the mountain end and all three wheels enter Endpos1;
			// the completion box must show before the ad count is checked.
			o = Game.Run("tap level.level1", "tap level.NO", "frames 2", "move TukTuk2(Clone) 100 0 250",
				"trigger Endpos1 WheelFront", "trigger Endpos1 WheelRearLeft", "trigger Endpos1 WheelRearRight", "frames 5");
			Assert.True(MountainLevelManager._levelManagerInstance.CompleteBox.activeSelf);
			Assert.Equal(1 - removed, Count(o, "Unity Ads shown: default"));
		}
	}

	[Fact]
	public void GreedyUnitsStartRefreshAndAnswerEachRequest()
	{
		Game.Reset();
		Game.Load("Home");
		// No refresh happens within 70.9 s of waiting, one happens by 71.1 s, and exactly one more
		// falls in the following 70 s.
		Assert.Contains("onUnavailable", Game.Run("frames 1"));
		Assert.Equal(0, Count(Game.Run("wait 70.9"), "GreedyAds Refreshed"));
		Assert.Equal(1, Count(Game.Run("wait 0.2"), "GreedyAds Refreshed"));
		Assert.Equal(1, Count(Game.Run("wait 70"), "GreedyAds Refreshed"));
		// Each of the three show calls asks for its own unit, and with no campaign the unit is
		// named in the output.
		string o = Game.Run("tap GreedyAdsShow.ShowGarageBanner", "tap GreedyAdsShow.ShowModeimageAds", "tap GreedyAdsShow.ShowGamePlayBanner");
		foreach (var unit in new[] { "float-3728", "float-3719", "float-3727" }) Assert.Contains("GreedyGame: no campaign for " + unit, o);
	}

	[Fact]
	public void BrandedObjectsHideWithoutACampaignAndUnregisterWhenTheSceneEnds()
	{
		Home();
		var banner = Game.Find("careerGreedy");
		Assert.False(banner.GetComponent<Image>().enabled);
		Assert.False(banner.GetComponent<Button>().interactable);
		Game.Load("Home");
		// Game.Output is checked rather than the last run, and reloading Home ends the scene;
		// exactly seven unregister lines are expected.
		Assert.Equal(7, Count(Game.Output, "Calling unregister"));
	}

	[Fact]
	public void ClickingABillboardAsksForItsUnitUnlessAdsAreRemoved()
	{
		Home();
		string[] units = { "float-3749", "float-3749", "float-3751", "float-3752", "float-3753", "float-3754" };
		for (int i = 0; i < 6; i++)
		{
			var p = Scenes.BillboardPoints[i];
			// Invariant formatting keeps a dot as the decimal point whatever the culture, so the
			// mouse command parses; the first two points share unit float-3749.
			Assert.Contains("GreedyGame: no campaign for " + units[i], Game.Run(FormattableString.Invariant($"mouse {p.x} {p.y} click")));
		}
		// A click at the screen centre hits no billboard, so nothing is requested.
		Assert.DoesNotContain("GreedyGame", Game.Run("mouse 960 540 click"));
		Game.Reset();
		PlayerPrefs.SetInt("RemoveAds", 1);
		Game.Load("Home");
		Assert.DoesNotContain("GreedyGame: no campaign", Game.Run("frames 2", "mouse 480 810 click"));
		Assert.False(On("GreedyCamera"));
	}

	[Fact]
	public void AnAgentErrorMovesOnlyTheFirstSceneOn()
	{
		Game.Reset();
		Game.Load("Loading");
		Game.Find("LoadingGreedy").SetActive(false);
		// The first error, raised on the Loading scene, moves the game on to Home.
		new GreedyAdsShow.GreedyAgentListener().onError("timeout");
		Game.Run("frames 1");
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
		var menu = Game.Get<MainMenu>();
		// A second error while Home is already active leaves the same MainMenu in place, so no
		// further load happens.
		new GreedyAdsShow.GreedyAgentListener().onError("timeout");
		Game.Run("frames 1");
		Assert.Same(menu, Game.Get<MainMenu>());
	}

	[Fact]
	public void SignedInPlayerIsNamedAndEarnsAchievementsSignedOutStaysGuest()
	{
		// The environment variable is saved here and restored in finally, so the player name set
		// in this test does not leak into other tests.
		string before = Environment.GetEnvironmentVariable("PLAY_GAMES_PLAYER");
		try
		{
			Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", null);
			// With no player set, Home greets a guest, keeps the default profile sprite and
			// reports no achievement.
			Home("pref FirstRun 3", "pref Tcoins 20000", "pref OWNED_Car 1", "pref ArrivalLevelNum 2");
			Assert.Equal("Welcome Guest", Game.Find("HomeusernameTxt").GetComponent<Text>().text);
			Assert.Same(Game.Get<MainMenu>().profileSP, Game.Find("profileIMG").GetComponent<Image>().sprite);
			Assert.DoesNotContain("Achievement", Game.Output);
			Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", "Asha");
			// The tap shows the signed-in name but reports no achievement in that step; the
			// reports come on the next Home load.
			Assert.DoesNotContain("Achievement", Game.Run("tap MainMenu.showMyAchievement", "frames 1"));
			Assert.Equal("Asha", Game.Find("HomeusernameTxt").GetComponent<Text>().text);
			Game.Load("Home");
			string o = Game.Run("frames 2");
			foreach (var id in new[] { "YOUR_ACHIEVEMENT_ID_COINS", "YOUR_ACHIEVEMENT_ID_FIRST_CAR", "ACHIEVEMENT_ID_1" }) Assert.Contains("Achievement " + id + " 100", o);
			Assert.Equal("Asha", PlayerPrefs.GetString("name"));
			// Cars 1 to 5 at 3 unlock one more achievement on the next Home load.
			for (int i = 1; i < 6; i++) PlayerPrefs.SetInt("Car" + i, 3);
			Game.Load("Home");
			Assert.Contains("Achievement ACHIEVEMENT_ID_PLACEHOLDER 100", Game.Run("frames 2"));
			Assert.Contains("Achievement YOUR_ACHIEVEMENT_ID_COINS 100", Game.Run("tap MainMenu.showMyAchievement"));
			PlayerPrefs.SetInt("MISSION", 1);
			Game.Load("missionScene");
			Assert.Contains("Achievement ACHIEVEMENT_ID_GETTING_STARTED 100", Game.Run("frames 2"));
			Assert.DoesNotContain("Exception", Game.Output);
		}
		finally { Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", null); Social.localUser.Authenticate(null); Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", before); }
	}
}
