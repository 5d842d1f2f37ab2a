// The start's stand-in for Unity's scene files, which are not written: one builder per scene that
// the game loads, holding the objects its scripts find by name or are wired to, with their fields
// set as a designer would. GUITextures are blank (local scale 0, a design inset such as 128 x 64)
// and placed apart; box colliders stand where a script raycasts or takes OnMouseDown; no art.
using UnityEngine;

/// <summary>
/// Builds each scene from code when a load reaches it: Build picks the scene by name, and the
/// helpers create the objects, link the components that scripts read, and place what a command may
/// target.
/// </summary>
public static class Scenes {
	public static void Build (string name) {
		switch (name) {
		case "NewMenu": NewMenu(); break;
		case "Menu": Menu(); break;
		// A lone Loading object, which loads Loading.levelName on Start.
		case "Loading": new GameObject("Loading").AddComponent<Loading>(); break;
		case "SteerSelection": SteerSelection(); break;
		case "TruckSelection": TruckSelection(); break;
		case "newSelectLevel": new GameObject("levels").AddComponent<levels>(); break;
		case "settingsnew": SettingsNew(); break;
		case "settings": Settings(); break;
		case "levelfail": LevelFail(); break;
		// These scenes load empty.
		case "Store": case "NewLevelcomplete": case "NewGameWin": case "levelcomplete": break;
		default:
			int level;
			// LEVEL0 to LEVEL12 share one builder, and int.TryParse also reads LEVEL07 as 7. Other
			// names print an error line through Debug.LogError, which reaches the console.
			if (name.StartsWith("LEVEL") && int.TryParse(name.Substring(5), out level) && level >= 0 && level <= 12) Level(level);
			else Debug.LogError("error: no scene " + name);
			break;
		}
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent.
	/// </summary>
	static GameObject Obj (string name, float x, float y, float z, GameObject parent = null) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// A blank GUITexture at a viewport point.
	static GUITexture Tex (string name, float x, float y, GameObject parent = null, float width = 128, float height = 64, float z = 1) {
		GameObject g = Obj(name, x, y, z, parent);
		g.transform.localScale = Vector3.zero;
		GUITexture t = g.AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, width, height);
		return t;
	}

	/// <summary>
	/// A cube collider with side size, standing at the given point.
	/// </summary>
	static GameObject Box (string name, float x, float y, float z, float size, GameObject parent = null) {
		GameObject g = Obj(name, x, y, z, parent);
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		return g;
	}

	static Camera MainCamera (float x, float y, float z, float size) {
		GameObject g = Obj("Main Camera", x, y, z);
		// The tag by which Unity finds Camera.main, which Player.Target projects through.
		g.tag = "MainCamera";
		Camera c = g.AddComponent<Camera>();
		c.orthographicSize = size;
		return c;
	}

	static void Textures (params string[] names) {
		// Eight to a row above the screen at depth 0: x = 0.02 + 0.12 * (i % 8) and y = 1.2 + 0.15
		// * (i / 8), so the tenth name sits at (0.14, 1.35).
		for (int i = 0; i < names.Length; i++) Tex(names[i], 0.02f + 0.12f * (i % 8), 1.2f + 0.15f * (i / 8), null, 128, 64, 0);
	}

	static void NewMenu () {
		MainCamera(0, 0, -10, 5);
		new GameObject("background").AddComponent<newMenuScript>();
		Tex("title", 0.3f, 0.7f, null, 256, 128);
		Tex("subtitle", 0.3f, 0.55f);
		// continu starts below the viewport, at y -0.3.
		Tex("continu", 0.69f, -0.3f);
	}

	static void Menu () {
		MainCamera(0, 0, -10, 5);
		new GameObject("menu").AddComponent<menu>();
		Tex("MenuBg", 0, 0, null, 128, 64, 0);
		Tex("carText", 0.2f, 0.8f);
		foreach (string name in new[] { "Title", "vehicle", "threeDText", "stick", "PlayBtn", "SettingsBtn", "help", "lBoard", "Achivements", "rateUs" })
			Tex(name, 1.2f, 0.5f);
		// Like the ten textures before it, mgames sits past the right edge at x 1.2; its
		// moregamesBtn gets a plain object as MgamesCamer.
		GUITexture mgames = Tex("mgames", 1.2f, 0.5f);
		moregamesBtn more = mgames.gameObject.AddComponent<moregamesBtn>();
		more.MgamesCamer = new GameObject("MgamesCamer");
	}

	static void SteerSelection () {
		MainCamera(5.2f, 1, -10, 5);
		Steersetting setting = new GameObject("Steersetting").AddComponent<Steersetting>();
		setting.rightsteer = Obj("rightsteer", 0.4f, 0.9f, 0);
		setting.leftsteer = Obj("leftsteer", 0.6f, 0.9f, 0);
		string[] buttons = { "steerhomebtn", "steeringbtn", "moregamesbtn", "backboardbig1", "steeringnext", "campos" };
		// The first four buttons form a left column at x 0.01 and y 0.85, 0.6, 0.35 and 0.1; the
		// last two stand at x 0.82, y 0.85 and 0.6. Each button gets Onbtnclick.
		for (int i = 0; i < buttons.Length; i++)
			Tex(buttons[i], i < 4 ? 0.01f : 0.82f, i < 4 ? 0.85f - 0.25f * i : 0.85f - 0.25f * (i - 4)).gameObject.AddComponent<Onbtnclick>();
		GameObject patch = Obj("patch", 0, 0, 0);
		GameObject[] steers = {
			Box("steer1", 3.732554f, 2.219355f, 0, 2), Box("steer2", 6.623794f, 2.219355f, 0, 2),
			Box("steer3", 3.807655f, -0.3727344f, 0, 2), Box("steer4", 6.699459f, -0.3727344f, 0, 2),
			Box("factnextbtn", 10.5f, -3, 0, 2)
		};
		// All five Steerbtn, factnextbtn included, share one patch object and the same four steer
		// boxes.
		foreach (GameObject g in steers) {
			Steerbtn b = g.AddComponent<Steerbtn>();
			b.patch = patch;
			b.steer1 = steers[0];
			b.steer2 = steers[1];
			b.steer3 = steers[2];
			b.steer4 = steers[3];
		}
	}

	static void TruckSelection () {
		MainCamera(0, 18, -20, 20);
		GameObject bikes = Obj("Bikes", 0, 0, 0);
		// SelectCar's Bikes is the parent of the five trucks below.
		new GameObject("SelectCar").AddComponent<SelectCar>().Bikes = bikes;
		new GameObject("selectedBikeData").AddComponent<selectedBikeData>();
		Tex("mgames", 0.85f, 0.8f);
		Tex("title", 0.35f, 0.88f);
		Tex("home", 0.01f, 0.85f);
		Tex("PlayBtn", 0.85f, 0.62f);
		Tex("help", 0.01f, 0.62f);
		Box("nxt", 13.3f, 8, 0, 4);
		Box("prev", -13.3f, 8, 0, 4);
		for (int k = 1; k <= 5; k++) {
			// Trucks 1, 4 and 5 carry their own box collider; trucks 2 and 3 are plain objects
			// with a collider child, truck2Collider and truck3Col. All five stand at the origin of
			// Bikes, and each gets carRevolveAnim with y 1.
			GameObject truck = k == 1 || k >= 4 ? Box("truck" + k, 0, 0, 0, 8, bikes) : Obj("truck" + k, 0, 0, 0, bikes);
			if (k == 2) Box("truck2Collider", 0, 0, 0, 8, truck);
			if (k == 3) Box("truck3Col", 0, 0, 0, 8, truck);
			truck.AddComponent<carRevolveAnim>().y = 1;
		}
		// lock3, lock4 and lock5 sit at x 0.25, 0.4 and 0.55.
		for (int k = 3; k <= 5; k++) Tex("lock" + k, 0.15f * k - 0.2f, 0.3f, null, 128, 64, 0);
		Tex("fbshare", 0.4f, 0.02f, null, 128, 64, 0);
	}

	static void SettingsNew () {
		new GameObject("settingsnew").AddComponent<settingsnew>();
		foreach (string name in new[] { "home", "mute", "mgames", "fb", "moreAtTimu", "settingsTitle" }) Tex(name, 0.5f, -0.3f);
		// Runs after the loop, so the mute texture exists to be found.
		GameObject.Find("mute").AddComponent<mute>();
		Textures("BG", "board", "gplus", "setting", "vehicle", "google", "innerbox", "lBorad", "Achievements", "copyright", "webaddress");
	}

	static void Settings () {
		settings s = new GameObject("settings").AddComponent<settings>();
		s.selectedOverColor = Color.red;
		Tex("reset", 0.28f, -0.3f);
		Tex("home", 0.52f, -0.3f);
		// Here mute is one of the Textures, so its component is added after them.
		Textures("settingsBG", "production", "Mgames", "settingsTitle", "timuzlogo", "stuntmania", "G+", "web", "mute", "copyright", "FB", "twitter");
		GameObject.Find("mute").AddComponent<mute>();
	}

	static void LevelFail () {
		new GameObject("levelfail").AddComponent<levelfail>();
		foreach (string name in new[] { "home", "replay", "mgames" }) Tex(name, 1.2f, 0.5f);
		Textures("title", "board", "BG", "completetext", "facebook", "innerbox", "lvltext", "leveltext", "lBorad", "google", "Achievements");
	}

	/// A truck as the level prefabs hold it: named "truck", with a Rigidbody, a JControlledCar on
	/// four wheels (two in front), and children Driverposition and TruckLights. It faces -z, as
	/// the game's forward throttle and chase views take it.
	static GameObject Truck () {
		GameObject truck = new GameObject("truck");
		// Mass 1000 and a 3 x 3 x 8 box, with the long side along z.
		truck.AddComponent<Rigidbody>().mass = 1000;
		truck.AddComponent<BoxCollider>().size = new Vector3(3, 3, 8);
		JControlledCar car = truck.AddComponent<JControlledCar>();
		car.wheels = new JCar.WheelData[4];
		for (int i = 0; i < 4; i++) {
			car.wheels[i] = new JCar.WheelData();
			// Wheels 0 and 1 are front, at z -3 on the facing side; 2 and 3 are back, at z 3. Even
			// indexes stand at x -1.2 and odd ones at 1.2.
			car.wheels[i].front = i < 2;
			car.wheels[i].col = Obj("wheel" + i, i % 2 == 0 ? -1.2f : 1.2f, -1, i < 2 ? -3 : 3, truck).AddComponent<WheelCollider>();
		}
		Obj("Driverposition", -0.6f, 2, -2, truck);
		Obj("TruckLights", 0, 1, -4, truck);
		return truck;
	}

	static void Level (int level) {
		Camera camera = MainCamera(0, 20, -25, 20);
		// Only levels above 0 get newsmoothfollow on the camera.
		if (level > 0) camera.gameObject.AddComponent<newsmoothfollow>();
		Obj("camview1", 0, 25, -30);
		Obj("Playerpos", 0, 0, 0);
		Tex("driver", 0, 0, null, 128, 64, 0);
		Tex("pause", 0.9f, 0.85f);
		Tex("timerBG", 0.15f, 0.9f);
		Tex("start", 0.45f, 0.45f);
		// The pause page sits at depth 2 and its six children at depth 3.
		GameObject pause = Tex("pausescreen", 0, 0, null, 128, 64, 2).gameObject;
		pause.AddComponent<pausescreen>();
		foreach (string name in new[] { "BoardMain", "retry", "home", "mgames", "mute", "close" }) Tex(name, 0, 0, pause, 128, 64, 3);
		// Only one mute exists in a level: the pause page's child.
		GameObject.Find("mute").AddComponent<mute>();
		GameObject tryAgain = Obj("tryagainPageNew", 0, 0, 0);
		tryAgain.AddComponent<tryagainScreen>();
		foreach (string name in new[] { "tryagainText", "tryagainBtn", "tryagainHomeBtn", "tryMGamesBtn", "tryAgainBoard" }) Tex(name, 0, 0, tryAgain, 128, 64, 3);
		Obj("arw01ToBeHide", 0, 3, 20);
		// Levels 4 and 10 get two more arrows further along z, at 40 and 60.
		if (level == 4 || level == 10) {
			Obj("arw01ToBeHide2", 0, 3, 40);
			Obj("arw01ToBeHide3", 0, 3, 60);
		}
		if (level == 1) {
			Tex("helpPop", 0.3f, 0.3f, null, 128, 64, 0);
			Tex("instructionsPG", 0.2f, 0.6f, null, 128, 64, 0);
		}
		GameObject controls = Obj("NewPlayareabtns", 0, 0, 0);
		multitouch pedals = new GameObject("multitouch").AddComponent<multitouch>();
		// The pedals are children of NewPlayareabtns, 64 pixels square.
		pedals.Gbrake = Tex("brake", 0.72f, 0.1f, controls, 64, 64);
		pedals.GDrivee = Tex("drive", 0.85f, 0.1f, controls, 64, 64);
		Obj("steering", 100, 300, 0).AddComponent<steering>();
		swipe1 gear = Tex("gearset", 0.3f, 0.05f, null, 128, 64, 2).gameObject.AddComponent<swipe1>();
		// gearset points at swipe1's own texture; gear is a separate texture at the same point.
		gear.gearset = gear.guiTexture;
		gear.gear = Tex("gear", 0.3f, 0.05f);
		// All eight share one point far to the side, (-60, 0, 10).
		foreach (string name in new[] { "Cube1", "Cube2", "Cube3", "trigger7", "trigger8", "trigger9", "obstacle", "Destination" })
			Box(name, -60, 0, 10, 2);
		// The cars share wpobstacle.tyrespin; the first car, made last, updates last.
		for (int k = 6; k >= 1; k--) {
			// Car k stands at x -80 - 10k, from -90 for k 1 to -140 for k 6, and gets two
			// waypoints on its own x, at z 30 and 60.
			wpobstacle car = Box("straightMovingCars" + k, -80 - 10 * k, 0, 0, 3).AddComponent<wpobstacle>();
			car.waypoints = new[] { Obj("waypoint" + k + "a", -80 - 10 * k, 0, 30).transform, Obj("waypoint" + k + "b", -80 - 10 * k, 0, 60).transform };
			// Each car's tyre child is tagged tyre.
			Obj("tyre" + k, 0, -1, 1, car.gameObject).tag = "tyre";
		}
		new GameObject("tyrerotate").AddComponent<tyrerotate>();
		Resources.Add("startBtn", new Texture2D(1, 1));
		Resources.Add("ALLSTAR4_2", new Font());
		// Each truck prefab is a separate Truck(); Resources.Add takes it and its children out of
		// the scene, so only Load reaches them.
		for (int k = 1; k <= 5; k++) Resources.Add("truck" + k, Truck());
		// LEVEL0 alone gets the full car kit.
		if (level == 0) Track();
	}

	/// The car kit on LEVEL0: a truck standing in the scene with the dials, ports, ghosts and the
	/// alternative controls and car wired to it.
	static void Track () {
		GameObject truck = Truck();
		JControlledCar car = truck.GetComponent<JControlledCar>();
		// The recorder sits on the truck, and the spawner reads that same recorder.
		JRecordRoute record = truck.AddComponent<JRecordRoute>();
		truck.AddComponent<JFlipBack>();
		JSpawnGhosts spawn = truck.AddComponent<JSpawnGhosts>();
		spawn.record = record;
		GameObject ghost = Obj("ghost", 0, 0, 0);
		ghost.AddComponent<Rigidbody>().mass = 1000;
		spawn.original = ghost.AddComponent<JGhostCar>();
		spawn.original.playback = record;
		// The ghost is wired to play back the truck's recording first, then deactivated.
		ghost.SetActive(false);

		JDisplaySpeed speed = Obj("speedDial", 0, 0, 0).AddComponent<JDisplaySpeed>();
		speed.car = car;
		speed.dials = new Transform[4];
		// Four plain transforms serve as the speed dial's dials.
		for (int i = 0; i < 4; i++) speed.dials[i] = Obj("odometer" + i, 0, 0, 0).transform;
		Obj("rpmDial", 0, 0, 0).AddComponent<JDisplayRPM>().car = car;
		Obj("gearDial", 0, 0, 0).AddComponent<JDisplayGear>().car = car;
		Obj("gearModeDial", 0, 0, 0).AddComponent<JDisplayGearMode>().car = car;
		Obj("driveDial", 0, 0, 0).AddComponent<JDisplayDrive>().car = car;

		JFinish finish = Obj("finish", 0, 0, 200).AddComponent<JFinish>();
		finish.who = truck.rigidbody;
		finish.ports = new JPort[3];
		for (int i = 0; i < 3; i++) {
			// Ports sit at (20i, 0, 50(i + 1)): port0 at (0, 0, 50) and port2 at (40, 0, 150). nr
			// equals the array index, so PassPort counts them in array order.
			finish.ports[i] = Box("port" + i, 20 * i, 0, 50 * (i + 1), 4).AddComponent<JPort>();
			finish.ports[i].finish = finish;
			finish.ports[i].nr = i;
		}
		JShowDirection needle = Obj("needle", 0, 0, 0).AddComponent<JShowDirection>();
		needle.finish = finish;
		needle.car = car;
		// The teleport box at (100, 0, 0) gets dest (100, 5, 100).
		Box("teleport", 100, 0, 0, 4).AddComponent<JTeleport>().dest = Obj("dest", 100, 5, 100).transform;

		GameObject crate = Box("crate", -100, 0, 20, 2);
		crate.AddComponent<Rigidbody>().isKinematic = true;
		crate.AddComponent<JCollateralDamage>();
		Box("wall", -100, 0, 40, 2).AddComponent<JCollide>();
		GameObject bird = Obj("bird", 0, 30, 0);
		bird.AddComponent<AudioSource>();
		// Clip lengths are seconds: the AudioSource counts as playing for 1 s after squawk and 0.5
		// s after tweet.
		bird.AddComponent<JBird>().sounds = new[] { new AudioClip("squawk", 1), new AudioClip("tweet", 0.5f) };

		multitouch1 touch = new GameObject("multitouch1").AddComponent<multitouch1>();
		touch.GDrivee = Tex("touchDrive", 0.6f, 0.6f);
		touch.Gbrake = Tex("touchBrake", 0.45f, 0.6f);
		touch.Ggear = Tex("touchGear", 0.75f, 0.6f);
		touch.texture = Tex("touchWheel", 0.05f, 0.75f);
		Tex("multi", 0.1f, 0.5f, null, 128, 128).gameObject.AddComponent<multi>();
		// These world boxes share names with screen textures: brake also names a pedal texture
		// built in Level.
		Box("brake", 12, 5, 0, 4);
		Box("Drive", 20, 5, 0, 4);
		Box("Gear", 28, 5, 0, 4);

		// The alternative car hides a pause page of its own on waking.
		Tex("pausescreen", 0.3f, 0.3f, null, 128, 64, 2);
		GameObject car2 = Obj("car2", 30, 0, 0);
		car2.AddComponent<Rigidbody>().mass = 1000;
		player driver = car2.AddComponent<player>();
		driver.gearratio = new[] { 3f, 2f, 1.5f, 1f };
		WheelCollider[] wheels = new WheelCollider[4];
		// Wheels 0 and 1 are the front pair, here at z 2; even indexes stand at x -1 and odd ones
		// at 1. They then fill frontleft, frontright, rearleft and rearright in that order.
		for (int i = 0; i < 4; i++) wheels[i] = Obj("car2wheel" + i, i % 2 == 0 ? -1 : 1, -1, i < 2 ? 2 : -2, car2).AddComponent<WheelCollider>();
		driver.frontleft = wheels[0];
		driver.frontright = wheels[1];
		driver.rearleft = wheels[2];
		driver.rearright = wheels[3];
		Obj("Driverpositionnew", -0.5f, 2, 1, car2);

		new GameObject("testFile").AddComponent<testFile>();
		new GameObject("showarrowNow").AddComponent<showarrowNow>();
	}
}
