// Scenes 0 and 1: the loading screen and the Home menu (menus, garage, level list, ads, offers, permissions).
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// Screen points (1920x1080) where the Home billboards stand before the ad camera.
	public static readonly string[] Billboards = { "citygarage", "offroadgarage", "ad", "ad1", "ad2", "ad3" };
	/// <summary>
	/// Index-matched with Billboards: each point is cast through the ad camera, and the board is
	/// placed 10 units along that ray.
	/// </summary>
	public static readonly Vector3[] BillboardPoints = { new Vector3(480, 810, 0), new Vector3(1440, 810, 0), new Vector3(240, 270, 0), new Vector3(720, 270, 0), new Vector3(1200, 270, 0), new Vector3(1680, 270, 0) };

	/// <summary>
	/// Scene 0 is built from the loaders, a loading screen with four tips, an ads component and the
	/// menu music. Its loading menu is switched off only after Fill has run.
	/// </summary>
	static void Loading()
	{
		Add<GreedyCampaignLoader>("GreedyCampaignLoader");
		var lg = Add<LoadingGreedy>("LoadingGreedy");
		lg.randomtxtvales = new[] { "Tip: buy a new car in the garage with your coins.", "Tip: upgrade acceleration, brakes and torque.",
			"Tip: finish levels to unlock the next ones.", "Tip: switch between wheel and arrow steering in the settings." };
		Add<GreedyAdsShow>("GreedyAdsShow");
		Music();
		Fill();
		Off(lg.LoadingMenuObj);
	}

	// The menu music; PlayBackGroundMusic keeps it across scenes, so a scene makes one only when none has survived.
	static void Music()
	{
		// The lookup uses the same name the source is given below, so a second call in one scene
		// adds nothing.
		if (GameObject.Find("Music") != null) return;
		var source = Add<AudioSource>("Music");
		source.clip = (AudioClip)Make(null, typeof(AudioClip), "MenuMusic");
		source.gameObject.AddComponent<PlayBackGroundMusic>()._audioSource = source;
	}

	/// <summary>
	/// MainMenu, LevelSelect, CarSelect, the paint changer, consent, offers, permission and the ad
	/// billboards are wired to shared objects. Everything except the base menu is then switched off
	/// after Fill.
	/// </summary>
	static void Home()
	{
		Add<SoundController>("SoundController").audioSources = new AudioSource[1];
		Music();
		var mm = Add<MainMenu>("MainMenu");
		var ui = mm.gameObject;
		// Arrays here are created at their size with null entries; only some of them are filled
		// below.
		mm.settingdAnim = new DOTweenAnimation[1];
		mm.exitSp = new Sprite[5];
		mm.LevelPageObj = Obj("LevelPageObj", ui);
		mm.arrivalobj = Obj("arrivalobj", mm.LevelPageObj);
		mm.checkpointobj = Obj("checkpointobj", mm.LevelPageObj);
		mm.gdprObj = Obj("gdprObj", ui);
		mm.spacialofferBtn = Obj("spacialofferBtn", ui);
		mm.LoadingMenuObj = Add<HideLoading>("LoadingMenuObj", ui).gameObject;

		// LevelSelect is handed the same arrival, checkpoint and loading objects as MainMenu, so
		// both scripts act on one set of objects.
		var ls = Add<LevelSelect>("LevelSelect");
		ls.ArrivalLevel = mm.arrivalobj;
		ls.CheckPointLevel = mm.checkpointobj;
		ls.LoadingMenuObj = mm.LoadingMenuObj;
		ls.ArrivalLevels = Levels("ArrivalLevel", mm.arrivalobj);
		ls.CkPointLevels = Levels("CkPointLevel", mm.checkpointobj);
		ls.ArrivalbestTime = new Text[10];
		ls.CkPointTime = new Text[10];
		ls.LevelAnim = new DOTweenAnimation[4];

		var cs = Add<CarSelect>("CarSelect");
		var garage = cs.gameObject;
		// Each car is its Animator's object, so cars[i] and carsAnimation[i] refer to the same
		// object.
		cs.cars = new GameObject[6];
		cs.carsAnimation = new Animator[6];
		for (int i = 0; i < 6; i++)
		{
			cs.carsAnimation[i] = Add<Animator>("Car" + i, garage);
			cs.cars[i] = cs.carsAnimation[i].gameObject;
		}
		cs.Names = new[] { "Sedan", "Hatchback", "Pickup", "Coupe", "SUV", "Sports" };
		cs.Values = new[] { 0, 15000, 30000, 50000, 100000, 150000 }; // the prices ShowCarValues displays
		cs.powerAnim = new DOTweenAnimation[6];
		cs.upgradeprompt = new GameObject[6];
		for (int i = 0; i < 6; i++) cs.upgradeprompt[i] = Obj("upgradeprompt" + i, garage);
		cs.currentcolor = new Color[6];
		// Upgrade bars start at each car's first tier; each price label sits on its upgrade button's Image.
		float[,] firstTier = { { 0.5f, 0.2f, 0.4f }, { 0.5f, 0.3f, 0.42f }, { 0.5f, 0.3f, 0.42f }, { 0.5f, 0.3f, 0.42f }, { 0.64f, 0.4f, 0.5f }, { 0.6f, 0.45f, 0.5f } };
		foreach (var f in typeof(CarSelect).GetFields())
		{
			string n = f.Name;
			// A field starting with "Bus" takes its car from the fourth character, so "Bus3…"
			// gives '3' - '1' = 2; any other name maps to car 0. For example, "Bus2…Brake_Bar"
			// reads car 1, stat 1, and its bar starts at 0.3.
			int car = n.StartsWith("Bus") ? n[3] - '1' : 0, stat = n.Contains("Accelation") ? 0 : n.Contains("Brake") ? 1 : 2;
			// An Image field ending "_Bar" becomes a bar under that car's upgrade prompt. A Text
			// field ending "Value" (except CarValue) becomes a Text inside an Image named after
			// the field plus "Button", also under that prompt.
			if (f.FieldType == typeof(Image) && n.EndsWith("_Bar"))
			{
				var bar = Add<Image>(n, cs.upgradeprompt[car]);
				bar.fillAmount = firstTier[car, stat];
				f.SetValue(cs, bar);
			}
			else if (f.FieldType == typeof(Text) && n.EndsWith("Value") && n != "CarValue")
				f.SetValue(cs, Add<Text>(n, Add<Image>(n + "Button", cs.upgradeprompt[car]).gameObject));
		}
		cs.custmisepanel = Obj("custmisepanel", garage);
		cs.custmisepanel.AddComponent<VehicleCustomization>();
		cs.camberbar = Obj("camberbar", cs.custmisepanel);
		cs.suspensionbar = Obj("suspensionbar", cs.custmisepanel);
		// The sliders carry these names so that a tap can hand one to a handler by object name.
		foreach (var s in new[] { "CamberFront", "CamberRear" }) Add<Slider>(s, cs.camberbar);
		foreach (var s in new[] { "SuspensionFront", "SuspensionRear" }) Add<Slider>(s, cs.suspensionbar);
		// Each car's body wears its paint material; the colour panel has one button a colour.
		var paint = Add<ChangeMaterials>("ChangeMaterials");
		paint.colors = new[] { Color.white, Color.red, Color.green, Color.blue };
		paint.materials = new Material[6];
		for (int i = 0; i < 6; i++)
			cs.cars[i].AddComponent<MeshRenderer>().material = paint.materials[i] = (Material)Make(null, typeof(Material), "Paint" + i);
		cs.colorpanel = Obj("colorpanel", garage);
		// foreach gives each pass its own i, so each listener keeps its own colour: Colour2 calls
		// ChangeColor(2).
		foreach (int i in Enumerable.Range(0, paint.colors.Length))
			Add<Button>("Colour" + i, cs.colorpanel).onClick.AddListener(() => paint.ChangeColor(i));

		var ad = Add<adMobManager>("adMobManager");
		ad.concentPromptObj = mm.gdprObj;
		ad.interAndroidIDPlay = "YOUR_INTERSTITIAL_AD_UNIT_ID_PLAY";
		// The consent prompt's buttons store the choice and close the prompt.
		foreach (var (choice, value) in new[] { ("Accept", 1), ("Deny", 2) })
			Add<Button>(choice, mm.gdprObj).onClick.AddListener(() => { ad.SetGameConsent(value); ad.concentPromptObj.SetActive(false); });
		Add<UnityAdsExample>("UnityAdsExample");
		var offer = Add<SpecialOffer>("SpecialOffer");
		offer.offersheet = mm.spacialofferBtn;
		offer.offerTimeLeftText = Add<Text>("offerTimeLeftText", mm.spacialofferBtn);
		var splash = Add<StartPromp>("StartPromp");
		var pa = Add<Permission_Adder>("Permission_Adder");
		pa.permissionInterface = Obj("permissionInterface", pa.gameObject);
		pa.okBTN = Add<Button>("okBTN", pa.permissionInterface);
		pa.okBTN.onClick.AddListener(pa.RequestPermissionES);
		Add<GreedyAdsShow>("GreedyAdsShow");

		var banner = Add<Image>("careerGreedy", ui);
		// The sprite covers the whole blank 256x128 texture, with its pivot at the centre.
		banner.sprite = Sprite.Create(new Texture2D(256, 128) { name = "careerBanner" }, new Rect(0, 0, 256, 128), new Vector2(0.5f, 0.5f));
		banner.gameObject.AddComponent<Button>();
		banner.gameObject.AddComponent<RegisterMyGameObj>().unitId = "float-3748";
		mm.careerGreedy = banner.gameObject;

		var cam = Add<Camera>("GreedyCamera");
		var click = cam.gameObject.AddComponent<Greedy3dClickSR>();
		mm.greedyClickObj = cam.gameObject;
		var boards = new RegisterMy3DGameObj[6];
		for (int i = 0; i < 6; i++)
		{
			boards[i] = Add<RegisterMy3DGameObj>(Billboards[i]);
			// This yields "float-3749" for i = 0 through "float-3754" for i = 5.
			boards[i].unitId = "float-37" + (49 + i);
			// A 2x2 box collider, thin in depth, sits where the ray through that screen point
			// passes.
			boards[i].transform.position = cam.ScreenPointToRay(BillboardPoints[i]).GetPoint(10);
			boards[i].gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.2f);
		}
		click.greedyAdsObj = boards[0];
		click.greedyAdsObjad = boards[2];
		click.greedyAdsObjad1 = boards[3];
		click.greedyAdsObjad2 = boards[4];
		click.greedyAdsObjad3 = boards[5];

		Fill();
		Off(mm.ExitMenuObj, mm.CashStoreObj, mm.SettingMenuObj, mm.SelectionMenuObj, mm.ModeMenuObj, mm.LevelPageObj, mm.InfomenuObj,
			mm.CarrierMode, mm.colorListObj, mm.spacialofferMenu, mm.spacialofferSuccess, mm.arrivalobj, mm.checkpointobj,
			mm.successPromptUnlockObj, mm.moreCoinEarnprompt, mm.gdprObj, ls.promptObj, ls.GiftPromptArriveMode, ls.GiftPromptCheckpointMode,
			cs.promptObj, cs.custmisepanel, cs.ApplyButton, cs.upgradepanel, cs.colorpanel, splash.splashScreen, pa.permissionInterface);
		// The six upgrade prompts start hidden as well.
		Off(cs.upgradeprompt);
	}

	// Ten level buttons, each with the children LevelSelect reaches by index; a locked level shows its number, lock and shade.
	static GameObject[] Levels(string name, GameObject parent)
	{
		// The children are added in this order, so Played is child 0, Number 1, Lock 2 and Shade
		// 9. Only Number, Lock and Shade start active.
		string[] kids = { "Played", "Number", "Lock", "StarSlot1", "StarSlot2", "StarSlot3", "Star1", "Star2", "Star3", "Shade", "Passed", "Current" };
		var levels = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			levels[i] = Obj(name + (i + 1), parent);
			foreach (var k in kids) Obj(k, levels[i]).SetActive(k == "Number" || k == "Lock" || k == "Shade");
			// Child 1 is "Number", because of the order in kids; it shows the 1-based level
			// number.
			levels[i].transform.GetChild(1).gameObject.AddComponent<Text>().text = (i + 1).ToString();
		}
		return levels;
	}
}
