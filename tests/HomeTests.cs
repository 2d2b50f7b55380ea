/*
 * Runs the Loading and Home scenes through taps, key presses, waits and frames, checking which
 * menu objects are active, what the labels read, which prefs are saved and which lines are printed
 * for ads, links and quitting. Most tests begin with Home, which resets the game and the static
 * flags Game.Reset leaves alone, runs the given commands, then loads Home and runs two frames.
 * Reload repeats only the load and the frames, so prefs and statics carry across it. Tests reload
 * on purpose to show that a value was saved, or that something happens only on the first Home of a
 * run.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
	// A first launch of a new run, straight into Home.
	static MainMenu Home(params string[] prefs)
	{
		Game.Reset();
		// Game.Reset does not touch these statics, so each is cleared here. Otherwise a flag left
		// by an earlier test would change what this Home load shows.
		Permission_Adder.isFirstTimeLoading = false;
		StartPromp.startup = false;
		GarageuiController.isFromMountainDrive = false;
		// The commands run before Load, so pref and answer settings are in place when the scene
		// first starts.
		Game.Run(prefs);
		return Reload();
	}

	static MainMenu Reload()
	{
		Game.Load("Home");
		Game.Run("frames 2");
		return Game.Get<MainMenu>();
	}

	static string Label(string name) => Game.Find(name).GetComponent<Text>().text;
	static bool On(string name) => Game.Find(name).activeInHierarchy;

	[Fact]
	public void LoadingFindsNoCampaignAndLoadsHomeWhoseLoadingPanelHidesAfterSevenSeconds()
	{
		Game.Reset();
		// The flag is cleared first so the test can check that the Loading scene leaves it false.
		GreedyCampaignLoader.isLoadingStartNow = false;
		Game.Load("Loading");
		var loading = Game.Get<LoadingGreedy>();
		// One frame is enough: with no campaign available the loader prints onUnavailable and Home
		// becomes the active scene.
		Assert.Contains("onUnavailable", Game.Run("frames 1"));
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
		Assert.False(GreedyCampaignLoader.isLoadingStartNow);
		Assert.True(loading.LoadingMenuObj.activeSelf);
		Assert.Equal(0, loading.fillImage.fillAmount);
		Assert.Equal(loading.randomtxtvales[0], loading.loadingrandomTXT.text);
		// Exactly one Music object exists after the scene switch.
		Assert.Single(EngineLoop.AllObjects, g => g.name == "Music");
		// The loading panel is still up at 6.9 seconds and gone by 7.1.
		Game.Run("wait 6.9");
		Assert.True(On("LoadingMenuObj"));
		Game.Run("wait 0.2");
		Assert.False(On("LoadingMenuObj"));
	}

	[Fact]
	public void FirstLaunchSeedsTheSaveOnceAndTheLabelsShowGuestCoinsAndVersion()
	{
		Home();
		// These are the values the first Home load writes. controll 2 goes with the wheel being
		// shown, and GMusic and VSound at 0 go with sound on, as the later tests show.
		foreach (var (key, value) in new[] { ("FirstRun", 3), ("Tcoins", 500), ("ArrivalLevelNum", 1), ("CkPointLevelNum", 1), ("ParkingLevelNum", 1), ("controll", 2), ("GMusic", 0), ("VSound", 0) })
			Assert.Equal(value, PlayerPrefs.GetInt(key));
		Assert.Equal("Welcome Guest", Label("HomeusernameTxt"));
		Assert.Equal("500", Label("CoinValueforArrive"));
		Assert.Equal("1.0", Label("versionTxt"));
		// After the coins and level are changed and Home reloads, the new values stay, so the
		// seeding doesn't run again.
		Game.Run("pref Tcoins 900", "pref ArrivalLevelNum 3");
		Reload();
		Assert.Equal(900, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("ArrivalLevelNum"));
		Assert.Equal("900", Label("CoinValueforFree"));
	}

	[Fact]
	public void SoundSwitchesDriveTheMenuMusicAndTheClickSounds()
	{
		Home();
		var music = Game.Find("Music").GetComponent<AudioSource>();
		// Turning music off disables the Music source and saves GMusic as 1. The reload then shows
		// the off state restored from that pref.
		Game.Run("tap MainMenu.gameSoundToOFF");
		Assert.False(music.enabled);
		Assert.True(On("MusicOFF") && !On("MusicON"));
		Assert.Equal(1, PlayerPrefs.GetInt("GMusic"));
		Reload();
		Assert.False(Game.Find("Music").GetComponent<AudioSource>().enabled);
		// The Music source found before the reload is the one switched back on here, so the same
		// object serves both loads.
		Game.Run("tap MainMenu.gameSoundToON");
		Assert.True(music.enabled && On("MusicON"));
		var clicks = Game.Get<SoundController>().audioSources[0];
		// lastOneShot is cleared so the assert can tell whether the taps below played a click.
		clicks.lastOneShot = null;
		Game.Run("tap MainMenu.vehicleSoundToOFF", "tap MainMenu.VibrationToOFF");
		Assert.Equal(1, PlayerPrefs.GetInt("VSound"));
		Assert.Equal(1, PlayerPrefs.GetInt("vibration"));
		// With VSound at 1 the taps play no click. Once vehicle sound is back on, the vibration
		// tap plays BtnSound.
		Assert.Null(clicks.lastOneShot);
		Game.Run("tap MainMenu.vehicleSoundToON", "tap MainMenu.VibrationToON");
		Assert.Equal(0, PlayerPrefs.GetInt("vibration"));
		Assert.Same(Game.Get<SoundController>().BtnSound, clicks.lastOneShot);
	}

	[Fact]
	public void ControlMenuTogglesWheelAndArrows()
	{
		Home();
		// The seeded controll 2 shows the wheel. Each ControllMenu tap flips between 1 with arrows
		// and 2 with the wheel, and the choice survives a reload.
		Assert.True(On("wheelSteerON") && On("ArrowSteerOFF"));
		Game.Run("tap MainMenu.ControllMenu");
		Assert.Equal(1, PlayerPrefs.GetInt("controll"));
		Assert.True(On("ArrowSteerON") && On("wheelSteerOFF") && !On("wheelSteerON"));
		Reload();
		Assert.True(On("ArrowSteerON") && !On("wheelSteerON"));
		Game.Run("tap MainMenu.ControllMenu");
		Assert.Equal(2, PlayerPrefs.GetInt("controll"));
	}

	[Fact]
	public void MenusNavigateAndEscapeClosesTheTopmostFirst()
	{
		// Consent is given by pref, because an open consent prompt blocks Escape, as the last test
		// shows.
		Home("pref myconcent 1");
		Game.Run("tap MainMenu.HometoCArrierMode", "tap MainMenu.ArrivalModetoGarageMenu");
		Assert.True(On("SelectionMenuObj") && !On("CarrierMode"));
		Game.Run("tap CarSelect.SelectCar");
		Assert.True(On("LevelPageObj") && On("arrivalobj"));
		// Each Escape closes only the topmost screen: first the level page, then the garage, then
		// the career screen.
		Game.Run("key Escape");
		Assert.True(On("SelectionMenuObj") && !On("LevelPageObj"));
		Game.Run("key Escape");
		Assert.True(On("CarrierMode"));
		Game.Run("tap MainMenu.CheckPointModetoGarageMenu", "tap CarSelect.SelectCar");
		Assert.True(On("checkpointobj"));
		Game.Run("key Escape", "key Escape", "key Escape");
		Assert.True(On("MainMenuObj") && !On("CarrierMode"));
		Game.Run("tap MainMenu.HometoFreeMenu", "tap MainMenu.FreeModetoCityGarage");
		Assert.True(On("SelectionMenuObj"));
		Game.Run("key Escape");
		Assert.True(On("ModeMenuObj"));
		Game.Run("key Escape");
		Assert.True(On("MainMenuObj") && !On("ModeMenuObj"));
		// Settings, cash store and info open on top of one another, and Escape closes them one at
		// a time. An Escape with none of them open shows the exit menu.
		Game.Run("tap MainMenu.SettingMenu", "tap MainMenu.CashStoreShow", "tap MainMenu.InfoMenu", "key Escape");
		Assert.True(!On("InfomenuObj") && On("CashStoreObj"));
		Game.Run("key Escape");
		Assert.True(!On("CashStoreObj") && On("SettingMenuObj"));
		Game.Run("key Escape");
		Assert.False(On("SettingMenuObj") || On("ExitMenuObj"));
		Game.Run("key Escape");
		Assert.True(On("ExitMenuObj"));
	}

	[Fact]
	public void ExitPromptShowsABackgroundAndTheAdUnlessRemovedAndQuits()
	{
		var mm = Home();
		// Without RemoveAds, opening the exit menu prints an ad shown for the default placement
		// and sets the background to one of the exitSp sprites.
		Assert.Contains("Unity Ads shown: default", Game.Run("tap MainMenu.ExitMenu"));
		Assert.True(On("ExitMenuObj") && !On("MainMenuObj"));
		Assert.Contains(mm.exitBg.sprite, mm.exitSp);
		Game.Run("tap MainMenu.cancelMenu");
		Assert.True(!On("ExitMenuObj") && On("MainMenuObj"));
		PlayerPrefs.SetInt("RemoveAds", 1);
		// With RemoveAds at 1, the same tap prints no ad line.
		Assert.DoesNotContain("Unity Ads", Game.Run("tap MainMenu.ExitMenu"));
		// quietgame prints Application.Quit and sets the engine loop's quit flag.
		Assert.Contains("Application.Quit", Game.Run("tap MainMenu.quietgame"));
		Assert.True(EngineLoop.QuitRequested);
	}

	[Fact]
	public void SocialPagesOpenAndFacebookAndYoutubePayOnce()
	{
		Home();
		// Each tap opens the page, but only the first pays 500 coins, taking the seeded 500 to
		// 1000. The channel button then adds 500 more, reaching 1500.
		Assert.Contains("OpenURL https://www.facebook.com/example.studio", Game.Run("tap MainMenu.Facebook", "tap MainMenu.Facebook"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Tcoins"));
		Assert.Contains("OpenURL https://www.youtube.com/channel/", Game.Run("tap MainMenu.Youtube", "tap MainMenu.Youtube"));
		Assert.Equal(1500, PlayerPrefs.GetInt("Tcoins"));
		// Each of these five buttons opens exactly one link.
		string o = Game.Run("tap MainMenu.MoreApp", "tap MainMenu.showPrivacyMenu", "tap MainMenu.GameAds1", "tap MainMenu.sponceredGame", "tap MainMenu.sponceredGameBikeStunt");
		Assert.Equal(5, Regex.Matches(o, "OpenURL http").Count);
	}

	[Fact]
	public void VehicleTypesAreBoughtOnceOrSendToTheCashStore()
	{
		Home();
		// With the seeded 500 coins, type 1 can't be bought, so the cash store opens and BusBuy
		// stays 0.
		Game.Run("tap MainMenu.VehicleSel 1");
		Assert.True(On("CashStoreObj"));
		Assert.Equal(0, PlayerPrefs.GetInt("BusBuy"));
		// Starting from 100000, the first tap buys type 1 for 40000 and the second only selects
		// it. That leaves 60000 and CarID 1.
		Game.Run("tap MainMenu.CashStoreHide", "pref Tcoins 100000", "tap MainMenu.VehicleSel 1", "tap MainMenu.VehicleSel 1");
		Assert.Equal(60000, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("CarID"));
		// 60000 is short of type 2's 80000 price, which the next step shows: two taps from 80000
		// leave 0 and set TruckBuy.
		Game.Run("tap MainMenu.VehicleSel 2");
		Assert.True(On("CashStoreObj"));
		Game.Run("pref Tcoins 80000", "tap MainMenu.VehicleSel 2", "tap MainMenu.VehicleSel 2");
		Assert.Equal(0, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("TruckBuy"));
		// Type 0 needs no purchase and sets CarID back to 0.
		Game.Run("tap MainMenu.VehicleSel 0");
		Assert.Equal(0, PlayerPrefs.GetInt("CarID"));
	}

	[Fact]
	public void WithNothingBoughtTheOffersStayAndNoSuccessPromptOpens()
	{
		Home();
		// Confirming the unlock prompt with nothing bought must not create the UnlockAll key.
		Game.Run("tap MainMenu.OkPromptUnlock");
		Assert.False(PlayerPrefs.HasKey("UnlockAll"));
		// The increment step reloads Home, so the body checks the first load and then a reloaded
		// one.
		for (int load = 0; load < 2; load++, Reload())
		{
			Assert.True(On("spacialofferBtn") && On("UnlockAll") && On("UnlockAllArrival") && On("UnlockAllCheckpoint"));
			Assert.False(On("spacialofferSuccess") || On("successPromptUnlockObj"));
		}
	}

	[Fact]
	public void PurchaseFlagsShowSuccessPromptsUntilConfirmedAndRepaintTheLevelsOnce()
	{
		Home();
		// The purchase flags are written straight to prefs after Home has loaded, so a single
		// frame must pick them up without a reload.
		PlayerPrefs.SetInt("Spacial", 1);
		PlayerPrefs.SetInt("UnlockAll", 1);
		PlayerPrefs.SetInt("ArrivalLevelNum", 3);
		PlayerPrefs.SetInt("UnlockAllArrival", 1);
		Game.Run("frames 1");
		Assert.True(On("spacialofferSuccess") && On("successPromptUnlockObj"));
		Assert.False(On("spacialofferBtn") || On("UnlockAll") || On("UnlockAllArrival"));
		// UnlockAllArrival moves from 1 to 2 when the arrival levels are repainted, marking that
		// the repaint has been done.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockAllArrival"));
		// With ArrivalLevelNum at 3, the third arrival level shows child 11 and hides child 2.
		var level3 = Game.Get<LevelSelect>().ArrivalLevels[2].transform;
		Assert.True(level3.GetChild(11).gameObject.activeSelf && !level3.GetChild(2).gameObject.activeSelf);
		// Both OK taps close the success prompts. After the reload they stay closed, and the offer
		// and unlock buttons stay hidden.
		Game.Run("tap MainMenu.OkPromptOffer", "tap MainMenu.OkPromptUnlock", "frames 5");
		Assert.False(On("spacialofferSuccess") || On("successPromptUnlockObj"));
		Reload();
		Assert.False(On("spacialofferSuccess") || On("spacialofferBtn") || On("UnlockAll"));
	}

	[Fact]
	public void SpecialOfferCountsDownKeepsAcrossLoadsAndEnds()
	{
		Home();
		// The seeded duration is a multiple of 12 hours between 12 and 72. The label counts down
		// from just under it, so a 24-hour offer reads 23:mm:ss.
		int hours = PlayerPrefs.GetInt("OFFER_DUR");
		Assert.True(hours % 12 == 0 && hours >= 12 && hours <= 72);
		Assert.Matches("^" + (hours - 1) + @":\d\d:\d\d$", Label("offerTimeLeftText"));
		// OFFER_START is the same after the reload, so the countdown doesn't restart.
		string started = PlayerPrefs.GetString("OFFER_START");
		Reload();
		Assert.Equal(started, PlayerPrefs.GetString("OFFER_START"));
		// F12 ends the offer at once: the button hides and OFFER_AVAIL becomes 0, yet the next
		// load shows the button again.
		Game.Run("key F12");
		Assert.False(On("spacialofferBtn"));
		Assert.Equal(0, PlayerPrefs.GetInt("OFFER_AVAIL"));
		Reload();
		Assert.True(On("spacialofferBtn"));
		// A start time one hour more than the duration in the past has already expired, so the
		// next load hides the button. The date string is written in the invariant culture that
		// Game.Reset set.
		PlayerPrefs.SetString("OFFER_START", DateTime.Now.AddHours(-hours - 1).ToString());
		PlayerPrefs.SetInt("OFFER_DUR", hours);
		Reload();
		Assert.False(On("spacialofferBtn"));
	}

	[Fact]
	public void SplashClosesOnceTheVideoIsReadyAndOnlyOnTheFirstLoad()
	{
		Home();
		var splash = Game.Get<StartPromp>();
		// After Home's two frames the video is ready, so the splash is already closed, startup is
		// set and Splashads is 1.
		Assert.False(splash.splashScreen.activeSelf);
		Assert.True(StartPromp.startup);
		Assert.Equal(1, PlayerPrefs.GetInt("Splashads"));
		// On the second load the splash stays closed and Splashads becomes 0.
		Reload();
		Assert.False(Game.Get<StartPromp>().splashScreen.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Splashads"));
	}

	[Fact]
	public void SplashClosesAfterTenSecondsWhenNoVideoIsReady()
	{
		Game.Reset();
		StartPromp.startup = false;
		Game.Load("Home");
		// Home is loaded without running any frames. The ads example object is switched off and
		// Advertisement.isInitialized is set to false through reflection, so no video can be
		// ready.
		Game.Find("UnityAdsExample").SetActive(false);
		typeof(Advertisement).GetProperty("isInitialized").SetValue(null, false);
		// The splash therefore waits out ten seconds: it is still open at 9.9 and closed by 10.1.
		Game.Run("wait 9.9");
		var splash = Game.Get<StartPromp>().splashScreen;
		Assert.True(splash.activeSelf);
		Game.Run("wait 0.2");
		Assert.False(splash.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Splashads"));
	}

	[Fact]
	public void PermissionsAreAskedInTurnWhenTheDeviceAllows()
	{
		Home();
		Assert.True(On("permissionInterface"));
		// OK grants storage at once, and the other permissions follow at intervals. Call phone is
		// granted by 0.5 seconds and fine location by 1.6, after which the panel closes and
		// PermissionsAsked is saved as 1.
		Game.Run("tap okBTN/Button.onClick");
		Assert.True(UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE));
		Assert.False(UniAndroidPermission.IsPermitted(AndroidPermission.CALL_PHONE));
		Game.Run("wait 0.5");
		Assert.True(UniAndroidPermission.IsPermitted(AndroidPermission.CALL_PHONE));
		Assert.True(On("permissionInterface"));
		Game.Run("wait 1.1");
		Assert.True(UniAndroidPermission.IsPermitted(AndroidPermission.ACCESS_FINE_LOCATION));
		Assert.False(On("permissionInterface"));
		Assert.Equal(1, PlayerPrefs.GetInt("PermissionsAsked"));
		// isFirstTimeLoading is cleared so the reload acts as a new run, and the panel still stays
		// shut.
		Permission_Adder.isFirstTimeLoading = false;
		Reload();
		Assert.False(On("permissionInterface"));
	}

	[Fact]
	public void DeniedPermissionsOpenThePanelOnlyOnTheFirstHomeOfARunAndNeverAskStopsIt()
	{
		Home("answer deny");
		// Denied answers leave location ungranted, and the panel closes by 1.6 seconds.
		Game.Run("tap okBTN/Button.onClick", "wait 1.6");
		Assert.False(On("permissionInterface"));
		Assert.False(UniAndroidPermission.IsPermitted(AndroidPermission.ACCESS_FINE_LOCATION));
		// A reload in the same run, with isFirstTimeLoading still set, keeps the panel shut.
		Reload();
		Assert.False(On("permissionInterface"));
		Permission_Adder.isFirstTimeLoading = false;
		Game.Run("answer never");
		Reload();
		// Once the flag is cleared, the denied permissions open the panel again. Answering
		// never-ask saves neverask as 1, and the next new run shows no panel.
		Assert.True(On("permissionInterface"));
		Game.Run("tap okBTN/Button.onClick", "wait 0.6");
		Assert.Equal(1, PlayerPrefs.GetInt("neverask"));
		Assert.False(On("permissionInterface"));
		Assert.False(UniAndroidPermission.IsPermitted(AndroidPermission.CALL_PHONE));
		Permission_Adder.isFirstTimeLoading = false;
		Reload();
		Assert.False(On("permissionInterface"));
	}

	[Fact]
	public void BackFromTheGarageSceneOpensTheCareerOrModeScreen()
	{
		Home();
		// Going to the mountain-drive garage and back opens the career screen and clears
		// isFromMountainDrive. The offroad garage, entered from free mode, returns to the mode
		// menu instead.
		Game.Run("tap MainMenu.LeveltoMountainDrive", "tap GarageuiController.BacktoHome", "frames 1");
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
		Assert.True(On("CarrierMode") && !On("MainMenuObj"));
		Assert.False(GarageuiController.isFromMountainDrive);
		Game.Run("tap MainMenu.FreeModetoOffroadGarage", "tap GarageuiController.BacktoHome", "frames 1");
		Assert.True(On("ModeMenuObj") && !On("CarrierMode"));
		// FreeModeForCoin also returns to the mode menu and leaves BuyCoinFrom at 0.
		Game.Run("key Escape", "tap MainMenu.FreeModetoOffroadGarage", "tap ExtraCoin.FreeModeForCoin", "frames 1");
		Assert.True(On("ModeMenuObj"));
		Assert.Equal(0, PlayerPrefs.GetInt("BuyCoinFrom"));
	}

	[Fact]
	public void EscapeDoesNothingWhileTheConsentPromptIsOpen()
	{
		Home();
		// Without the consent pref, the consent prompt is open and Escape is ignored. After
		// Accept, the same key opens the exit menu.
		Game.Run("key Escape");
		Assert.True(On("gdprObj") && !On("ExitMenuObj"));
		Game.Run("tap Accept/Button.onClick", "key Escape");
		Assert.True(On("ExitMenuObj"));
	}
}
