// The city scene "Play2": the level manager with its six cars, ten levels and start points per mode, HUD and panels,
// the music picker, and traffic (AI cars on a looped path, with their wheels and sensors).
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GracesGames.SimpleFileBrowser.Scripts;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Everything meant to start hidden is gathered in a list and switched off after Fill.
	/// </summary>
	static void Play2()
	{
		var hidden = new List<GameObject>();
		var lm = Add<LevelManager>("LevelManager");
		var hud = Obj("Canvas");
		// Panels are parented to the Canvas unless another parent is given. off, which defaults to
		// true, puts the panel in the hidden list.
		GameObject Panel(string name, bool off = true, GameObject parent = null)
		{
			var go = Obj(name, parent ?? hud);
			if (off) hidden.Add(go);
			return go;
		}

		// The six cars of the garage; the level keeps the chosen one (CarID). Each has its own minimap camera.
		var map = Panel("Minimap", false);
		var mapImage = Obj("MapImage", map);
		lm.MinimapObj = map;
		lm.AllCars = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Each car is a root object tagged "Player", with a 2x1.5x4.5 box raised 0.5.
			var car = Obj("PlayerCar" + i, null, "Player");
			car.AddComponent<Rigidbody>();
			Box(car, new Vector3(0, 0.5f, 0), new Vector3(2, 1.5f, 4.5f));
			car.AddComponent<Animator>();
			car.AddComponent<AudioSource>(); // the engine sound
			car.AddComponent<RCC_CarControllerV3>();
			// Each car's minimap camera sits at world (50, 100, 50) and is given its car and the
			// map image.
			var mini = Add<MinimapSR>("MinimapCamera", car);
			mini.gameObject.AddComponent<Camera>();
			mini.transform.position = new Vector3(50, 100, 50);
			mini.playerCar = car.transform;
			mini.minimapUIObj = mapImage.transform;
			lm.AllCars[i] = car;
		}
		var cam = Add<RCC_Camera>("RCCCamera");
		cam.gameObject.AddComponent<Camera>();
		lm.rcccamObj = cam;

		// Levels: each root stands at the level's target and holds its FinishLine. Mode m's start points are at z = m*1000.
		lm.PlayerPosArrival = new Transform[10];
		// CityLevels puts modes 0, 1 and 2 at z = 0, 1000 and 2000.
		lm.PlayerPosCheckPT = new Transform[10];
		lm.PlayerPosParking = new Transform[10];
		lm.ArrivalLevels = CityLevels("ArrivalLevel", 0, lm.PlayerPosArrival, hidden);
		lm.CheckPTLevels = CityLevels("CheckPointLevel", 1, lm.PlayerPosCheckPT, hidden);
		lm.ParkingLevels = CityLevels("ParkingLevel", 2, lm.PlayerPosParking, hidden);
		// FreeStart i is at x = 200i, z = -500, facing 30i degrees: FreeStart3 is at (600, 0,
		// -500), facing 90°.
		lm.PlayerPosFree = new Transform[7];
		for (int i = 0; i < 7; i++)
		{
			lm.PlayerPosFree[i] = Obj("FreeStart" + i).transform;
			lm.PlayerPosFree[i].position = new Vector3(i * 200, 0, -500);
			lm.PlayerPosFree[i].eulerAngles = new Vector3(0, i * 30, 0);
		}
		lm.roadblocks = new GameObject[7];
		// Roadblocks are at x = 450…1350 in steps of 150, at z = 150, each with an 8x2x1 box
		// raised 0.75.
		for (int i = 0; i < 7; i++)
		{
			lm.roadblocks[i] = Obj("RoadBlock" + i);
			lm.roadblocks[i].transform.position = new Vector3((i + 3) * 150, 0, 150);
			Box(lm.roadblocks[i], new Vector3(0, 0.75f, 0), new Vector3(8, 2, 1));
		}
		hidden.AddRange(lm.roadblocks);
		// Both checkpoint managers are children of the level manager and start hidden.
		lm.checkPTManagerObj = Panel("CheckPointManager", true, lm.gameObject);
		lm.checkPTManagerObjParking = Panel("CheckPointManagerParking", true, lm.gameObject);

		// Free mode: its gift checkpoints (their icons are children 5.. of the minimap's gift icon base) and the
		// FinishLine that a crash continue resumes through.
		lm.GiftSet = Panel("GiftSet", true, lm.gameObject);
		lm.GiftIcon = Obj("GiftIcons", mapImage);
		// MapIcon0-4 come first, so GiftIcon k is child 5 + k.
		for (int i = 0; i < 10; i++) Obj(i < 5 ? "MapIcon" + i : "GiftIcon" + (i - 5), lm.GiftIcon);
		for (int i = 0; i < 5; i++)
		{
			// Gift i has checkpoint number i and stands at (200i + 50, 0, -300): Gift2 is at (450,
			// 0, -300).
			var gift = Add<GiftIconHinding>("Gift" + i, lm.GiftSet);
			gift.checkpointNo = i;
			gift.gifticonsbaseObj = lm.GiftIcon;
			gift.transform.position = new Vector3(i * 200 + 50, 0, -300);
			Box(gift.gameObject, Vector3.zero, new Vector3(6, 4, 6));
		}
		Add<FinishLine>("FinishLine", lm.GiftSet);

		// HUD
		lm.speedtxt = Add<Text>("Speed", Panel("SpeedPanel", false));
		lm.speedtxt2 = Add<Text>("Speed2", Panel("SpeedPanel2", false));
		lm.besttimeUI = Panel("BestTimeUI", false);
		// The best-time timer is given 3 minutes.
		Add<TimerShow>("Timer", lm.besttimeUI).minutes = 3;
		lm.FreemodeTimer = Panel("FreemodeTimer");
		// Steering and pedals stay visible.
		lm.Controller = new[] { Panel("Steering", false), Panel("Pedals", false) };
		lm.HealthBase = Panel("HealthBase", false);
		lm.HeathBar = Add<Image>("HealthBar", lm.HealthBase);

		// Panels shown on demand
		lm.levcomptObj = Panel("LevelComplete");
		lm.AllStars = Objs("Star", 3, lm.levcomptObj);
		lm.finishTXT = new Text[5];
		for (int i = 0; i < 5; i++) lm.finishTXT[i] = Add<Text>("FinishText" + i, lm.levcomptObj);
		lm.jobdoneTXTObj = new Text[3];
		// The three job-done texts start hidden.
		for (int i = 0; i < 3; i++) hidden.Add((lm.jobdoneTXTObj[i] = Add<Text>("JobDoneText" + i, lm.levcomptObj)).gameObject);
		lm.Jobsdone = Objs("JobDone", 3, lm.levcomptObj);
		hidden.AddRange(lm.Jobsdone);
		lm.dbrewardBtn = Obj("DoubleReward", lm.levcomptObj);
		lm.NextBtnquickmode = Obj("NextLevel", lm.levcomptObj);
		lm.unlockLevelText = Add<Text>("UnlockLevelsText", lm.levcomptObj);
		lm.pauseMenuObj = Panel("PauseMenu");
		// The pause and settings menus each get a one-element animation array holding their own
		// DOTweenAnimation.
		lm.pauseAnim = new[] { lm.pauseMenuObj.AddComponent<DOTweenAnimation>() };
		lm.SettingMenuObj = Panel("SettingMenu");
		lm.SettingAnim = new[] { lm.SettingMenuObj.AddComponent<DOTweenAnimation>() };
		lm.levFailedObjwithContinue = Panel("LevelFailedContinue");
		lm.levFailedObj2 = Panel("LevelFailed");
		lm.FreeFailwithContinue = Panel("FreeFailContinue");
		lm.FreeFailwithContinue.AddComponent<DOTweenAnimation>();
		lm.FreeFail2 = Panel("FreeFail");
		lm.DistanceValue = Add<Text>("DistanceValue", lm.FreeFail2);
		lm.CashValue = Add<Text>("CashValue", lm.FreeFail2);
		lm.doublerdfreemodeBtn = Obj("DoubleRewardFree", lm.FreeFail2);
		lm.Car1 = Panel("FailCar1");
		lm.Car2 = Panel("FailCar2");
		lm.Car3 = Panel("FailCar3");
		lm.loadingObj = Panel("Loading");
		lm.ArrivalHelp = Panel("ArrivalHelp");
		lm.CheckPTHelp = Panel("CheckPointHelp");
		lm.ArrowObjARR = Panel("ArrivalReminderTick", true, lm.ArrivalHelp);
		lm.ArrowObjCK = Panel("CheckPointReminderTick", true, lm.CheckPTHelp);
		lm.tutorialgate = Panel("DoorTutorial");
		lm.taptoMAp = Panel("TapToMap");
		lm.FreePrompt = Panel("FreePrompt");
		lm.successPromptUnlockObj = Panel("UnlockSuccess");
		lm.musictutorial = Panel("MusicTutorial");
		lm.loadingMusicObj = Panel("MusicLoading");
		lm.loadingMusicObj.AddComponent<HideLoading>();
		lm.textcanvas = Panel("PermissionNotice");
		lm.dbrewardDullBtn = Panel("DoubleRewardDull", true, lm.levcomptObj);
		lm.crashResumeBtnDull = Panel("CrashResumeDull");
		lm.MusicOFF = Panel("MusicOFF");
		lm.vehicleOFF = Panel("VehicleSoundOFF");
		lm.ArrowSteerON = Panel("ArrowSteerON");
		lm.wheelSteerOFF = Panel("WheelSteerOFF");

		lm.musicCanvas = Panel("MusicCanvas");
		MusicPicker(lm.musicCanvas, lm.textcanvas, "City Lights", "Night Drive", "Highway Run", "Downtown");
		lm.playpause = Panel("PlayPause");
		lm.playpauseBtn = lm.playpause.AddComponent<Image>();

		var sound = Add<SoundController>("SoundController");
		sound.audioSources = new AudioSource[1];
		Add<CarDoorAnimation>("CarDoorAnimation");
		var fullMap = Add<mipmapopenScript>("FullMap");
		fullMap.FullMapPanel = Panel("FullMapPanel");
		// The full-map camera starts disabled, and its centre object is placed at (700, 0, 1000).
		fullMap.FullMapCamera = Add<Camera>("FullMapCamera", fullMap.gameObject);
		fullMap.FullMapCamera.enabled = false;
		fullMap.cameraposformap = Obj("FullMapCentre", fullMap.gameObject);
		fullMap.cameraposformap.transform.position = new Vector3(700, 0, 1000);
		var horn = Add<horn>("Horn");
		horn.gameObject.AddComponent<AudioSource>().clip = (AudioClip)Make(null, typeof(AudioClip), "Horn");
		// Two barrels at (20, 0, 60) and (30, 0, 60), each with a rigidbody, a unit box and
		// BrakableItems.
		for (int i = 0; i < 2; i++)
		{
			var item = Obj("Barrel" + i);
			item.transform.position = new Vector3(20 + i * 10, 0, 60);
			item.AddComponent<Rigidbody>();
			Box(item, new Vector3(0, 0.5f, 0), Vector3.one);
			item.AddComponent<BrakableItems>();
		}

		// Traffic: a loop of 8 waypoints (each facing the next) and three AI cars, each 40 m short of its first waypoint;
		// the one near (200, 600) starts beyond 400 m of the first start points.
		var road = Obj("Road", null, "road");
		// The road is tagged "road", and its 5000x5000 box has its top face at y = 0.
		Box(road, new Vector3(0, -0.5f, 0), new Vector3(5000, 1, 5000));
		var paths = Add<PathScripts>("Paths");
		// The corners of a 600 x 700 rectangle, in loop order.
		Vector3[] corners = { new Vector3(-100, 0, -100), new Vector3(-100, 0, 600), new Vector3(500, 0, 600), new Vector3(500, 0, -100) };
		var points = new List<Transform>();
		for (int i = 0; i < 8; i++)
		{
			// An even i takes corner i/2, and an odd i takes the midpoint towards the next corner.
			// Each waypoint faces that next corner b. For i = 3: a = (-100, 0, 600), b = (500, 0,
			// 600), so p = (200, 0, 600), facing +x.
			Vector3 a = corners[i / 2], b = corners[(i / 2 + 1) % 4], p = i % 2 == 0 ? a : (a + b) / 2;
			var wp = Obj("Waypoint" + i, paths.gameObject).transform;
			wp.position = p;
			wp.rotation = Quaternion.LookRotation(b - p, Vector3.up);
			points.Add(wp);
		}
		// The AI cars start at waypoints 1, 3 and 7.
		lm.carAIZone1 = new[] { AICar("AICar0", points, 1), AICar("AICar1", points, 3), AICar("AICar2", points, 7) };

		Add<GreedyAdsShow>("GreedyAdsShow");
		Add<UnityAdsExample>("UnityAdsExample");
		Music();
		Fill();
		Off(hidden.ToArray());
	}

	static void Box(GameObject go, Vector3 center, Vector3 size)
	{
		var box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
	}

	/// <summary>
	/// Names run name0 … name(n-1).
	/// </summary>
	static GameObject[] Objs(string name, int n, GameObject parent)
	{
		var list = new GameObject[n];
		for (int i = 0; i < n; i++) list[i] = Obj(name + i, parent);
		return list;
	}

	/// <summary>
	/// Start i is at (150i, 0, 1000·mode), and the level root is 300 further along z, holding a
	/// FinishLine with a 12x4x2 box raised 2. For CheckPointLevel4: start (600, 0, 1000), root
	/// (600, 0, 1300).
	/// </summary>
	static GameObject[] CityLevels(string name, int mode, Transform[] starts, List<GameObject> hidden)
	{
		var levels = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			starts[i] = Obj(name + "Start" + i).transform;
			starts[i].position = new Vector3(i * 150, 0, mode * 1000);
			levels[i] = Obj(name + i);
			levels[i].transform.position = new Vector3(i * 150, 0, mode * 1000 + 300);
			var finish = Add<FinishLine>("FinishLine", levels[i]);
			Box(finish.gameObject, new Vector3(0, 2, 0), new Vector3(12, 4, 2));
		}
		hidden.AddRange(levels);
		return levels;
	}

	// An AI car (layer 12, which its own sensor rays skip): four wheel colliders with their meshes, the trigger sensors
	// named as SensorSR reads them, and the roof sensor tagged "top".
	static GameObject AICar(string name, List<Transform> path, int first)
	{
		var car = Obj(name, null, "AI");
		car.layer = 12;
		// The previous waypoint wraps around: for first = 0 it is path[7].
		Transform at = path[first], from = path[(first + path.Count - 1) % path.Count];
		car.transform.rotation = Quaternion.LookRotation(at.position - from.position, Vector3.up);
		// For first = 1, from is (-100, 0, -100) and at is (-100, 0, 250). The car faces +z and is
		// placed at (-100, 0, 210).
		car.transform.position = at.position - car.transform.forward * 40;
		car.AddComponent<Rigidbody>();
		Box(car, new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, 4.5f));
		Add<MeshRenderer>("Body", car);
		var ai = car.AddComponent<AICarScript>();
		// The path group is the waypoints' parent, and the current index starts at the first
		// waypoint.
		ai.pathGroup = at.parent;
		ai.currentPathObj = first;
		ai.centerOfMass = new Vector3(0, -0.3f, 0);
		// The wheel collider goes at local (x, 0.4, z), with radius 0.4 and suspension 0.2. An
		// AIWheelScript object at the same spot is linked to it.
		WheelCollider Wheel(string n, float x, float z)
		{
			var wc = Add<WheelCollider>("WheelCollider" + n, car);
			wc.transform.localPosition = new Vector3(x, 0.4f, z);
			wc.radius = 0.4f;
			wc.suspensionDistance = 0.2f;
			var mesh = Add<AIWheelScript>("Wheel" + n, car);
			mesh.transform.localPosition = wc.transform.localPosition;
			mesh.myWheelCollider = wc;
			return wc;
		}
		ai.wheelFL = Wheel("FL", -0.8f, 1.3f);
		ai.wheelFR = Wheel("FR", 0.8f, 1.3f);
		ai.wheelRL = Wheel("RL", -0.8f, -1.3f);
		ai.wheelRR = Wheel("RR", 0.8f, -1.3f);
		var sensors = new (string, Vector3)[] { ("BRSensor", new Vector3(0, 0.75f, 3)), ("FSRSensor", new Vector3(0.8f, 0.75f, 3)),
			("FSLSensor", new Vector3(-0.8f, 0.75f, 3)), ("FARSensor", new Vector3(1.6f, 0.75f, 2.6f)), ("FALSensor", new Vector3(-1.6f, 0.75f, 2.6f)),
			("RSSensor", new Vector3(1.6f, 0.75f, 0)), ("LSLSensor", new Vector3(-1.6f, 0.75f, 0)), ("FMLSensor", new Vector3(0, 0.75f, 4)) };
		foreach (var (n, p) in sensors)
		{
			var s = Add<SensorSR>(n, car, "sensor");
			// Each sensor shares the car's layer, 12.
			s.gameObject.layer = 12;
			s.transform.localPosition = p;
			Box(s.gameObject, Vector3.zero, new Vector3(1, 1, 1));
		}
		// The roof sensor is a 1.8x0.2x4 box, 1.6 above the car.
		var top = Add<Respawn>("TopSensor", car, "top");
		top.gameObject.layer = 12;
		top.transform.localPosition = new Vector3(0, 1.6f, 0);
		Box(top.gameObject, Vector3.zero, new Vector3(1.8f, 0.2f, 4));
		return car;
	}
}
