/*
 * Tests the city driving scene Play2 and its level list on Home. Each test starts a scene with
 * saved values, drives it by text commands (taps on named methods, moves, triggers, waits, keys)
 * and checks the LevelManager's objects and texts and the stored PlayerPrefs. CityMode picks the
 * mode, as the start-point checks show: 1 Arrival, 2 Checkpoint, 3 Parking, 4 free mode. Lm reads
 * LevelManager.StaticInstance afresh on every use, so after a reload it gives the new scene's
 * manager, while a held lm keeps the old one.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CityLevelTests
{
	static LevelManager Lm => LevelManager.StaticInstance;

	// Play2 in a city mode with the given saved values (ints, or floats for the camber and best-time keys).
	static LevelManager Play(int mode, params (string key, object value)[] prefs)
	{
		// The (object) cast types the tuple so it matches the array of key and value pairs;
		// CityMode goes in ahead of the other values.
		Game.Start("Play2", prefs.Prepend(("CityMode", (object)mode)).ToArray());
		return Lm;
	}

	/// <summary>
	/// Invariant formatting keeps dots as decimal points, and the three coordinates are
	/// space-separated as the move command expects.
	/// </summary>
	static string V(Vector3 p) => FormattableString.Invariant($"{p.x} {p.y} {p.z}");

	[Fact]
	public void LevelListShowsProgressAndOpensAnUnlockedLevel()
	{
		Game.Start("Home", ("FirstRun", 3), ("ArrivalLevelNum", 3), ("CkPointLevelNum", 1), ("LevelStarAR0", 3), ("LevelStarAR1", 2), ("Tcoins", 100),
			("CityMode", 1), ("ArrivalMinutes0", 1f), ("ArrivalSeconds0", 7.6f));
		var ls = Game.Get<LevelSelect>();
		GameObject Child(GameObject level, int i) => level.transform.GetChild(i).gameObject;
		Assert.True(Child(ls.ArrivalLevels[0], 10).activeSelf);
		Assert.True(Child(ls.ArrivalLevels[2], 11).activeSelf);
		Assert.False(Child(ls.ArrivalLevels[2], 2).activeSelf);
		Assert.True(Child(ls.ArrivalLevels[3], 2).activeSelf);
		Assert.True(Child(ls.ArrivalLevels[1], 7).activeSelf);
		Assert.False(Child(ls.ArrivalLevels[1], 8).activeSelf);
		// One minute and 7.6 s show as 00:01:07, so the fraction of the seconds is dropped.
		Assert.Equal("00:01:07", ls.ArrivalbestTime[0].text);
		// The stars of the two finished levels, 3 + 2, give 5 of 30.
		Assert.Equal("5/30", Game.Get<MainMenu>().collectStarTxtAR.text);

		// Choosing CheckPoint stores CityMode 2; level 1 opens without the gift prompt, while
		// level 0 shows it.
		Game.Run("tap LevelSelect.ModeSelection CheckPoint", "tap LevelSelect.LoadLevel 1");
		Assert.Equal(2, PlayerPrefs.GetInt("CityMode"));
		Assert.True(ls.CheckPointLevel.activeSelf);
		Assert.False(ls.GiftPromptCheckpointMode.activeSelf);
		Game.Run("tap LevelSelect.LoadLevel 0");
		Assert.True(ls.GiftPromptCheckpointMode.activeSelf);
		Game.Run("tap LevelSelect.Yes", "frames 2");
		// Accepting the gift moves Tcoins from 100 to 600 and loads Play2 in Checkpoint mode.
		Assert.Equal(600, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal("Play2", SceneManager.GetActiveScene().name);
		Assert.Equal(LevelManager.PlayMode.Checkpoint, Lm.playmode);
		Game.Load("Home");
		// Declining still loads Play2 but pays nothing, so Tcoins stays 600.
		Game.Run("tap LevelSelect.LoadLevel 0", "tap LevelSelect.NO", "frames 2");
		Assert.Equal(600, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal("Play2", SceneManager.GetActiveScene().name);
		Game.Load("Home");
		Game.Run("tap LevelSelect.ModeSelection Parking", "frames 2");
		Assert.Equal(LevelManager.PlayMode.Parking, Lm.playmode);
		Assert.DoesNotContain("Exception", Game.Output);
	}

	[Fact]
	public void EachModeStartsWithTheChosenCarAtItsStartPoint()
	{
		// For each of the four modes only car 2 is active, the saved camber and suspension reach
		// its controller, and only that mode's level, help screen and managers are on.
		for (int mode = 1; mode <= 4; mode++)
		{
			var lm = Play(mode, ("CarID", 2), ("ArrivalLevelID", 4), ("CkPointLevelID", 3), ("ParkingLevelID", 6), ("CamberF", 1.5f), ("SuspenRear", 0.2f));
			var car = lm.AllCars[2];
			Assert.DoesNotContain("Exception", Game.Output);
			Assert.Equal(new[] { 2 }, Enumerable.Range(0, 6).Where(i => lm.AllCars[i].activeSelf));
			Assert.Equal(1.5f, car.GetComponent<RCC_CarControllerV3>().frontCamber);
			Assert.Equal(0.2f, car.GetComponent<RCC_CarControllerV3>().rearSuspensionDistance);
			var start = mode == 1 ? lm.PlayerPosArrival[4] : mode == 2 ? lm.PlayerPosCheckPT[3] : mode == 3 ? lm.PlayerPosParking[6] : null;
			if (start != null) Assert.Equal(start.position, car.transform.position);
			var level = mode == 1 ? lm.ArrivalLevels[4] : mode == 2 ? lm.CheckPTLevels[3] : mode == 3 ? lm.ParkingLevels[6] : null;
			// Free mode has no level list, so level is null and the check expects false.
			Assert.Equal(mode < 4, level != null && level.activeSelf);
			Assert.Equal(mode == 1, lm.roadblocks[1].activeSelf);
			Assert.Equal(mode == 2, lm.checkPTManagerObj.activeSelf);
			Assert.Equal(mode == 3, lm.checkPTManagerObjParking.activeSelf);
			Assert.Equal(mode == 1, lm.ArrivalHelp.activeSelf);
			Assert.Equal(mode == 2 || mode == 3, lm.CheckPTHelp.activeSelf);
			Assert.Equal(mode == 4, lm.FreemodeTimer.activeSelf && lm.FreePrompt.activeSelf && lm.GiftSet.activeSelf);
			// In free mode the car starts at one of the free points other than the first.
			if (mode == 4) Assert.Contains(car.transform.position, lm.PlayerPosFree.Skip(1).Select(t => t.position));
		}
		Play(1);
		// Ready hides the arrival help, shows the tutorial gate and stores DoorTutorial 1.
		Game.Run("tap LevelManager.ReadytoStartMenu");
		Assert.False(Lm.ArrivalHelp.activeSelf);
		Assert.True(Lm.isReadytoGo && Lm.tutorialgate.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("DoorTutorial"));
	}

	[Fact]
	public void DrivingIntoTheFinishCompletesTheLevel()
	{
		var lm = Play(1, ("ArrivalLevelID", 1), ("ArrivalLevelNum", 2), ("ArrivalHelp", 1));
		// The two moves give the distance and the 10 s wait gives the 00:10 time read below.
		Game.Run("move PlayerCar0 150 0 1290", "move PlayerCar0 150 0 290", "wait 10", "trigger FinishLine PlayerCar0");
		Assert.True(lm.levcomptObj.activeSelf);
		Assert.True(lm.AllStars.All(s => s.activeSelf) && lm.Jobsdone[2].activeSelf);
		Assert.Equal("00:10", lm.finishTXT[0].text);
		Assert.Equal("00:10", lm.finishTXT[1].text);
		Assert.Equal("1800", lm.finishTXT[4].text); // 3 stars * 500 + ArrivalLevelNum (now 3) * 100
		Assert.Equal(1800, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("ArrivalLevelNum"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStarAR1"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("ArrivalSeconds1"));
		Game.Run("tap LevelManager.DoubleRewardShow");
		Assert.Equal(3600, PlayerPrefs.GetInt("Tcoins")); // the doubled total shown
		Assert.False(lm.dbrewardBtn.activeSelf);
		Game.Run("tap LevelManager.LevComptBacktoHome", "frames 1");
		Assert.Equal(2, PlayerPrefs.GetInt("TravelledDistance"));
		// The time spent covers the 10 s wait plus the frames run, so it lies between 10 and 11 s.
		Assert.InRange(PlayerPrefs.GetFloat("TimeSpend"), 10f, 11f);
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void FailingShowsACarAndFreeModePaysForTheDistance()
	{
		var lm = Play(1);
		// Declining to continue shows the second fail screen with exactly one of the three cars.
		Game.Run("tap LevelManager.DonotContinue");
		Assert.True(lm.levFailedObj2.activeSelf);
		Assert.Single(new[] { lm.Car1, lm.Car2, lm.Car3 }, c => c.activeSelf);
		// ToLevelPage returns to Home with the level page open, from Arrival here and from Parking
		// next.
		Game.Run("tap LevelManager.ToLevelPage", "frames 1");
		Assert.True(Game.Get<MainMenu>().LevelPageObj.activeSelf);
		Play(3);
		Game.Run("tap LevelManager.ToLevelPage", "frames 1");
		Assert.True(Game.Get<MainMenu>().LevelPageObj.activeSelf);

		lm = Play(4, ("Tcoins", 50), ("FirstRun", 3));
		var car = lm.playerCar;
		lm.HeathBar.fillAmount = 0.3f; // the crash
		// Continuing restores full health, counts one resume and lets time run again.
		Game.Run("tap LevelManager.PauseMenu1", "tap LevelManager.ContinueFreeMode");
		Assert.Equal(1f, lm.HeathBar.fillAmount);
		Assert.Equal(1, lm.resumercounter);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(lm.Controller[0].activeSelf && lm.HealthBase.activeSelf);
		// A 2000-unit run forward shows 2km and pays 160; doubling gives 320, and going home adds
		// it to the 50 held, so 370 is stored.
		Game.Run("move " + car.name + " " + V(car.position + new Vector3(0, 0, 2000)), "tap LevelManager.DoNotContinueFreeMode");
		Assert.True(lm.FreeFail2.activeSelf);
		Assert.Equal("2km", lm.DistanceValue.text);
		Assert.Equal("160", lm.CashValue.text);
		Game.Run("tap LevelManager.DoubleRewardFree");
		Assert.Equal("320", lm.CashValue.text);
		Assert.False(lm.doublerdfreemodeBtn.activeSelf);
		Game.Run("tap LevelManager.BacktoHome", "frames 1");
		Assert.Equal(370, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
		lm = Play(4); // a retry pays too
		// A 1000-unit run pays 80, half of the 2000 run's 160, and RetryLev stores it too.
		Game.Run("move " + lm.playerCar.name + " " + V(lm.playerCar.position + new Vector3(0, 0, 1000)), "tap LevelManager.DoNotContinueFreeMode", "tap LevelManager.RetryLev");
		Assert.Equal(80, PlayerPrefs.GetInt("Tcoins"));
	}

	[Fact]
	public void EscapePausesAndTheSettingsApply()
	{
		// ArrivalHelp 1 keeps the help screen from blocking Escape; controll starts at 2 so the
		// menu change to 1 can be seen.
		var lm = Play(1, ("ArrivalHelp", 1), ("controll", 2), ("CarID", 1));
		// Escape pauses: the pause menu shows, the controller and minimap hide and timeScale drops
		// to 0; a second Escape undoes it.
		Game.Run("key Escape");
		Assert.True(lm.pauseMenuObj.activeSelf);
		Assert.False(lm.Controller[0].activeSelf || lm.MinimapObj.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Game.Run("key Escape");
		Assert.False(lm.pauseMenuObj.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Game.Run("tap LevelManager.OptionMenu", "tap LevelManager.gameSoundToOFF");
		Assert.True(lm.SettingMenuObj.activeSelf);
		// Turning vehicle sound off stores VSound 1, and the control menu switches controll from 2
		// to 1, which the buttons read as controller type 0.
		Game.Run("tap LevelManager.vehicleSoundToOFF", "tap LevelManager.ControllMenu");
		Assert.Equal(1, PlayerPrefs.GetInt("VSound"));
		Assert.Equal(1, PlayerPrefs.GetInt("controll"));
		Assert.Equal(0, lm.mobileButtonScript.controllerType);
		Game.Run("tap LevelManager.musicWork", "tap LevelManager.musicBAcktoGamePlay");
		Assert.False(Game.Find("Music").GetComponent<AudioSource>().isPlaying); // switched off, so it stays silent
		Game.Run("tap LevelManager.PauseMenu1", "tap LevelManager.PausetoHome", "frames 1");
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
		Assert.True(Game.Get<MainMenu>().LevelPageObj.activeSelf); // Home reads pauseLevel and opens the level page
		// pauseLevel is set back to 0 once Home has used it.
		Assert.Equal(0, PlayerPrefs.GetInt("pauseLevel"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HudFollowsTheCarAndTheFullMapZooms()
	{
		var lm = Play(2, ("CkPointLevelID", 2));
		var car = lm.playerCar;
		// The heading of 30° is what the minimap must turn by; the three moves 10 units apart set
		// the speed shown.
		car.eulerAngles = new Vector3(0, 30, 0);
		Game.Run("move PlayerCar0 300 0 1010", "move PlayerCar0 300 0 1020", "move PlayerCar0 300 0 1030");
		Assert.Equal("1800", lm.speedtxt.text);
		Game.Run("wait 1");
		Assert.Equal("02:57", Game.Get<TimerShow>()._text.text); // 57.9 s left
		var mini = car.GetComponentInChildren<MinimapSR>();
		// The minimap camera sits over the car at height 100.
		Assert.Equal(new Vector3(300, 100, 1030), mini.transform.position);
		Assert.Equal(30f, mini.minimapUIObj.eulerAngles.z, 3); // the car's heading points up
		var map = Game.Get<mipmapopenScript>();
		Game.Run("tap mipmapopenScript.FullMapActive true");
		Assert.True(map.FullMapPanel.activeSelf && map.FullMapCamera.enabled);
		// The full map opens at a fixed point above the level and pauses the game.
		Assert.Equal(new Vector3(700, 250, 1000), map.FullMapCamera.transform.position);
		Assert.Equal(0f, Time.timeScale);
		Game.Run("tap mipmapopenScript.FullMapSwitchView 2");
		// View 2 centres the map camera above the car at height 250 and uses the 4x size.
		Assert.Equal(new Vector3(300, 250, 1030), map.FullMapCamera.transform.position);
		Assert.Equal(map.CamValue4x, map.FullMapCamera.orthographicSize);
	}

	[Fact]
	public void DoorOpensAndClosesOnTheChosenCar()
	{
		var lm = Play(1, ("CarID", 3));
		var anim = lm.AllCars[3].GetComponent<Animator>();
		Game.Run("tap CarDoorAnimation.DoorOpenAnim");
		// The first tap sets opendoor and clears closedoor; the second reverses both.
		Assert.True(anim.GetBool("opendoor") && !anim.GetBool("closedoor"));
		Game.Run("tap CarDoorAnimation.DoorOpenAnim");
		Assert.True(!anim.GetBool("opendoor") && anim.GetBool("closedoor"));
	}

	[Fact]
	public void GiftIconHidesAndBrokenItemsComeBack()
	{
		var lm = Play(4);
		// Taking gift 2 switches child 7 of the gift icon off and child 6 on.
		Game.Run("trigger Gift2 " + lm.playerCar.name);
		Assert.False(lm.GiftIcon.transform.GetChild(7).gameObject.activeSelf);
		Assert.True(lm.GiftIcon.transform.GetChild(6).gameObject.activeSelf);
		var barrel = Game.Find("Barrel0");
		var at = barrel.transform.position;
		// The barrel is hit and then moved; after 5.1 s it is hidden, and 10 s later it is back
		// where it first stood, not where it was moved.
		Game.Run("collide Barrel0 " + lm.playerCar.name, "move Barrel0 0 0 0", "wait 5.1");
		Assert.False(barrel.activeSelf);
		Game.Run("wait 10");
		Assert.True(barrel.activeSelf);
		Assert.Equal(at, barrel.transform.position);
	}

	[Fact]
	public void HornSoundsWhenBlown()
	{
		Play(1);
		var horn = Game.Find("Horn").GetComponent<AudioSource>();
		Game.Run("tap horn.HornBlow");
		Assert.True(horn.isPlaying);
	}

	// Faults in branches the jobs rest on.

	[Fact]
	public void OneStarFinishShowsItsOwnJobDoneAndKeepsTheBetterBest()
	{
		// The saved best of 1:30 and two stars must both survive a slower 130 s run.
		var lm = Play(2, ("CkPointLevelID", 0), ("LevelStarCK0", 2), ("CheckPTHelp", 1));
		PlayerPrefs.SetFloat("CkPointMinutes0", 1);
		PlayerPrefs.SetFloat("CkPointSeconds0", 30);
		Game.Run("wait 130", "trigger FinishLine PlayerCar0");
		// The slow run earns one star and shows the one-star job-done panel only.
		Assert.True(lm.AllStars[0].activeSelf && !lm.AllStars[1].activeSelf);
		Assert.True(lm.Jobsdone[0].activeSelf);
		Assert.False(lm.Jobsdone[1].activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelStarCK0"));
		Assert.Equal(30f, PlayerPrefs.GetFloat("CkPointSeconds0"));
		// Coins are paid for the one star earned, not the two stars kept.
		Assert.Equal(1 * 500 + 2 * 100, PlayerPrefs.GetInt("Tcoins"));
	}

	[Fact]
	public void FinishCountsOnceForThePlayerAndAFasterRunBecomesTheBest()
	{
		var lm = Play(1, ("ArrivalLevelID", 9), ("ArrivalLevelNum", 10), ("ArrivalHelp", 1), ("ArrivalMinutes9", 2f), ("ArrivalSeconds9", 5f));
		// The Timer object crossing the finish does not complete the level.
		Game.Run("wait 70", "trigger FinishLine Timer");
		Assert.False(lm.levcomptObj.activeSelf);
		// The player crosses twice, but coins are paid once: 2 * 500 + 10 * 100 = 2000. The 70 s
		// run beats the saved 2:05 and becomes the best, 1:10.
		Game.Run("trigger FinishLine PlayerCar0", "trigger FinishLine PlayerCar0");
		Assert.Equal((2, 1f, 10f, 10), (PlayerPrefs.GetInt("LevelStarAR9"), PlayerPrefs.GetFloat("ArrivalMinutes9"), PlayerPrefs.GetFloat("ArrivalSeconds9"), PlayerPrefs.GetInt("ArrivalLevelNum")));
		Assert.Equal(2 * 500 + 10 * 100, PlayerPrefs.GetInt("Tcoins"));
		lm = Play(4);
		// In free mode the finish line neither completes the level nor throws.
		Assert.DoesNotContain("Exception", Game.Run("trigger FinishLine " + lm.playerCar.name));
		Assert.False(lm.levcomptObj.activeSelf);
	}

	[Fact]
	public void HelpScreenBlocksPauseUntilReadyAndTheReminderTurnsItOff()
	{
		var lm = Play(1);
		// Without ArrivalHelp stored, the help screen is up and Escape does not pause.
		Game.Run("key Escape");
		Assert.False(lm.pauseMenuObj.activeSelf);
		// OFFReminder stores ArrivalHelp 1, so the help screen stays hidden on the next load.
		Game.Run("tap LevelManager.OFFReminder");
		Assert.Equal(1, PlayerPrefs.GetInt("ArrivalHelp"));
		Game.Load("Play2");
		Game.Run("frames 2");
		Assert.False(Lm.ArrivalHelp.activeSelf);
	}

	[Fact]
	public void ParkingPaysItsFixedBonusAndNextOrRetryReloads()
	{
		var lm = Play(3, ("ParkingLevelID", 2), ("ArrivalHelp", 1));
		// A parking finish pays a fixed 1500 and three stars.
		Game.Run("trigger FinishLine PlayerCar0");
		Assert.Equal(1500, PlayerPrefs.GetInt("Tcoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStarPK2"));
		// NextLev reloads Play2, so Lm is a new manager, with the stored ParkingLevelID's level
		// active.
		Game.Run("tap LevelManager.NextLev", "frames 2");
		Assert.True(Lm.ParkingLevels[PlayerPrefs.GetInt("ParkingLevelID")].activeSelf);
		Assert.NotSame(lm, Lm);
		PlayerPrefs.SetInt("CityMode", 1);
		PlayerPrefs.SetInt("ArrivalLevelID", 5);
		// RetryLev reads the values stored just before it, so it loads Arrival level 5, with
		// roadblock 2 active; NextLev then moves on to level 6.
		Game.Run("tap LevelManager.RetryLev", "frames 2");
		Assert.True(Lm.ArrivalLevels[5].activeSelf && Lm.roadblocks[2].activeSelf);
		Game.Run("tap LevelManager.NextLev", "frames 2");
		Assert.True(Lm.ArrivalLevels[6].activeSelf && !Lm.ArrivalLevels[5].activeSelf);
	}
}
