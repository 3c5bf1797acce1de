// The game's scenes ("Splash", "Loading", "main") and prefabs, built as the saved Unity scenes hold them.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// This is the street height V puts under every ground-level position.
	/// </summary>
	const float Ground = -12.8f;
	/// <summary>
	/// This bone path runs from a person's root to its right hand, and Chain builds it on each
	/// walker.
	/// </summary>
	const string HandPath = "Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";

	// Parts of "main" that several builders share, set while it is built.
	static GameObject money, bullet, rocket, enemyBullet, flash, mgFlash, smoke, arrow, player, joystick;
	static Material[] flashMaterials;
	static Hero hero;
	static gamehandle gh;
	static Transform ui, levelObjects;

	/// <summary>
	/// The scene builders are only registered here, while the prefabs below are built once, at
	/// startup, as root objects.
	/// </summary>
	public static void Register () {
		EngineHost.RegisterScene ("Splash", BuildSplash);
		EngineHost.RegisterScene ("Loading", BuildLoading);
		EngineHost.RegisterScene ("main", BuildMain);

		GameObject finish = Obj ("lvl_finish", null, "finish");
		Add<BoxCollider> (finish).isTrigger = true;
		EngineHost.RegisterPrefab ("lvl_finish", finish);
		GameObject blood = Obj ("BLOODY", null);
		Add<DestroyBlood> (blood);
		EngineHost.RegisterPrefab ("BLOODY", blood);
		EngineHost.RegisterPrefab ("Bomb_Blast", Obj ("Bomb_Blast", null));
		EngineHost.RegisterPrefab ("airandom2 (1)", Obj ("airandom2 (1)", null));
		EngineHost.RegisterPrefab ("airandom3 (1)", Obj ("airandom3 (1)", null));
	}

	#region helpers

	static GameObject Obj (string name, Transform parent, string tag = null) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent, false);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	static GameObject Obj (string name, Transform parent, Vector3 at, string tag = null) {
		GameObject go = Obj (name, parent, tag);
		// The position is local, so it is world space for a root object and relative to the parent
		// for a child.
		go.transform.localPosition = at;
		return go;
	}

	static T Add<T> (GameObject go) where T : Component, new() {
		return go.AddComponent<T> ();
	}

	static Vector3 V (float x, float z) {
		// V(-490, 195) gives (-490, -12.8, 195).
		return new Vector3 (x, Ground, z);
	}

	/// <summary>Walks down a "a/b/c" path under parent, making the objects that are missing.</summary>
	static Transform Chain (Transform parent, string path) {
		foreach (string part in path.Split ('/')) {
			// Existing children are reused by name, so chains that share a prefix share bones.
			// Player's spine, forearm and hand chains all end up on one skeleton.
			Transform next = parent.Find (part);
			parent = next != null ? next : Obj (part, parent).transform;
		}
		return parent;
	}

	static GameObject UIObj (string name, Transform parent) {
		GameObject go = Obj (name, parent);
		// Every UI element gets a RectTransform, which BuildMain relies on when it casts ui to
		// RectTransform.
		Add<RectTransform> (go);
		return go;
	}

	static Text UIText (string name, Transform parent) {
		return Add<Text> (UIObj (name, parent));
	}

	/// <summary>A button as the game draws them: a RawImage with a Button.</summary>
	static RawImage UIButton (string name, Transform parent) {
		GameObject go = UIObj (name, parent);
		Add<Button> (go);
		// The RawImage is returned. Callers that need the Button fetch it with GetComponent, as
		// done for FreeBT and the PlayerDamage buttons.
		return Add<RawImage> (go);
	}

	static Canvas UICanvas (string name, Transform parent) {
		return Add<Canvas> (UIObj (name, parent));
	}

	/// <summary>Each named Text/RawImage/Image field of the script gets an element of that name under parent.</summary>
	static void UI (Component script, Transform parent, params string[] fields) {
		foreach (string field in fields) {
			// Each name must be a public instance field of the script's type. Fields of any type
			// other than the three handled get no element.
			FieldInfo f = script.GetType ().GetField (field);
			if (f.FieldType == typeof(Text))
				f.SetValue (script, UIText (field, parent));
			else if (f.FieldType == typeof(RawImage))
				f.SetValue (script, UIButton (field, parent));
			else if (f.FieldType == typeof(Image))
				f.SetValue (script, Add<Image> (UIObj (field, parent)));
		}
	}

	/// <summary>Every public Text/RawImage/Image field still empty gets an element of that name.</summary>
	static void FillUI (Component script, Transform parent) {
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (f.GetValue (script) == null)
				UI (script, parent, f.Name);
	}

	static GameObject[] Objs (string name, int count, Transform parent) {
		GameObject[] all = new GameObject[count];
		// Names get an index suffix, so "pistol_damge" with count 4 gives pistol_damge0 through
		// pistol_damge3.
		for (int i = 0; i < count; i++)
			all[i] = Obj (name + i, parent);
		return all;
	}

	static AudioSource[] Sounds (string name, int count, Transform parent) {
		AudioSource[] all = new AudioSource[count];
		for (int i = 0; i < count; i++)
			all[i] = Add<AudioSource> (Obj (name + i, parent));
		return all;
	}

	static WheelCollider Wheel (string path, Transform car, float x, float z) {
		Transform w = Chain (car, path);
		// Wheels sit 0.3 below the car's origin, with x to the side and z along the car.
		w.localPosition = new Vector3 (x, -0.3f, z);
		return Add<WheelCollider> (w.gameObject);
	}

	static void Trigger (GameObject go, float radius) {
		SphereCollider c = Add<SphereCollider> (go);
		c.isTrigger = true;
		c.radius = radius;
	}

	/// <summary>A level object under "level_objects" with a trigger box, hidden until its level shows it.</summary>
	static GameObject Marker (string name, Vector3 at, string tag) {
		// levelObjects must already be set, and BuildMain sets it before its first Marker call.
		GameObject go = Obj (name, levelObjects, at, tag);
		Add<BoxCollider> (go).isTrigger = true;
		go.SetActive (false);
		return go;
	}

	static Canvas HealthCanvas (Transform person, out Scrollbar bar) {
		// The canvas floats 2.2 above the person, and its "health" bar starts full at size 1.
		GameObject c = Obj ("canvas", person, new Vector3 (0, 2.2f, 0));
		bar = Add<Scrollbar> (Obj ("health", c.transform));
		bar.size = 1;
		return Add<Canvas> (c);
	}

	/// <summary>A walker: CharacterController, Animation and WanderMale playing its walk clip.</summary>
	static GameObject Person (string name, Transform parent, Vector3 at, string tag, string walk) {
		GameObject go = Obj (name, parent, at, tag);
		Add<CharacterController> (go);
		// The same walk name serves as the Animation clip and as WanderMale's walkAnimation.
		Add<Animation> (go).clip = walk;
		WanderMale w = Add<WanderMale> (go);
		w.speed = 1;
		w.directionChangeInterval = 4;
		w.maxHeadingChange = 60;
		w.walkAnimation = walk;
		return go;
	}

	static void SoundManager () {
		GameObject go = Obj ("ForSound", null);
		BGSound bg = Add<BGSound> (go);
		// Each public AudioSource field gets its own child named after the field. The three arrays
		// are filled after this with 4, 3 and 3 sources.
		foreach (FieldInfo f in typeof(BGSound).GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(AudioSource))
				f.SetValue (bg, Add<AudioSource> (Obj (f.Name, go.transform)));
		bg.PlayAreaSound = Sounds ("PlayAreaSound", 4, go.transform);
		bg.ManHit = Sounds ("ManHit", 3, go.transform);
		bg.punch = Sounds ("punch", 3, go.transform);
		// Music, engines and sirens loop; the other sounds are short effects.
		foreach (AudioSource a in bg.PlayAreaSound)
			a.loop = true;
		// Every source in this list was created by the field loop above, so none of them is null
		// here.
		foreach (AudioSource a in new AudioSource[] { bg.BackGroundSound, bg.HighAcc, bg.LowAcc, bg.HighDicc, bg.LowDicc, bg.BikeEngineClip, bg.tankrun, bg.helicopterclip, bg.policeCarsiner, bg.carskidsound })
			a.loop = true;
	}

	static void Ads () {
		Add<GoogleMobileAdsDemoScript> (Obj ("Ads", null));
	}

	#endregion

	#region Splash and Loading

	static void BuildSplash () {
		// The menu root holds four canvases, and only MainCanvas stays enabled. The 15 level
		// buttons are named level1 to level15.
		GameObject menu = UIObj ("menu", null);
		LanguageHandler lh = Add<LanguageHandler> (menu);
		MenuHandler mh = Add<MenuHandler> (menu);
		Canvas main = UICanvas ("MainCanvas", menu.transform);
		Canvas setting = UICanvas ("SettingCanvas", menu.transform);
		Canvas level = UICanvas ("LevelCanvas", menu.transform);
		Canvas language = UICanvas ("LanguageCanvas", menu.transform);
		UI (lh, main.transform, "PlayTXT", "settingTXT", "freeCoinTXT", "moreGameTXT", "rateUsTXT");
		foreach (string button in new string[] { "FreeCoinsBT", "RateUsBT", "MoreGamesBT" })
			UIButton (button, main.transform);
		UI (lh, setting.transform, "sett_Menu", "SoundTXT", "MusicTXT", "OnTXT", "OffTXT", "OnTXT1", "OffTXT1");
		UI (lh, language.transform, "lanluageTXT", "chi_simpTXT", "chi_trTXT", "engTXT", "japaneTXT", "koreanTXT", "spnishTXT");
		lh.langunge = language;
		for (int i = 1; i <= 15; i++)
			UIButton ("level" + i, level.transform);
		setting.enabled = false;
		level.enabled = false;
		language.enabled = false;
		mh.settingCanvas = setting;
		mh.levelCanvas = level;
		mh.languageHandler = lh;
		SoundManager ();
		Ads ();
	}

	static void BuildLoading () {
		GameObject go = UIObj ("LoadingCanvas", null);
		Add<Canvas> (go);
		LoadingCanvas lc = Add<LoadingCanvas> (go);
		lc.LevelSCR = Add<Image> (UIObj ("LevelSCR", go.transform));
		// The loading bar starts empty.
		lc.LevelSCR.fillAmount = 0;
		lc.countertxt = UIText ("countertxt", go.transform);
		Add<loading_lanluage> (go).loadingTXT = UIText ("loadingTXT", go.transform);
		SoundManager ();
		Ads ();
	}

	#endregion

	#region main

	static void BuildMain () {
		// MakePrefabs runs first because Player, Gunman and Citizen read the templates it stores
		// in the shared fields.
		MakePrefabs ();
		SoundManager ();
		Ads ();
		// This must be set before any Marker call, because markers are parented under it.
		levelObjects = Obj ("level_objects", null).transform;

		// The play screen: buttons of Hero, the gun pager, the shop and the game's panels.
		GameObject screen = UIObj ("UI", null);
		Add<Canvas> (screen);
		ui = screen.transform;
		((RectTransform)ui).sizeDelta = new Vector2 (1032, 600);
		Canvas pause = UICanvas ("PauseCanvas", ui);
		Canvas healthLow = UICanvas ("HealthLowCanvas", ui);
		Canvas youLoss = UICanvas ("YouLossCanvas", ui);
		Canvas levelCmplt = UICanvas ("LevelCompleteCanvas", ui);
		Canvas alert = UICanvas ("FirstAlert", ui);
		Canvas shopCanvas = UICanvas ("ChooseWeaponCanvas", ui);
		Transform mission = UIObj ("Mission", ui).transform;

		GameObject city = Obj ("final_city", null);
		hero = Add<Hero> (city);
		// Every still-empty UI field of Hero becomes an element under UI, and the next line relies
		// on fireBT being made here.
		FillUI (hero, ui);
		BTScale bts = Add<BTScale> (hero.fireBT.gameObject);
		bts.parentsize = (RectTransform)ui;
		bts.realwidth = 110;
		bts.realheight = 110;
		hero.changegun = UIObj ("changegun", ui);

		PlayAreaUIControl pager = Add<PlayAreaUIControl> (city);
		pager.gun = new RawImage[5];
		for (int i = 0; i < 5; i++)
			pager.gun[i] = UIButton ("gun" + i, hero.changegun.transform);
		// The gun array is already filled, so FillUI only adds the pager's remaining fields.
		FillUI (pager, hero.changegun.transform);

		shopmanager shop = Add<shopmanager> (city);
		shop.Big_Gun = new RawImage[5];
		for (int i = 0; i < 5; i++)
			shop.Big_Gun[i] = UIButton ("Big_Gun" + i, shopCanvas.transform);
		shop.pistol_damge = Objs ("pistol_damge", 4, shopCanvas.transform);
		shop.shotgun_damge = Objs ("shotgun_damge", 4, shopCanvas.transform);
		shop.ak47_damge = Objs ("ak47_damge", 4, shopCanvas.transform);
		shop.machinegun_damge = Objs ("machinegun_damge", 4, shopCanvas.transform);
		shop.rpg_damge = Objs ("rpg_damge", 4, shopCanvas.transform);
		FillUI (shop, shopCanvas.transform);
		shop.choseweaponcanvas = shopCanvas;

		main_lanluage lang = Add<main_lanluage> (city);
		// Text fields go to a panel chosen by name, and the rest go under Mission. For example,
		// "YL_" names go to YouLossCanvas, and "pauseTXT" and "PC_" names go to PauseCanvas.
		foreach (FieldInfo f in typeof(main_lanluage).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			string n = f.Name;
			Transform panel = mission;
			if (n == "pauseTXT" || n.StartsWith ("PC_"))
				panel = pause.transform;
			else if (n.StartsWith ("YL_"))
				panel = youLoss.transform;
			else if (n.StartsWith ("HL_"))
				panel = healthLow.transform;
			else if (n.StartsWith ("lvl_"))
				panel = levelCmplt.transform;
			else if (n == "equipTXT" || n.StartsWith ("ch_"))
				panel = shopCanvas.transform;
			else if (n == "first_alert")
				panel = alert.transform;
			UI (lang, panel, n);
		}

		GameObject cnc = Obj ("CNControlCamera", null);
		Add<Camera> (cnc);
		joystick = UIObj ("joystick", cnc.transform);
		Add<CNAbstractController> (joystick);

		GameObject mapCam = Obj ("MapCamera", null, new Vector3 (-505.3f, 40, 319.3f));
		Add<Camera> (mapCam);
		Add<MapHandle> (mapCam);
		gh = Add<gamehandle> (mapCam);
		gh.letsGo = UIButton ("letsGo", mission);
		gh.missioncanvas = UIButton ("missioncanvas", mission);
		gh.missionBGImages = UIButton ("missionBGImages", mission);
		gh.MisionLevelImage = new Text[15];
		gh.lvlmissionBT = new Text[15];
		for (int i = 0; i < 15; i++) {
			// These fields were created by the loop above, so gamehandle and main_lanluage share
			// the same Text objects. When i is 0, mission1TXT and missionBT1TXT are read.
			gh.MisionLevelImage[i] = (Text)typeof(main_lanluage).GetField ("mission" + (i + 1) + "TXT").GetValue (lang);
			gh.lvlmissionBT[i] = (Text)typeof(main_lanluage).GetField ("missionBT" + (i + 1) + "TXT").GetValue (lang);
		}
		gh.mission1 = lang.mission1TXT;
		gh.letsgoTXT = lang.lets_goTXT;
		gh.missionTopTXT = lang.missionTOP;
		gh.FreeBT = UIButton ("FreeBT", levelCmplt.transform).GetComponent<Button> ();
		gh.fristalert = alert;
		gh.levelCmpltcanvas = levelCmplt;
		// The markers start hidden. Both check points are tagged "finish", while checkpoint11 has
		// no tag.
		gh.check_point1 = Marker ("check_point1", V (-530, 235), "finish");
		gh.check_point2 = Marker ("check_point2", V (-470, 335), "finish");
		gh.checkpoint11 = Marker ("checkpoint11", V (-500, 270), null);

		// Player needs the joystick and Hero's filled UI fields, and it sets arrow, which is read
		// right after.
		Player (pause, healthLow, youLoss);
		gh.playerarrow = arrow;

		GameObject mainCam = Obj ("Main Camera", null, new Vector3 (-505.3f, -10.5f, 312.9f), "MainCamera");
		hero.MainCam = Add<Camera> (mainCam);
		Add<CamHandle> (mainCam);

		// Vehicles runs before People because People gives wall_gril the hero's BikeGirl, which
		// Vehicles creates.
		Vehicles ();
		People ();

		GameObject pistol = Obj ("pistol", null, V (-490, 195));
		Add<BoxCollider> (pistol).isTrigger = true;
		Pistol_Obg po = Add<Pistol_Obg> (pistol);
		po.lvl_finish = Marker ("pistol_finish", V (-490, 197), "finish");
		po.playerarrow = arrow;
		gh.pistolOBJ = pistol;

		// The stick pickup is a trigger tagged stickTAG under its own Player_stick root.
		GameObject stick = Obj ("stick1", Obj ("Player_stick", null).transform, V (-503, 323), "stickTAG");
		Add<BoxCollider> (stick).isTrigger = true;

		GameObject drop = Obj ("dropzone", levelObjects, V (-530, 300));
		Add<BoxCollider> (drop).isTrigger = true;
		// dropman gets the player that Player created.
		Add<dropman> (drop).MainPlayer = player;

		// The panels are disabled only after all the wiring above is done.
		pause.enabled = false;
		healthLow.enabled = false;
		youLoss.enabled = false;
		levelCmplt.enabled = false;
		alert.enabled = false;
		shopCanvas.enabled = false;
	}

	static void MakePrefabs () {
		money = Obj ("money", null);
		Add<BoxCollider> (money).isTrigger = true;
		Add<moneyRotate> (money);
		// Each template is passed to EngineHost.Asset once its components are in place, and bullet
		// and rocket both carry the same money template.
		EngineHost.Asset (money);
		bullet = Obj ("Bullet", null);
		Add<SphereCollider> (bullet);
		Add<Rigidbody> (bullet);
		Add<DestroyBullet> (bullet).money = money;
		EngineHost.Asset (bullet);
		rocket = Obj ("rocket", null);
		Add<SphereCollider> (rocket);
		Add<Rigidbody> (rocket);
		Add<DestroyBullet> (rocket).money = money;
		EngineHost.Asset (rocket);
		enemyBullet = Obj ("enemy_bullet", null, "enemybullet");
		Add<SphereCollider> (enemyBullet);
		Add<Rigidbody> (enemyBullet);
		EngineHost.Asset (enemyBullet);
		// Muzzle flashes and smoke are short particle effects: DestroyBlood clears them away.
		flash = Obj ("Terrorist_Mozzel", null);
		Add<MeshRenderer> (flash);
		Add<DestroyBlood> (flash);
		EngineHost.Asset (flash);
		mgFlash = Obj ("machineGun_mozzel", null);
		Add<MeshRenderer> (mgFlash);
		Add<DestroyBlood> (mgFlash);
		EngineHost.Asset (mgFlash);
		smoke = Obj ("somke_effect", null);
		Add<DestroyBlood> (smoke);
		EngineHost.Asset (smoke);
		flashMaterials = new Material[] { new Material ("muzzle_flash1"), new Material ("muzzle_flash2"), new Material ("muzzle_flash3") };
	}

	static void Player (Canvas pause, Canvas healthLow, Canvas youLoss) {
		player = Obj ("mainPlayer", null, new Vector3 (-505.3f, -12.81f, 319.3f), "Player");
		Transform p = player.transform;
		Animation anim = Add<Animation> (player);
		anim.clip = "kali_idle";
		Add<BoxCollider> (player);
		CharacterController cc = Add<CharacterController> (player);
		// The Rigidbody is kinematic, and movement comes from the CharacterController.
		Add<Rigidbody> (player).isKinematic = true;
		Add<Controller3DExample> (player).movementSpeed = 2;
		hero.MainPlayer = player;
		hero.curentHero = Obj ("kali", p);
		hero.R1 = Add<MeshRenderer> (hero.curentHero);
		// The four cubes sit at the corners, 0.6 from the centre on x and z.
		Obj ("Cube_1", p, new Vector3 (0.6f, 0, 0.6f));
		Obj ("Cube_2", p, new Vector3 (-0.6f, 0, 0.6f));
		Obj ("Cube_3", p, new Vector3 (0.6f, 0, -0.6f));
		Obj ("Cube_4", p, new Vector3 (-0.6f, 0, -0.6f));
		// This camera carries the MainCamera tag, as does "Main Camera" built later.
		GameObject cam = Obj ("player_camera", p, new Vector3 (0.084f, 0.819f, -1.568f), "MainCamera");
		hero.HeroCam = Add<Camera> (cam);
		Add<rotateobject1> (cam).maincamera = hero.HeroCam;
		arrow = Obj ("playerarrow", p, new Vector3 (0, 2.5f, 0));
		Add<looket> (arrow);
		// The arrow stays hidden until a level shows it. gamehandle, Pistol_Obg, bag_man_death and
		// male_brifcast all hold this same object.
		arrow.SetActive (false);

		// The skeleton's hit colliders: forearms punch, hands punch, the right foot and toe kick,
		// the baseball bat in the right hand swings the stick.
		Transform spine = Chain (p, "Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2");
		// Index 0 is the left forearm and index 1 the right. The right hand chain below reuses the
		// right forearm's bones.
		Transform[] forearms = { Chain (spine, "Bind_LeftShoulder/Bind_LeftArm/Bind_LeftForeArm"), Chain (spine, "Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm") };
		Transform rightHand = Chain (forearms[1], "Bind_RightHand");
		Transform foot = Chain (p, "Bind_Hips/Bind_RightUpLeg/Bind_RightLeg/Bind_RightFoot");
		string[] punches = { "kali_punch", "kali_punch2", "kali_punch3" };
		foreach (Transform fore in forearms) {
			Add<BoxCollider> (fore.gameObject).isTrigger = true;
			Add<punchfight> (fore.gameObject);
		}
		foreach (Transform hand in new Transform[] { Chain (forearms[0], "Bind_LeftHand"), rightHand }) {
			Add<BoxCollider> (hand.gameObject).isTrigger = true;
			Add<Animation> (hand.gameObject);
			PlayerHandsControl phc = Add<PlayerHandsControl> (hand.gameObject);
			phc.punchKicks = punches;
			phc.money = money;
		}
		// Both the right foot and its toe get kick colliders.
		foreach (Transform kick in new Transform[] { foot, Chain (foot, "Bind_RightToeBase") }) {
			Add<BoxCollider> (kick.gameObject).isTrigger = true;
			Add<PlayerFootControl> (kick.gameObject).money = money;
		}
		GameObject bat = Obj ("baseball", rightHand);
		Add<BoxCollider> (bat).isTrigger = true;
		Add<stickAtteck> (bat).money = money;
		// The stick has no components of its own, and FireBullet, PlayerAnimationControl and
		// PlayerDamage all hold it.
		GameObject stick = Obj ("stick", rightHand);

		// The five guns in the right hand, with the points the shots, flashes and smoke start from.
		GameObject[] guns = { Obj ("gun_pistol", rightHand), Obj ("gun_shotgun", rightHand), Obj ("gun_ak47", rightHand), Obj ("gun_machinegun", rightHand), Obj ("gun_RPG", rightHand) };
		FireBullet fb = Add<FireBullet> (player);
		fb.pistol = guns[0];
		fb.shotgun = guns[1];
		fb.ak47 = guns[2];
		fb.machinegun = guns[3];
		fb.RPG = guns[4];
		// Every firing, flash and smoke point sits 0.3 forward and 0.05 up on its gun.
		Vector3 muzzle = new Vector3 (0, 0.05f, 0.3f);
		fb.pistolPoint = Obj ("pistolPoint", guns[0].transform, muzzle);
		fb.Pistol_mozeel_point = Obj ("Pistol_mozeel_point", guns[0].transform, muzzle);
		fb.Pistol_somke_point = Obj ("Pistol_somke_point", guns[0].transform, muzzle);
		fb.shotgun_point = Obj ("shotgun_point", guns[1].transform, muzzle);
		fb.shotgun_somke_point = Obj ("shotgun_somke_point", guns[1].transform, muzzle);
		fb.ak47_point = Obj ("ak47_point", guns[2].transform, muzzle);
		fb.ak47_somke_point = Obj ("ak47_somke_point", guns[2].transform, muzzle);
		fb.machinPOint = Obj ("machinPOint", guns[3].transform, muzzle);
		fb.Terrorist_Mozzel_Pos = Obj ("Terrorist_Mozzel_Pos", guns[3].transform, muzzle);
		fb.machin_somke = Obj ("machin_somke", guns[3].transform, muzzle);
		fb.Bullet = bullet;
		fb.rocketbull = rocket;
		fb.player = anim;
		fb.joy = joystick;
		fb.CameraPOS = hero.HeroCam;
		fb.kickBT11 = hero.kickBT;
		fb.punchBT11 = hero.punchBT;
		fb.up11 = hero.JumpBT;
		fb.down11 = hero.DownBT;
		fb.fireBT1 = UIButton ("fireBT1", ui);
		fb.joPOs = UIButton ("joPOs", ui);
		fb.Terrorist_Mozzel = flash;
		fb.machineGun_mozzel = mgFlash;
		fb.somke_effect = smoke;
		fb.materials = flashMaterials;
		fb.stickOJK = stick;
		// The rect covers the screen size read at build time.
		fb.position = new Rect (0, 0, Screen.width, Screen.height);

		PlayerAnimationControl pac = Add<PlayerAnimationControl> (player);
		pac.target = p;
		pac.pistol = guns[0];
		pac.shotgun = guns[1];
		pac.ak47 = guns[2];
		pac.machinegun = guns[3];
		pac.RPG = guns[4];
		pac.PauseCanvas = pause;
		pac.stickObj = stick;
		pac.BT_Car_Drive = hero.BT_CAR;
		pac.kickanimations = new string[] { "kali_kick", "kali_kick2" };
		pac.punchKicks = punches;
		pac.jumpspeed = 4;
		pac.rollingspeed = 2;
		pac.punchingspeed = 1;
		pac.controller = cc;

		PlayerDamage pd = Add<PlayerDamage> (player);
		pd.health = 100;
		pd.healthbar = Add<Scrollbar> (UIObj ("healthbar", ui));
		pd.healthbar.size = 1;
		pd.life = UIText ("life", ui);
		pd.life.text = "100 %";
		pd.kickdeathBT = UIButton ("kickdeathBT", ui);
		pd.targetBT2 = UIButton ("targetBT2", ui);
		pd.joystick = joystick;
		// Hero's buttons are RawImages made by UIButton, so GetComponent reaches the Button added
		// next to each one.
		pd.kick = hero.kickBT.GetComponent<Button> ();
		pd.punch = hero.punchBT.GetComponent<Button> ();
		pd.jump = hero.JumpBT.GetComponent<Button> ();
		pd.down = hero.DownBT.GetComponent<Button> ();
		pd.kickBT1 = hero.kickBT;
		pd.stickBT1 = hero.stickBT;
		pd.stickHand = stick;
		pd.HealthLowCanvas1 = healthLow;
		pd.youLossCanvas = youLoss;
		hero.joystick = joystick;
	}

	/// <summary>A car of the loot_Car kind: body, trigger "collider" child, four wheels, smoke and its guide arrow.</summary>
	static T Car<T> (string name, Vector3 at, float turn, string tag, bool skids = false) where T : loot_Car, new() {
		// The car's height is always -12.5 and at.y is ignored, and turn rotates the car about y
		// in degrees.
		GameObject car = Obj (name, null, new Vector3 (at.x, -12.5f, at.z), tag);
		car.transform.rotation = Quaternion.Euler (0, turn, 0);
		Transform t = car.transform;
		Add<BoxCollider> (car).size = new Vector3 (2, 1.5f, 4.5f);
		Add<Animation> (car);
		T c = Add<T> (car);
		c.MyCarRB = Add<Rigidbody> (car);
		c.MyCarRB.mass = 1200;
		c.centerofMass1 = new Vector3 (0, -0.4f, 0);
		Add<BoxCollider> (Obj ("collider", t)).isTrigger = true;
		c.FrontLeftWheel = Wheel ("FL", t, -0.8f, 1.4f);
		c.FrontRightWheel = Wheel ("FR", t, 0.8f, 1.4f);
		// With skids, Chain finds the "collider" child made above, so the rear wheels are nested
		// under the trigger child with other names.
		c.RearLeftWheel = Wheel (skids ? "collider/RL1 (1)" : "RL", t, -0.8f, -1.4f);
		c.RearRightWheel = Wheel (skids ? "collider/RR1 (1)" : "RR", t, 0.8f, -1.4f);
		c.R1 = Add<MeshRenderer> (Obj ("body", t));
		// The body's bounds match the car's collision box.
		c.R1.boundsSize = new Vector3 (2, 1.5f, 4.5f);
		c.smoke1 = Obj ("smoke1", t, new Vector3 (-0.8f, -0.4f, -1.4f));
		c.smoke2 = Obj ("smoke2", t, new Vector3 (0.8f, -0.4f, -1.4f));
		if (skids)
			foreach (WheelCollider w in new WheelCollider[] { c.RearLeftWheel, c.RearRightWheel }) {
				cskid s = Add<cskid> (w.gameObject);
				s.skidMaterial = new Material ("skidmark");
				s.smokeleft = c.smoke1;
				s.smokeright = c.smoke2;
				s.skidAt = 1.5f;
				s.markWidth = 0.2f;
				// Skid marks start disabled, and each rear wheel shares both smoke points.
				s.enabled = false;
			}
		return c;
	}

	static GameObject Arrow (string name, loot_Car car) {
		// The arrow is a child 2.5 above the car, so it moves with the car.
		return Obj (name, car.transform, new Vector3 (0, 2.5f, 0));
	}

	static GameObject PoliceCar (string name, Vector3 at) {
		// Unlike Car, the given height is kept, and the car starts hidden.
		GameObject car = Obj (name, null, at, "policecar");
		Add<BoxCollider> (car).size = new Vector3 (2, 1.5f, 4.5f);
		Add<Rigidbody> (car).mass = 1200;
		Add<cardamage> (car).MaleHealth = 100;
		car.SetActive (false);
		return car;
	}

	static void Vehicles () {
		// Only AI_Car_1 is built with skids.
		hero.arrow_car1 = Arrow ("arrow_car1", Car<Car1> ("AI_Car_1", V (-498, 330), 0, "ENEMY", true));
		hero.arrow_car2 = Arrow ("arrow_car2", Car<Car2> ("AI_Car_2", V (-478, 185), 180, "ENEMY"));
		hero.arrow_car3 = Arrow ("arrow_car3", Car<Car3> ("AI_Car_3", V (-414, 325), 0, "ENEMY"));
		hero.arrow_car4 = Arrow ("arrow_car4", Car<Car4> ("AI_Car_4", V (-494, 212), 180, "ENEMY"));
		hero.arrow_car5 = Arrow ("arrow_car5", Car<Car5> ("AI_Car_5", V (-552, 214), 45, "ENEMY"));
		hero.arrow_car6 = Arrow ("arrow_car6", Car<car6> ("AI_Car_6", V (-508, 356), 45, "ENEMY"));
		hero.arrow_car7 = Arrow ("arrow_car7", Car<Car7> ("AI_Car_7", V (-522, 246), 45, "ENEMY"));
		hero.arrow_car8 = Arrow ("arrow_car8", Car<Car8> ("AI_Car_8", V (-512, 184), 180, "ENEMY"));

		loot_Car loot = Car<loot_Car> ("loot_car", V (-416, 240), 45, "lootcar");
		hero.lootcar_arrow = Arrow ("lootcar_arrow", loot);
		// The loot car gets two arrows, and only the up-down one gets an Animation.
		hero.lootcarupdown_arrow = Arrow ("lootcarupdown_arrow", loot);
		Add<Animation> (hero.lootcarupdown_arrow);
		loot.gameObject.SetActive (false);
		gh.loot_Car = loot.gameObject;

		GameObject bike = Obj ("kali_bike", null, new Vector3 (-486, -12.6f, 195), "kaliBike");
		Add<BoxCollider> (bike).size = new Vector3 (0.8f, 1.2f, 2);
		Add<Rigidbody> (bike).mass = 200;
		RealBikeDrive rbd = Add<RealBikeDrive> (bike);
		// The front wheel is not stored anywhere, and only the rear wheel goes to RealBikeDrive.
		Wheel ("front_wheel", bike.transform, 0, 0.7f);
		rbd.RearWheel = Wheel ("rear_wheel", bike.transform, 0, -0.7f);
		rbd.MaxTorque = 40;
		rbd.BrakeTorque = 60;
		Add<BoxCollider> (Obj ("collider", bike.transform)).isTrigger = true;
		hero.BikeHero = Obj ("bike_hero", bike.transform);
		Add<Animation> (hero.BikeHero);
		hero.BikeGirl = Obj ("bike_girl", bike.transform);
		bike.SetActive (false);
		gh.kali_bikeObj = bike;

		GameObject fly = Obj ("flycar_1", null, new Vector3 (-449.24f, -12.26f, 237.2f), "ENEMY");
		hero.flycar1POS = fly;
		Add<BoxCollider> (fly).size = new Vector3 (2, 1.2f, 4);
		// The flying car's Rigidbody is kinematic, so physics forces do not move it.
		Add<Rigidbody> (fly).isKinematic = true;
		DriveMe dm = Add<DriveMe> (fly);
		dm.MaxSpeed = 20;
		dm.ClimbSpeed = 2;
		dm.MaxHeight = 15;
		dm.Acceleration = 5;
		Add<BoxCollider> (Obj ("collider", fly.transform)).isTrigger = true;

		// Level 14's police cars, by the start point at the city's edge.
		gh.policecar1 = PoliceCar ("airandom2", new Vector3 (-838, -8.07f, 60));
		gh.policecar2 = PoliceCar ("airandom3", new Vector3 (-850, -8.07f, 70));
	}

	static void People () {
		Transform males = Obj ("Male_Character", null).transform;
		Mafia (males, "mafia_1", V (-418, 332), true);
		Mafia (males, "mafia_2", V (-412, 342), false);
		Mafia (males, "mafia_3", V (-402, 338), false);
		Gang (males, "jules_male1", V (-505, 276), 1);
		Gang (males, "jules_male3", V (-398, 322), 2);
		Gang (males, "jules_male9", V (-494, 374), 3);

		Transform citizens = Obj ("Citizen_character", null).transform;
		for (int i = 1; i <= 3; i++) {
			// For i = 1, girl1 stands at V(-502, 326), male1 at V(-496, 312) and woman1 at V(-493,
			// 334).
			Citizen<GirlFightControl> (citizens, "girl" + i, V (-498 - 4 * i, 326), "girl_citizen", "girl_walk");
			Citizen<MaleFightControl> (citizens, "male" + i, V (-500 + 4 * i, 312), "male_citizen", "male_walk");
			Citizen<womanFightControl1> (citizens, "woman" + i, V (-496 + 3 * i, 334), "woman_citizen", "woman2_walk");
		}

		GameObject police = Person ("police_walk", null, V (-510, 246), "police", "police_walk");
		policefight pf = Add<policefight> (police);
		pf.mafiahealth = 100;
		pf.mafiaHealthcanvas = HealthCanvas (police.transform, out pf.scr1);
		pf.finishPOINT = Marker ("police_finish", V (-510, 248), "finish");
		// The police hand gets a trigger box for its punches, and Gunman puts the gun in the same
		// hand.
		Transform hand = Chain (police.transform, HandPath);
		Add<BoxCollider> (hand.gameObject).isTrigger = true;
		Add<policehandfight> (hand.gameObject);
		Gunman<police_shoot> (police, hand);
		police.SetActive (false);
		gh.police_man = police;

		GameObject bag = Obj ("male_2_with_bag", null, V (-490, 372), "bagman");
		// Hits land on its box, which stays when a hit or the death removes the controller.
		Add<CharacterController> (bag);
		Add<BoxCollider> (bag);
		Add<Animation> (bag);
		bag_man_death bmd = Add<bag_man_death> (bag);
		bmd.MaleHealth = 100;
		bmd.playerarrow2 = arrow;
		bmd.mafiaHealthcanvas = HealthCanvas (bag.transform, out bmd.scr1);
		bmd.DocumentBag = Obj ("DocumentBag", bag.transform);
		bmd.lvl_finish = Marker ("bag_finish", V (-490, 374), "finish");
		bag.SetActive (false);
		gh.bag_man = bag;

		GameObject brifcase = Obj ("male_brifcase", null, V (-506, 166), "brifcaseman");
		Add<CharacterController> (brifcase);
		Add<BoxCollider> (brifcase);
		Add<Animation> (brifcase);
		male_brifcast mb = Add<male_brifcast> (brifcase);
		mb.MaleHealth = 100;
		mb.playerarrow2 = arrow;
		mb.mafiaHealthcanvas = HealthCanvas (brifcase.transform, out mb.scr1);
		mb.lvl_finish_bifcase = Marker ("brifcase_finish", V (-506, 168), "finish");
		brifcase.SetActive (false);
		gh.bankman = brifcase;

		// GF waits by the wall until kali_bike reaches it; the wall is hers, so it wakes with her.
		GameObject gf = Obj ("GF", null, V (-545, 216));
		Add<BoxCollider> (gf);
		Add<Animation> (gf);
		Add<girl_walk> (gf).speed = 1;
		GameObject wall = Obj ("girl_wall", gf.transform, new Vector3 (0, 0, 6));
		Add<BoxCollider> (wall).isTrigger = true;
		wall_gril wg = Add<wall_gril> (wall);
		wg.bike_girl = hero.BikeGirl;
		// wall_gril holds the GF object that contains its own wall.
		wg.GF = gf;
		wg.wall1 = Obj ("wall1", wall.transform);
		wg.wall2 = Obj ("wall2", wall.transform);
		wg.wall1.SetActive (false);
		wg.wall2.SetActive (false);
		gf.SetActive (false);
		gh.GF = gf;

		GameObject girl = Obj ("girltakecar", null, V (-538, 262));
		Add<BoxCollider> (girl);
		Add<Animation> (girl);
		girl.SetActive (false);
		gh.girltakecar = girl;
	}

	/// <summary>A gun in the hand and a firing_trigger with the shooting script: firingShootTrigger
	/// and police_shoot hold the same fields.</summary>
	static void Gunman<T> (GameObject person, Transform hand) where T : MonoBehaviour, new() {
		// The gun hangs in the hand, and the firing trigger is a sphere of radius 8 on the person.
		GameObject gun = Obj ("gun", hand);
		GameObject trigger = Obj ("firing_trigger", person.transform);
		Trigger (trigger, 8);
		T shooter = Add<T> (trigger);
		Vector3 muzzle = new Vector3 (0, 0, 0.3f);
		// The entries are name/value pairs, and each name must be a public field of T, because it
		// is looked up by name.
		object[] fields = {
			"mafia", person, "gun", gun, "mafiashooting", person.GetComponent<Animation> (), "dist", 8f,
			"bullet", enemyBullet, "bulletPOS", Obj ("bulletPOS", gun.transform, muzzle).transform,
			"Pistol_mozeel_point", Obj ("Pistol_mozeel_point", gun.transform, muzzle),
			"Pistol_somke_point", Obj ("Pistol_somke_point", gun.transform, muzzle),
			"Terrorist_Mozzel", flash, "somke_effect", smoke, "materials", flashMaterials
		};
		// i steps by 2, so fields[i] is the name and fields[i + 1] is its value.
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField ((string)fields[i]).SetValue (shooter, fields[i + 1]);
	}

	static void Mafia (Transform parent, string name, Vector3 at, bool look) {
		GameObject m = Person (name, parent, at, "mafia", "police_walk");
		Animation anim = m.GetComponent<Animation> ();
		mafiaFightControl fc = Add<mafiaFightControl> (m);
		fc.mafiahealth = 100;
		fc.mafiaHealthcanvas = HealthCanvas (m.transform, out fc.scr1);
		Transform hand = Chain (m.transform, HandPath);
		Add<CharacterController> (hand.gameObject);
		Gunman<firingShootTrigger> (m, hand);
		// Only watchers get the second, wider trigger of radius 12 with MafiaShootTrigger.
		if (look) {
			GameObject watch = Obj ("mafia_trigger", m.transform);
			Trigger (watch, 12);
			MafiaShootTrigger mst = Add<MafiaShootTrigger> (watch);
			mst.mafia = m;
			mst.mafiashooting = anim;
			mst.dist = 12;
			mst.punchKicks = new string[] { "kali_punch", "kali_punch2", "kali_punch3" };
		}
	}

	static void Gang (Transform parent, string name, Vector3 at, int who) {
		GameObject g = Person (name, parent, at, "mafia_fight", "kali_walk");
		mafia_bag_gang_fight gf = Add<mafia_bag_gang_fight> (g);
		gf.policeHealth = 100;
		gf.maleHealthcanvas = HealthCanvas (g.transform, out gf.maleHealthBar);
		GameObject trigger = Obj ("mafia_trigger", g.transform);
		Trigger (trigger, 6);
		// Who carries the gang member's number, 1 to 3 as passed by People.
		PoliceShootTrigger pst = Add<PoliceShootTrigger> (trigger);
		pst.Who = who;
		pst.punchKicks = new string[] { "kali_punch", "kali_punch2", "kali_punch3" };
		GameObject hand = Chain (g.transform, HandPath).gameObject;
		Add<CharacterController> (hand);
		Add<policehandfight> (hand);
	}

	/// <summary>
	/// The constraint means every citizen script is a womanFightControl1, so the shared fields can
	/// be set the same way for all of them.
	/// </summary>
	static void Citizen<T> (Transform parent, string name, Vector3 at, string tag, string walk) where T : womanFightControl1, new() {
		GameObject c = Person (name, parent, at, tag, walk);
		T fc = Add<T> (c);
		fc.MaleHealth = 100;
		fc.money = money;
		fc.IsFight = true;
		fc.R1 = Add<MeshRenderer> (Obj ("body", c.transform));
	}

	#endregion
}
