// The mountain tuk-tuk scenes: the garage hub (with NGUI's inventory example), the mission picker, the challenge and free drive.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GracesGames.SimpleFileBrowser.Scripts;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// The hub's screens are all up, as the scene holds them; on Escape the last to act wins: the garage's BacktoHome.
	static void GarageScene()
	{
		var exit = Add<ExitControl>("ExitMenu");
		// The exit box is a UIButton child of the exit menu object and starts hidden.
		exit.exitbox = Add<UIButton>("exitbox", exit.gameObject).gameObject;
		var mode = Add<modeScript>("ModeSelection");
		mode._loadingScreen = Obj("LoadingScreen", mode.gameObject);
		var garage = Obj("Garage");
		var ui = garage.AddComponent<GarageuiController>();
		ui.garagePanel = Obj("garagePanel", garage);
		ui.ShopPanel = Obj("ShopPanel", garage);
		ui.LoadingMenuObj = Obj("LoadingMenu", garage);
		// GarageuiController, UiControllerScript, ExtraCoin, earnCoin and InfoScript all live on
		// the one Garage object.
		var hub = garage.AddComponent<UiControllerScript>();
		hub.specialofferBoard = Add<TweenScale>("specialofferBoard", garage).gameObject;
		garage.AddComponent<ExtraCoin>();
		var earn = garage.AddComponent<earnCoin>();
		earn.EarnCoinBox = Add<TweenPosition>("EarnCoinBox", garage).gameObject;
		earn.EArnObject = Obj("EarnCoinMenu", garage);
		var info = garage.AddComponent<InfoScript>();
		info.box = Add<TweenPosition>("InfoBox", garage).gameObject;
		info.bluebg = Obj("InfoBackground", garage);
		Obj("Point");
		Add<BIkeRotation>("Showroom").transform.position = new Vector3(0, 0, 8);

		// List order makes Sword index 0, Shield 1 and Helmet 2. EquipItems is handed indices 0
		// and 2.
		var db = Add<InvDatabase>("ItemDatabase");
		foreach (var (name, slot, min, max) in new[] { ("Sword", InvBaseItem.Slot.Weapon, 1, 10), ("Shield", InvBaseItem.Slot.Shield, 5, 15), ("Helmet", InvBaseItem.Slot.Head, 10, 20) })
			db.items.Add(new InvBaseItem { name = name, slot = slot, minItemLevel = min, maxItemLevel = max });
		var hero = Obj("Character");
		var equipment = hero.AddComponent<InvEquipment>();
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 2 };
		// The hand takes the weapon slot, and only the Sword is given an attach model.
		Add<InvAttachmentPoint>("Hand", hero).slot = InvBaseItem.Slot.Weapon;
		var models = Obj("ItemModels");
		db.items[0].attach = Obj("SwordModel", models);
		Add<EquipRandomItem>("EquipRandomButton").equipment = equipment;
		var eqSlot = Add<UIEquipmentSlot>("WeaponSlot");
		eqSlot.equipment = equipment;
		eqSlot.slot = InvBaseItem.Slot.Weapon;
		var bag = Obj("Storage");
		var storageSlot = Add<UIStorageSlot>("StorageSlot0", bag);
		storageSlot.storage = bag.AddComponent<UIItemStorage>();
		// The foreach type casts each slot to UIItemSlot, and both slots get a "Label" child.
		foreach (UIItemSlot s in new UIItemSlot[] { eqSlot, storageSlot }) s.label = Add<UILabel>("Label", s.gameObject);
		Fill();
		// Only the shop, loading, earn, info background, mode loading, exit box and item model
		// objects start hidden.
		Off(ui.ShopPanel, ui.LoadingMenuObj, earn.EArnObject, info.bluebg, mode._loadingScreen, exit.exitbox, models);
	}

	// The 20 mission buttons are the first children of `level`: each has a UIButton, a collider and 8 children
	// (0 lock, 1-3 stars, 4 lock text, 5 done mark, 6 number, 7 current mark).
	static void MissionScene()
	{
		// Buttons are added as Mission1…Mission20, so list index i is mission i + 1.
		var lv = Add<level>("level");
		lv._allLevelList = new List<GameObject>();
		string[] parts = { "lock", "star1", "star2", "star3", "lockText", "done", "number", "current" };
		for (int i = 1; i <= 20; i++)
		{
			var b = Add<UIButton>("Mission" + i, lv.gameObject).gameObject;
			b.AddComponent<BoxCollider>();
			// The lock and the three stars get UISprites ("lock" and "star_dark"), and the other
			// parts are plain objects. Adding them in parts order gives the child indices listed
			// above.
			foreach (var p in parts) if (p == "lock" || p.StartsWith("star")) Add<UISprite>(p, b).spriteName = p == "lock" ? "lock" : "star_dark"; else Obj(p, b);
			lv._allLevelList.Add(b);
		}
		lv._loadingScreen = Obj("LoadingScreen");
		lv.levelnoShow = Add<UILabel>("LevelNumber", lv._loadingScreen);
		lv.giftBox = Add<TweenPosition>("GiftBox").gameObject;
		Fill();
		// transparent is not set by any line above, so it must be non-null after Fill, or this
		// throws.
		lv.transparent.enabled = false;
		Off(lv._loadingScreen);
	}

	/// <summary>
	/// Challenge mode.
	/// </summary>
	static void LevelAll() { Mountain(false); }
	/// <summary>
	/// Free drive.
	/// </summary>
	static void Freemode() { Mountain(true); }

	// `level all` (challenge) and `freemode` (free drive): one mountain with its 20 missions.
	static void Mountain(bool free)
	{
		// Opened on its own, the scene starts as the garage and mission menus would have left it.
		if (PlayerPrefs.GetString("MODE") == "") { PlayerPrefs.SetString("MODE", free ? "Free" : "Challange"); PlayerPrefs.SetInt("CityMode", 5); }
		// A level number of 0 is treated as unset, and mission 1 is played.
		if (level.levelno == 0) level.levelno = 1;
		var cam = Add<RCC_Camera>("RCCCamera");
		cam.gameObject.AddComponent<Camera>();
		var prefabs = Obj("TukTukPrefabs");
		var tuktuks = new List<GameObject>();
		// Six tuktuks tagged "Player" sit under a prefab holder. Each has three wheels tagged
		// "wheel" and an "autocol" child with a box collider.
		for (int i = 1; i <= 6; i++)
		{
			var t = Obj("TukTuk" + i, prefabs, "Player");
			t.AddComponent<Rigidbody>();
			t.AddComponent<RCC_CarControllerV3>();
			foreach (var w in new[] { "WheelFront", "WheelRearLeft", "WheelRearRight" }) Obj(w, t, "wheel");
			Obj("autocol", t, "autocol").AddComponent<BoxCollider>();
			tuktuks.Add(t);
		}
		// Point n is the spawn point of mission n; the list's entry 0 is the manager itself.
		var tm = Add<tuktukManage>("TukTukManager");
		// Mission points lie 100 apart along x: Point3 is at (300, 0, 0).
		for (int i = 1; i <= 20; i++) Obj("Point" + i, tm.gameObject).transform.position = new Vector3(i * 100, 0, 0);
		tm.TukTukprefabList = tuktuks;
		// The first tuktuk is the default prefab and also the player.
		tm.Tuktukprefab = tuktuks[0];

		var mm = Add<MountainLevelManager>("MountainLevelManager");
		var levels = Obj("Levels");
		var hidden = new List<GameObject>();
		var f = typeof(MountainLevelManager);
		// Level1…Level20 and Endpos1…Endpos20 are public fields filled by reflection. A name that
		// is not a field makes GetField return null, and SetValue then throws. Each finish lies
		// 500 along z from its spawn point: Endpos3 is at (300, 0, 500) and Point3 at (300, 0, 0).
		for (int i = 1; i <= 20; i++)
		{
			var lev = Obj("Level" + i, levels);
			f.GetField("Level" + i).SetValue(mm, lev);
			var end = Add<FinishPoint>("Endpos" + i, levels);
			end.gameObject.AddComponent<BoxCollider>();
			end.transform.position = new Vector3(i * 100, 0, 500);
			f.GetField("Endpos" + i).SetValue(mm, end.gameObject);
			hidden.AddRange(new[] { lev, end.gameObject });
		}
		mm.Player = tuktuks[0];
		mm.playerscript = tuktuks[0].GetComponent<RCC_CarControllerV3>();
		mm.rcccamObj = cam;
		// Four null entries.
		mm.failContinue = new GameObject[4];
		var complete = Add<completeScript>("CompleteBox");
		// Star1-Star3 are public completeScript fields set by reflection; the six score labels
		// below are set the same way.
		foreach (var s in new[] { "Star1", "Star2", "Star3" })
			typeof(completeScript).GetField(s).SetValue(complete, Add<UISprite>(s, complete.gameObject).gameObject);
		mm.CompleteBox = complete.gameObject;
		foreach (var n in new[] { "distanceShow", "timetakenshow", "levelRewardShow", "PassengerComfertBonusshow", "TimeBonus", "TotalValueShow" })
			f.GetField(n).SetValue(mm, Add<UILabel>(n, complete.gameObject));
		mm.nextButton = Obj("nextButton", complete.gameObject);
		var fail = Add<FailScript>("FailBox");
		mm.FailBox2 = fail.gameObject;
		// The fail texts are UnityEngine.UI Text, while the complete box's labels are UILabels.
		foreach (var n in new[] { "LevelFailText", "ReasonFail", "SuggestionFail" }) f.GetField(n).SetValue(mm, Add<Text>(n, fail.gameObject));
		mm.Car1 = Obj("Car1", fail.gameObject);
		mm.Car2 = Obj("Car2", fail.gameObject);
		mm.Car3 = Obj("Car3", fail.gameObject);
		mm.ClaimButton = Add<UIButton>("ClaimButton", complete.gameObject).gameObject;
		mm.ClaimButton.AddComponent<BoxCollider>();
		// unlockAll is an object with only a BoxCollider.
		mm.unlockAll = Add<BoxCollider>("unlockAll", mm.gameObject).gameObject;
		mm.tuktukBuyCost = Add<UIButton>("tuktukBuyCost", mm.gameObject).gameObject;
		mm.tuktukBuyCost.AddComponent<BoxCollider>();
		mm._loadingScreen = Obj("LoadingScreen");
		mm.levelnoShow = Add<Text>("LevelNumber", mm._loadingScreen);
		mm.loadingMusicObj = Add<HideLoading>("MusicLoading").gameObject;

		var pause = Add<PauseScript>("Pause");
		pause.pauseBoxnew = Obj("pauseBoxnew", pause.gameObject);
		var horn = Add<horn>("Horn");
		// The horn's AudioSource holds the "horn" clip and is kept on the manager as hornclipObj.
		mm.hornclipObj = horn.gameObject.AddComponent<AudioSource>();
		mm.hornclipObj.clip = (AudioClip)Make(null, typeof(AudioClip), "horn");
		mm.horn = horn.gameObject;

		// The worker zone is a box at (300, 0, 100). The worker starts at (290, 0, 110), which is
		// the first node of its three-node path.
		var zone = Add<walkworker>("WorkerZone");
		zone.gameObject.AddComponent<BoxCollider>();
		zone.transform.position = new Vector3(300, 0, 100);
		zone.worker = Obj("Worker");
		zone.worker.transform.position = new Vector3(290, 0, 110);
		var path = Add<iTweenPath>("WorkerPath");
		path.pathName = "workerpath";
		path.nodes.AddRange(new[] { new Vector3(290, 0, 110), new Vector3(310, 0, 110), new Vector3(310, 0, 90) });

		var view = Add<CameraController>("ViewCamera");
		view.gameObject.AddComponent<Camera>();
		view.transform.position = new Vector3(0, 5, -10);
		view.target = Obj("target").transform;
		view.target.position = new Vector3(0, 5, 0);
		// _lerpRate is private, so it is set by reflection to 0.2.
		typeof(CameraController).GetField("_lerpRate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, 0.2f);
		Add<InputManager>("InputManager");

		mm.musicCanvas = Obj("MusicCanvas");
		mm.textcanvas = Obj("PermissionNotice");
		MusicPicker(mm.musicCanvas, mm.textcanvas, "Mountain Road", "Hill Climb", "Valley Ride", "Summit");
		mm.playpause = Obj("PlayPause");
		mm.playpauseBtn = mm.playpause.AddComponent<Image>();
		mm.musictutorial = Obj("MusicTutorial");

		Add<GreedyAdsShow>("GreedyAdsShow");
		Add<UnityAdsExample>("UnityAdsExample");
		// In free drive the free-mode manager shares the level manager's loading, notice, music
		// and play/pause objects.
		if (free)
		{
			var fm = Add<FreeModeManeger>("FreeModeManeger");
			fm.loadingMusicObj = mm.loadingMusicObj;
			fm.textcanvas = mm.textcanvas;
			fm.musicCanvas = mm.musicCanvas;
			fm.playpause = mm.playpause;
		}
		Music();
		Fill();
		// Among the hidden objects are the prefab holder, the result boxes, the loading and music
		// panels, and all 20 levels with their finishes.
		Off(prefabs, complete.gameObject, fail.gameObject, mm.Car1, mm.Car2, mm.Car3, mm._loadingScreen, mm.loadingMusicObj,
			pause.pauseBoxnew, mm.musicCanvas, mm.textcanvas, mm.musictutorial);
		Off(mm.failContinue);
		Off(hidden.ToArray());
	}
}
