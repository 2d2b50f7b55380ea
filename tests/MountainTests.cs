/*
 * Drives the mountain mission scenes through the Game harness and checks what the player sees and
 * what gets saved. Each test starts from Game.Reset, sets PlayerPrefs, loads a scene and sends
 * scripted taps, keys, waits, moves and triggers to Game.Run, whose returned text holds logged
 * calls such as OpenURL lines and ad lines. Challenge reaches "level all" by way of the mission
 * list, so the prefs it is given are in place before the level reads them. Mm is read fresh after
 * each load, because a reload replaces the manager instance.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MountainTests
{
	/// <summary>
	/// Reads the static instance on every use, so after a retry or next mission it gives the new
	/// manager, while a held reference to the old one compares equal to null.
	/// </summary>
	static MountainLevelManager Mm => MountainLevelManager._levelManagerInstance;
	static string Scene => SceneManager.GetActiveScene().name;
	static GameObject Car => GameObject.FindGameObjectWithTag("Player");
	/// <summary>
	/// Positions count as equal within 1 cm, and a failure message shows both vectors.
	/// </summary>
	static void Near(Vector3 want, Vector3 got) => Assert.True(Vector3.Distance(want, got) < 0.01f, want + " != " + got);

	// From the mission list, as the garage's challenge button leads there: mission n of `level all`.
	static MountainLevelManager Challenge(int mission, params (string key, int value)[] prefs)
	{
		// Reset runs first so prefs from an earlier test cannot leak in; the caller's prefs are
		// written after the mode keys, so they can override those keys.
		Game.Reset();
		PlayerPrefs.SetInt("CityMode", 5);
		PlayerPrefs.SetString("MODE", "Challange");
		foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
		Game.Load("missionScene");
		// "level.NO" declines the offer that opens after a mission is picked (accepting adds 500
		// coins, as the mission list test shows); the two frames let the scene change finish
		// before the name is checked.
		Game.Run("tap level.level" + mission, "tap level.NO", "frames 2");
		Assert.Equal("level all", Scene);
		return Mm;
	}

	/// <summary>
	/// Gives one trigger command per wheel, for example "trigger Endpos1 WheelFront", with " exit"
	/// added when leaving. Callers can slice the array, as in [..2], to send only some wheels.
	/// </summary>
	static string[] Wheels(string end, bool exit = false) =>
		new[] { "WheelFront", "WheelRearLeft", "WheelRearRight" }.Select(w => "trigger " + end + " " + w + (exit ? " exit" : "")).ToArray();

	[Fact]
	public void GarageHubPaysCoinsOnceSwapsPanelsAndTurnsTheShowroom()
	{
		Game.Reset();
		Game.Load("GarageScene");
		// Once the earn panel is open, the hub label reads 500.
		Game.Run("wait 1", "tap earnCoin.EarnCoin");
		var hub = Game.Get<UiControllerScript>();
		Assert.Equal("500", hub.coinlebel.text);
		Assert.True(Game.Find("EarnCoinMenu").activeSelf);
		// Four taps reach three sources, with the download button tapped twice. Every tap opens a
		// link, giving four OpenURL lines, yet the balance ends at 7500, so the repeat pays
		// nothing; the panel then closes and the special offer board shows.
		string said = Game.Run("tap earnCoin.GameDownLOadCoin", "tap earnCoin.youtube", "tap earnCoin.FbookCoin", "tap earnCoin.GameDownLOadCoin");
		Assert.Equal(7500, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal("7500", hub.coinlebel.text);
		Assert.Equal(4, said.Split('\n').Count(l => l.StartsWith("OpenURL https://")));
		Assert.False(Game.Find("EarnCoinMenu").activeSelf);
		Assert.True(hub.specialofferBoard.activeSelf);

		var ui = Game.Get<GarageuiController>();
		Game.Run("tap GarageuiController.InApp");
		Assert.True(ui.ShopPanel.activeSelf && !ui.garagePanel.activeSelf);
		Game.Run("tap GarageuiController.backtogarageFromShop", "tap InfoScript.Info");
		Assert.True(!ui.ShopPanel.activeSelf && ui.garagePanel.activeSelf && Game.Find("InfoBackground").activeSelf);
		// Privacy policy, more games and download each open an http link, three in all, and Back
		// closes the info screen.
		said = Game.Run("tap InfoScript.privacypolicy", "tap UiControllerScript.moregames", "tap ExitControl.Download", "tap InfoScript.Back");
		Assert.Equal(3, said.Split('\n').Count(l => l.StartsWith("OpenURL http")));
		Assert.False(Game.Find("InfoBackground").activeSelf);
		Game.Run("tap ExitControl.exit");
		// The exit box takes one of four sprites, so any of them is accepted.
		Assert.Contains(Game.Find("exitbox").GetComponent<UIButton>().normalSprite, new[] { "1e", "2e", "3e", "4e" });
		Assert.True(Game.Find("exitbox").activeSelf);

		// The showroom orbits Point (the origin) at 50 degrees a second, clockwise seen from above.
		var show = Game.Find("Showroom").transform;
		// Atan2(x, z) gives the showroom's bearing around the origin in degrees.
		double Angle() => Math.Atan2(show.position.x, show.position.z) * 180 / Math.PI;
		double a = Angle();
		Game.Run("wait 1");
		// Adding 540, taking the remainder by 360 and subtracting 180 wraps the change into
		// -180..180. Going from 170 to 120 degrees gives (120 - 170 + 540) % 360 - 180 = -50, and
		// the same holds across the ±180 seam. The radius must stay 8.
		Assert.Equal(-50, (Angle() - a + 540) % 360 - 180, 1);
		Assert.Equal(8f, show.position.magnitude, 3);

		// With MODE set to Challange, Escape in the garage goes Home, opens the career mode panel
		// and leaves the mountain-drive flag clear.
		PlayerPrefs.SetString("MODE", "Challange");
		Game.Run("key Escape", "frames 1");
		Assert.Equal("Home", Scene);
		Assert.True(Game.Get<MainMenu>().CarrierMode.activeSelf);
		Assert.False(GarageuiController.isFromMountainDrive);
	}

	// The mode and exit screens act on Escape only while the garage screen (whose Escape leads Home) is down.
	[Fact]
	public void GarageKeepsASavedBalanceAndEachScreenHandlesEscape()
	{
		Game.Reset();
		// A saved balance of 0 must be shown as 0.
		PlayerPrefs.SetInt("Tcoins", 0);
		Game.Load("GarageScene");
		Game.Run("frames 1", "tap UiControllerScript.BAckSpecial");
		var hub = Game.Get<UiControllerScript>();
		Assert.Equal((0, "0"), (PlayerPrefs.GetInt("Tcoins"), hub.coinlebel.text));
		// BAckSpecial rewinds the special offer's scale tween and hides the blue background.
		Assert.Equal(UITweener.Played.Reset, hub.specialofferBoard.GetComponent<TweenScale>().played);
		Assert.False(hub.bluebg.activeSelf);
		Game.Run("tap UiControllerScript.PLAY");
		// After PLAY the old hub reference compares equal to null, while the scene stays
		// GarageScene.
		Assert.True(hub == null && Scene == "GarageScene");

		var mode = Game.Get<modeScript>();
		// With the garage screen hidden, Escape reaches the mode screen, whose component is then
		// gone while the scene is unchanged.
		Game.Find("Garage").SetActive(false);
		Game.Run("key Escape", "frames 1");
		Assert.True(mode == null);
		Assert.Equal("GarageScene", Scene);
		// With both the garage and mode screens hidden, Escape opens the exit box. No closes it,
		// and yes logs Application.Quit and sets the engine's quit flag.
		Game.Find("Garage").SetActive(false);
		Game.Find("ModeSelection").SetActive(false);
		Game.Run("key Escape");
		Assert.True(Game.Find("exitbox").activeSelf);
		Game.Run("tap ExitControl.No");
		Assert.False(Game.Find("exitbox").activeSelf);
		Assert.Contains("Application.Quit", Game.Run("tap ExitControl.yes"));
		Assert.True(EngineLoop.QuitRequested);
		Game.Run("tap modeScript.ChallangeMode");
		// Challenge mode opens the mission list and saves MODE with the spelling Challange.
		Assert.Equal(("missionScene", "Challange"), (Scene, PlayerPrefs.GetString("MODE")));
	}

	[Fact]
	public void MissionListShowsProgressAndStartsTheChosenMission()
	{
		Game.Reset();
		// Missions up to 2 are passed, missions 1 and 2 hold 3 and 1 stars, TotalStar is 4 and the
		// balance is 100 coins.
		foreach (var (k, v) in new[] { ("MISSION", 2), ("Mission", 2), ("LEVEL1STAR", 3), ("LEVEL2STAR", 1), ("TotalStar", 4), ("Tcoins", 100) })
			PlayerPrefs.SetInt(k, v);
		// The variable stands for a signed-in Play Games user. The finally block clears it and
		// authenticates again without it even if loading throws, so later tests do not inherit the
		// user.
		Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", "Asha");
		string said;
		try
		{
			GooglePlayGames.PlayGamesPlatform.Activate().localUser.Authenticate(null);
			Game.Load("missionScene");
			said = Game.Run("frames 1");
		}
		finally { Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", null); Social.localUser.Authenticate(null); }
		// With a user signed in, loading the list reports the getting-started achievement at 100
		// and no progress achievement.
		Assert.Contains("Achievement ACHIEVEMENT_ID_GETTING_STARTED 100", said);
		Assert.DoesNotContain("ACHIEVEMENT_ID_PROGRESS", said);
		var lv = Game.Get<level>();
		// Mission n's button is child n - 1 of the list, so Part(3, 7) is child 7 of the third
		// button.
		GameObject Part(int mission, int child) => lv.transform.GetChild(mission - 1).GetChild(child).gameObject;
		Assert.True(Part(1, 5).activeSelf && !Part(1, 7).activeSelf);
		Assert.True(Part(3, 7).activeSelf && !Part(3, 5).activeSelf && !Part(3, 0).GetComponent<UISprite>().enabled);
		Assert.False(lv.transform.GetChild(3).GetComponent<UIButton>().enabled);
		Assert.True(Part(4, 0).GetComponent<UISprite>().enabled && !Part(4, 1).activeSelf);
		// LEVEL1STAR 3 lights all three stars of mission 1, while LEVEL2STAR 1 lights the first
		// star of mission 2 and leaves the second dark.
		Assert.Equal(new[] { "star_yellow", "star_yellow", "star_yellow", "star_yellow", "star_dark" },
			new[] { Part(1, 1), Part(1, 2), Part(1, 3), Part(2, 1), Part(2, 2) }.Select(g => g.GetComponent<UISprite>().spriteName));
		Assert.Equal("4", lv.StarCount.text);
		Assert.Equal("100", lv.coinValue.text);
		Assert.True(lv.Unlockall_label.activeSelf);

		// Picking mission 7 stores it in the static level number and in Levelno, and plays the
		// gift box forward.
		Game.Run("tap level.level7");
		Assert.Equal(7, level.levelno);
		Assert.Equal(7, PlayerPrefs.GetInt("Levelno"));
		Assert.Equal(UITweener.Played.Forward, lv.giftBox.GetComponent<TweenPosition>().played);
		// Yes shows the mission as two digits, "07", shows the loading screen and adds 500 coins:
		// 100 becomes 600 by the next frame, when "level all" is loaded.
		lv.Yes();
		Assert.Equal("07", lv.levelnoShow.text);
		Assert.True(lv._loadingScreen.activeSelf);
		Game.Run("frames 1");
		Assert.Equal(600, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal("level all", Scene);
	}

	[Fact]
	public void ChallengeEndsAtTheFinishWithStarsDistanceAndReward()
	{
		// SELECTED_BUS 2 spawns TukTuk2 at mission 1's start, (100, 0, 0), with the camera on it
		// and only mission 1's road and finish active.
		var mm = Challenge(1, ("SELECTED_BUS", 2));
		Assert.Equal("TukTuk2(Clone)", Car.name);
		Near(new Vector3(100, 0, 0), Car.transform.position);
		Near(Car.transform.position, Game.Find("RCCCamera").transform.position);
		Assert.True(mm.Level1.activeSelf && mm.Endpos1.activeSelf && !mm.Level2.activeSelf && !mm.Endpos2.activeSelf);
		Game.Run("wait 1");
		// The countdown reads minutes : seconds : hundredths, so one second in, mission 1 shows 1
		// minute 49 seconds.
		Assert.Matches(@"^01 : 49 : \d\d$", mm.TimeValueShow1.text);

		Game.Run("move TukTuk2(Clone) 100 0 249");
		// Two wheels out of three in the finish zone do not end the mission.
		Game.Run(Wheels("Endpos1")[..2].Append("frames 2").ToArray());
		Assert.False(mm.CompleteBox.activeSelf);
		// The third wheel comes in while the tuk-tuk still rolls (1 m in a step): no finish until it stops.
		Car.transform.position += Vector3.forward;
		Game.Run(Wheels("Endpos1")[2]);
		Assert.False(mm.CompleteBox.activeSelf);
		// Once the tuk-tuk stops, the finish comes within five frames and an ad is shown. The car
		// went from z 0 to z 250, shown as 0.25km, and the total is 500 + 200 + 35 = 735.
		string said = Game.Run("frames 5");
		Assert.True(mm.CompleteBox.activeSelf);
		Assert.Contains("Unity Ads shown: default", said);
		Assert.False(mm.Controls.activeSelf);
		Assert.Equal(new[] { "0.25km", "00 : 01", "500", "200", "35", "735" },
			new[] { mm.distanceShow, mm.timetakenshow, mm.levelRewardShow, mm.PassengerComfertBonusshow, mm.TimeBonus, mm.TotalValueShow }.Select(l => l.text));
		Assert.Equal("star_yellow", Game.Get<completeScript>().Star3.GetComponent<UISprite>().spriteName);
		// Escape does not pause over the complete box. MISSION becomes 1, and three stars are
		// saved both for mission 1 and in TotalStar.
		Game.Run("key Escape");
		Assert.False(Game.Get<PauseScript>().pauseBoxnew.activeSelf);
		Assert.Equal((1, 3, 3), (PlayerPrefs.GetInt("MISSION"), PlayerPrefs.GetInt("LEVEL1STAR"), PlayerPrefs.GetInt("TotalStar")));

		// Next pays the total of 735 into Tcoins and loads mission 2 at (200, 0, 0).
		Game.Run("tap completeScript.next", "frames 2");
		Assert.Equal(735, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal(2, level.levelno);
		Assert.True(Mm.Level2.activeSelf);
		Near(new Vector3(200, 0, 0), Car.transform.position);
	}

	[Fact]
	public void TimeUpOffersOneContinueThenFails()
	{
		// controll 2 must reach the mobile buttons as controller type 2. LEVEL5STAR 2 is the best
		// that the later 1-star finish must not lower.
		var mm = Challenge(5, ("SELECTED_BUS", 1), ("controll", 2), ("LEVEL5STAR", 2));
		// Mission 5 starts at (500, 0, 0); moved off and left for 55 s, the car runs out of time
		// and the continue panel opens.
		Game.Run("move TukTuk1(Clone) 520 0 40", "wait 55");
		Assert.True(mm.failContinue[0].activeSelf);
		Assert.Equal("00 : 00 : 00", mm.TimeValueShow1.text);
		// Continue puts the car back at the start and grants 30 s more.
		Game.Run("tap MountainLevelManager.Continue", "frames 1");
		Assert.False(mm.failContinue[0].activeSelf);
		Near(new Vector3(500, 0, 0), Car.transform.position);
		Assert.StartsWith("00 : 30 : ", mm.TimeValueShow1.text);
		Assert.Equal(2, mm.mobileButtonScript.controllerType);
		// A second run-out gives no continue panel; the fail box reads Time Up, and exactly one of
		// the three car images is active.
		Game.Run("wait 30");
		Assert.False(mm.failContinue[0].activeSelf);
		Assert.True(mm.FailBox2.activeSelf);
		Assert.Equal("Time Up", mm.LevelFailText.text);
		Assert.Equal(1, new[] { mm.Car1, mm.Car2, mm.Car3 }.Count(c => c.activeSelf));
		Game.Run("key Escape");
		Assert.False(Game.Get<PauseScript>().pauseBoxnew.activeSelf);
		// Retry reloads "level all" on mission 5 with the fail box hidden.
		Game.Run("tap FailScript.Retry", "frames 1");
		Assert.Equal("level all", Scene);
		Assert.True(Mm.Level5.activeSelf && !Mm.FailBox2.activeSelf);
		// A finish under 5 s left earns 1 star; the better best is kept, and TotalStar grows only when a best is raised.
		Game.Run("wait 51");
		Game.Run(Wheels("Endpos5"));
		// After 51 s, under 5 s remain, so StarValue is 1, LEVEL5STAR keeps 2 and TotalStar stays
		// at its reset value of 0.
		Assert.Equal(1, Mm.StarValue);
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("LEVEL5STAR"), PlayerPrefs.GetInt("TotalStar")));
	}

	[Fact]
	public void EscapePausesAndResumesOnlyWithNoPanelUp()
	{
		Game.Reset();
		Game.Load("level all"); // opened on its own, as from the command line: a challenge, its music picker working
		var box = Game.Get<PauseScript>().pauseBoxnew;
		// Escape toggles the pause box, with the time scale going to 0 and back to 1.
		Game.Run("key Escape");
		Assert.True(box.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Game.Run("key Escape");
		Assert.False(box.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// While the music picker is open, Escape is ignored; once it is closed, Escape pauses
		// again. The output must contain no exception text.
		Game.Run("tap MountainLevelManager.musicWork", "key Escape");
		Assert.False(box.activeSelf);
		Game.Run("tap MountainLevelManager.musicBAcktoGamePlay", "key Escape");
		Assert.True(box.activeSelf);
		Assert.DoesNotContain("Exception", Game.Output);
	}

	[Fact]
	public void FreeDriveSpawnsAtPointOneAndCountsTimeUp()
	{
		Game.Reset();
		PlayerPrefs.SetInt("CityMode", 5);
		// SELECTED_BUS 3 picks TukTuk3. FreeMode shows the loading screen at once and the freemode
		// scene two frames later, with MODE saved as Free.
		PlayerPrefs.SetInt("SELECTED_BUS", 3);
		Game.Load("GarageScene");
		Game.Run("frames 1");
		Game.Get<modeScript>().FreeMode();
		Assert.True(Game.Find("LoadingScreen").activeSelf);
		Game.Run("frames 2");
		Assert.Equal("freemode", Scene);
		Assert.Equal("Free", PlayerPrefs.GetString("MODE"));
		Assert.Equal("TukTuk3(Clone)", Car.name);
		Near(new Vector3(100, 0, 0), Car.transform.position);
		// In free mode the clock counts up, so 61 s reads "01 : 01". Driving through Endpos1 opens
		// neither the complete panel, the fail panel nor the continue panel.
		Game.Run("wait 61");
		Assert.Equal("01 : 01", Mm.TimeValueShow1.text);
		Game.Run(Wheels("Endpos1"));
		Game.Run("frames 2");
		Assert.False(Mm.CompleteBox.activeSelf || Mm.FailBox2.activeSelf || Mm.failContinue.Any(p => p.activeSelf));
		var first = Mm;
		// Retry reloads freemode with a new manager, and Home then goes to the Home scene.
		Game.Run("tap FailScript.Retry", "frames 1");
		Assert.True(first == null && Scene == "freemode");
		Game.Run("tap FailScript.Home", "frames 1");
		Assert.Equal("Home", Scene);
	}

	[Fact]
	public void WorkerWalksHisPathWhenATukTukComes()
	{
		Challenge(2);
		var worker = Game.Find("Worker").transform;
		// One second after a wheel enters the zone, the worker is at (290, 0, 110). After autocol
		// enters, he reaches x 310 within three seconds and (310, 0, 90) 3.1 s after that.
		Game.Run("trigger WorkerZone WheelFront", "wait 1");
		Near(new Vector3(290, 0, 110), worker.position);
		Game.Run("trigger WorkerZone autocol", "wait 3");
		Assert.Equal(310f, worker.position.x, 1);
		Game.Run("wait 3.1");
		Near(new Vector3(310, 0, 90), worker.position);
	}

	[Fact]
	public void CameraTurnsByThePointerEasingOffAndFacesItsTarget()
	{
		Challenge(1);
		var cam = Game.Find("ViewCamera").transform;
		// A 50-unit pointer move turns the camera 4 degrees in the first frame and 3.2 more in the
		// second (7.2 in all). Each frame adds 0.8 of the previous step, so the turn tends to 4 /
		// (1 - 0.8) = 20 degrees.
		Game.Run("mouse 50 0", "frames 1");
		float first = cam.eulerAngles.y;
		Assert.Equal(4f, first, 2);
		Game.Run("frames 1");
		Assert.Equal(7.2f, cam.eulerAngles.y, 2);
		Game.Run("frames 100");
		Assert.Equal(20f, cam.eulerAngles.y, 1);
		// The camera went round the target as it turned; moved off the line of sight, the target is faced again within the frame.
		Near(new Vector3(0, 5, 0) + Quaternion.Euler(0, 20, 0) * new Vector3(0, 0, -10), cam.position);
		Game.Run("move target 10 5 -10");
		Near((new Vector3(10, 5, -10) - cam.position).normalized, cam.forward);
	}

	[Fact]
	public void CountdownFreezesForMusicAndLateFinishEarnsFewerStars()
	{
		var mm = Challenge(5, ("SELECTED_BUS", 3), ("FirstRun", 3));
		// While the music picker is open, the shown time stays the same for five seconds.
		Game.Run("tap MountainLevelManager.musicWork");
		string shown = mm.TimeValueShow1.text;
		Game.Run("wait 5");
		Assert.Equal(shown, mm.TimeValueShow1.text);
		// After 46 s of play, the finish gives 2 stars and 1100 + 300 + 25 = 1425 coins, paid when
		// Home is tapped.
		Game.Run("tap MountainLevelManager.musicBAcktoGamePlay", "wait 46");
		Game.Run(Wheels("Endpos5"));
		Assert.Equal(2, mm.StarValue);
		Assert.Equal(new[] { "1100", "300", "25", "1425" }, new[] { mm.levelRewardShow, mm.PassengerComfertBonusshow, mm.TimeBonus, mm.TotalValueShow }.Select(l => l.text));
		Game.Run("frames 5");
		Assert.Equal("star_dark", Game.Get<completeScript>().Star3.GetComponent<UISprite>().spriteName);
		Game.Run("tap completeScript.Home");
		Assert.Equal(("Home", 1425), (Scene, PlayerPrefs.GetInt("Tcoins")));
	}

	[Fact]
	public void BoughtDoubleRewardsPayTheDoubledTotalShown()
	{
		// doubleReward 1 doubles the 1425 total of the same finish to 2850, both shown and paid.
		var mm = Challenge(5, ("SELECTED_BUS", 3), ("FirstRun", 3), ("doubleReward", 1));
		Game.Run("wait 46");
		Game.Run(Wheels("Endpos5"));
		Assert.Equal("2850", mm.TotalValueShow.text);
		Game.Run("frames 5", "tap completeScript.Home");
		Assert.Equal(2850, PlayerPrefs.GetInt("Tcoins"));
	}

	[Fact]
	public void LastMissionKeepsProgressCappedAndReplaysItself()
	{
		// MISSION is 19 and mission 20 already holds three stars; the unlock-all collider is off.
		var mm = Challenge(20, ("MISSION", 19), ("LEVEL20STAR", 3), ("TotalStar", 3));
		Assert.False(mm.unlockAll.GetComponent<BoxCollider>().enabled);
		// Finishing the last mission shows no next button, MISSION stays 19, and the stars and
		// TotalStar stay 3.
		Game.Run(Wheels("Endpos20"));
		Assert.True(mm.CompleteBox.activeSelf);
		Assert.False(mm.nextButton.activeSelf);
		Assert.Equal((19, 3, 3), (PlayerPrefs.GetInt("MISSION"), PlayerPrefs.GetInt("LEVEL20STAR"), PlayerPrefs.GetInt("TotalStar")));
		// Next replays mission 20. After a second finish, Level returns to the list with 10000
		// coins and no unlock-all label, and Escape there leads to the garage.
		Game.Run("tap completeScript.next", "frames 2");
		Assert.Equal(20, level.levelno);
		Assert.True(Mm.Level20.activeSelf);
		Game.Run(Wheels("Endpos20"));
		Game.Run("tap completeScript.Level", "frames 1");
		Assert.Equal(("missionScene", 10000), (Scene, PlayerPrefs.GetInt("Tcoins")));
		Assert.False(Game.Get<level>().Unlockall_label.activeSelf);
		Game.Run("key Escape", "frames 1");
		Assert.Equal("GarageScene", Scene);
	}

	[Fact]
	public void DeclinedContinueOrAPassengerKillFails()
	{
		var mm = Challenge(5);
		// Declining the continue after time runs out at 56 s fails the mission at once.
		Game.Run("wait 56", "tap MountainLevelManager.DonotContinue");
		Assert.True(mm.FailBox2.activeSelf);
		mm = Challenge(5);
		// A killed passenger fails the mission on the next frame with no continue offer.
		mm.passengerKilled = true; // as the passengers' own scripts report it
		Game.Run("frames 1");
		Assert.True(mm.FailBox2.activeSelf && !mm.failContinue.Any(p => p.activeSelf));
		Assert.Equal("Passenger Killed", mm.LevelFailText.text);
	}
}
