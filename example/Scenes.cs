// The scenes and prefabs of the game, built as the editor had them: each scene holds the objects its
// scripts find by name or take in public fields, with GUITextures at distinct screen positions.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Hands Host one builder per scene name and registers two textures and a font as resources.
	/// Each builder makes its scene's objects from scratch.
	/// </summary>
	public static void Register()
	{
		Host.Scene("Menu", Menu);
		Host.Scene("settingsnew", Settings);
		Host.Scene("levelselectionpage", LevelSelection);
		Host.Scene("TruckSelection", TruckSelection);
		Host.Scene("Store", Store);
		Host.Scene("Loading", LoadingScene);
		// All ten LEVELn names share the Level builder, which tells LEVEL1 apart by the loaded
		// scene name.
		for (int i = 1; i <= 10; i++)
			Host.Scene("LEVEL" + i, Level);
		Host.Scene("levelcomplete", LevelComplete);
		Host.Scene("Gamewin", LevelComplete);
		Host.Scene("levelfail", LevelFailScene);
		Host.Resource("Up", new Texture2D { name = "Up" });
		Host.Resource("Down", new Texture2D { name = "Down" });
		Host.Resource("verdana", new Font { name = "verdana" });
	}

	// An object, under parent when given, at local position (0, 0, 0).
	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
			// Reset after parenting because the parent setter keeps the world position. A new
			// child of an object at (2, 0, 0) would otherwise sit at local (-2, 0, 0).
			g.transform.localPosition = Vector3.zero;
		}
		return g;
	}

	// Placed at (x, y, z) from its parent (or the world).
	static GameObject At(GameObject g, float x, float y, float z)
	{
		// This is the local position, so for a child it is relative to the parent. The same object
		// is returned so calls can be chained.
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// A GUITexture at viewport point (x, y), scale 0, with a pixel inset of w x h (1280x480 layout).
	static GameObject Tex(string name, float x, float y, float w = 100, float h = 60, GameObject parent = null)
	{
		GameObject g = At(Obj(name, parent), x, y, 0);
		// Zero scale makes the screen rect exactly the pixel inset, with its corner at the
		// viewport point. On a 1280x480 screen, Tex("X", 0.5f, 0.05f) covers x 640 to 740 and y 24
		// to 84.
		g.transform.localScale = Vector3.zero;
		GUITexture t = g.AddComponent<GUITexture>();
		t.texture = new Texture2D { name = name };
		t.pixelInset = new Rect(0, 0, w, h);
		return g;
	}

	static GameObject Text(string name, float x, float y)
	{
		GameObject g = At(Obj(name), x, y, 0);
		// The GUIText starts with empty text, so show prints text "" for it until a script fills
		// it in.
		g.AddComponent<GUIText>();
		return g;
	}

	static TextMesh Mesh(string name, float x, float y)
	{
		// Returns the TextMesh rather than the object, ready to assign to a script's TextMesh
		// field.
		return At(Obj(name), x, y, 0).AddComponent<TextMesh>();
	}

	// A 3D object drawn with one material (what iTween fades).
	static GameObject Model(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject g = At(Obj(name, parent), x, y, z);
		g.AddComponent<Renderer>().material = new Material { name = name };
		return g;
	}

	// A 3D button: Onbtnclick acts by the object's name.
	static GameObject Btn(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = Model(name, x, y, z);
		g.AddComponent<Onbtnclick>();
		return g;
	}

	// First in every scene: the sounds and the ads plug-in.
	static void Common()
	{
		// Every builder calls Common first. Each scene therefore has a gameConfigs object and a
		// Menusounds object with an AudioSource, which show lists as audio Menusounds.
		GameObject g = Obj("Menusounds");
		g.AddComponent<AudioSource>();
		Menusounds m = g.AddComponent<Menusounds>();
		m.titlesound = Clip("titlesound");
		m.btnsnds = Clip("btnsnds");
		m.playbg = Clip("playbg");
		m.goodsfallingsnd = Clip("goodsfallingsnd");
		m.crashsnd = Clip("crashsnd");
		m.levelfailsnd = Clip("levelfailsnd");
		Obj("gameConfigs").AddComponent<gameConfigs>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static void InApps()
	{
		// Only Menu, LevelSelection, TruckSelection and Store call this, so only those scenes have
		// the purchase object.
		Obj("OBMENOInApps").AddComponent<OBMENOInApps>().allSkus = new string[] {
			"com.calvivia.hillclimbtransporter2.noads",
			"com.calvivia.hillclimbtransporter2.unlockalltrucks",
			"com.calvivia.hillclimbtransporter2.unlockalllevels",
			"com.calvivia.hillclimbtransporter2.alltrucksandlevels" };
	}

	static void Menu()
	{
		Common();
		// Fills the whole 1280x480 layout from the bottom-left corner.
		Tex("TEX_TITLE_BG", 0, 0, 1280, 480);
		Tex("TEX_TITLE", 0.3f, 0.6f, 500, 100);
		// Menu_Construction slides these in to x 0.05, 0.15, 0.275 and 0.5.
		Tex("BTN_SETTINGS", -0.3f, 0.05f);
		Tex("RATE_US", -0.3f, 0.05f);
		Tex("BTN_PLAY", -0.3f, 0.05f, 200);
		Tex("BTN_MORE_GAMES", -0.3f, 0.05f);
		Tex("BTN_STORE", 0.7f, 0.05f);
		Tex("BTN_REMOVE_ADS", 0.85f, 0.05f);
		Tex("TEX_TOTAL_SCORE", 0.75f, 0.85f, 200);
		Text("TOTAL_SCORE", 0.8f, 0.9f);
		Obj("Menu_Construction").AddComponent<Menu_Construction>();
		GameObject f = Model("fade");
		f.AddComponent<fade>().playiCon = Model("playiCon");
		InApps();
	}

	static void Settings()
	{
		Common();
		Steersetting s = Obj("Steersetting").AddComponent<Steersetting>();
		s.rightsteer = Model("rightsteer", 2);
		s.leftsteer = Model("leftsteer", -2);
		// The mute object carries both the mute script and mute_sprite. soundon and soundoff are
		// its children, and mute_sprite keeps just one of them active.
		GameObject m = Model("mute", 0, -2);
		m.AddComponent<mute>();
		mute_sprite ms = m.AddComponent<mute_sprite>();
		ms.soundon = Model("soundon", 0, 0, 0, m);
		ms.soundoff = Model("soundoff", 0, 0, 0, m);
		Btn("steeringbtn", 0, 2);
		Btn("steeringnext", 4, -4);
		Btn("homebtn", -4, -4);
	}

	static void LevelSelection()
	{
		Common();
		Obj("levels").AddComponent<levels>();
		Btn("homebtn", -4, -4);
		Btn("BTN_UNLOCK_LEVELS", 4, -4);
		InApps();
	}

	static void TruckSelection()
	{
		Common();
		At(Obj("Camera"), 0, 1, -5).AddComponent<Camera>();
		GameObject bikes = At(Obj("Bikes"), 0, 0, 0);
		bikes.AddComponent<carRevolveAnim>().y = 1;
		Model("nxt", 3, 0, 0);
		Model("prev", -3, 0, 0);
		for (int i = 2; i <= 5; i++)
			Model("lock" + i, 30 * (i - 1), 1, 0);
		Tex("TEX_TOTAL_SCORE", 0.75f, 0.85f, 200);
		Text("TOTAL_SCORE", 0.8f, 0.9f);
		// SelectCar moves these to x 0.41-0.49 for a locked truck, else to 1.4.
		Tex("BTN_BUY", 1.4f, 0.1f);
		Tex("TEX_COINSBASE", 1.4f, 0.3f);
		Text("CAR_PRICE", 1.4f, 0.35f);
		Tex("BTN_STORE", 0.85f, 0.05f);
		SelectCar s = Obj("SelectCar").AddComponent<SelectCar>();
		s.homebtn = Btn("homebtn", -4, 13);
		s.storebtn = Btn("storebtn", -2, 13);
		s.titlesel = Model("titlesel", 0, 18);
		s.Back_btn = Btn("Back_btn", 4, 18);
		s.moregamesbtn = Btn("moregamesbtn", 2, 13);
		s.BTN_UNLOCK_TRUCKS = Btn("BTN_UNLOCK_TRUCKS", 4, 13);
		s.Bikes = bikes;
		s.next = new GUIStyle();
		s.prev = new GUIStyle();
		// The play button carries selectedBikeData, whose OnMouseDown takes the truck on show and
		// loads the Loading scene.
		Model("play", 0, -2).AddComponent<selectedBikeData>();
		InApps();
	}

	static void Store()
	{
		Common();
		store_anim s = Obj("store_anim").AddComponent<store_anim>();
		s.homebtn = Btn("homebtn", -4, 2);
		s.moregamesbtn = Btn("moregamesbtn", 4, 2);
		// Four buy buttons sit at x -6, -2, 2 and 6. Each has its noaddsbg background one unit
		// behind it, at z 1.
		s.buybtn = Btn("buybtn", -6, 0);
		s.buybtn1 = Btn("buybtn1", -2, 0);
		s.buybtn2 = Btn("buybtn2", 2, 0);
		s.buybtn3 = Btn("buybtn3", 6, 0);
		s.store_title = Model("store_title", 0, 6);
		s.noaddsbg = Model("noaddsbg", -6, 0, 1);
		s.noaddsbg1 = Model("noaddsbg1", -2, 0, 1);
		s.noaddsbg2 = Model("noaddsbg2", 2, 0, 1);
		s.noaddsbg3 = Model("noaddsbg3", 6, 0, 1);
		Btn("Back_btn", -6, 4);
		InApps();
	}

	static void LoadingScene()
	{
		Common();
		loadRotater r = Obj("loadRotater").AddComponent<loadRotater>();
		r.bg = Model("bg");
		// The two TextMeshes have different names, loadingTxt and loadingTxt2, so a lookup by name
		// tells them apart.
		r.loadingTxt = Mesh("loadingTxt", 0, -2);
		BribeviaLoading b = Obj("BribeviaLoading").AddComponent<BribeviaLoading>();
		b.timuzlogo = Model("timuzlogo", 0, 3);
		b.plystore = Model("plystore", 3, 3);
		b.loadingTxt = Mesh("loadingTxt2", 0, -3);
		// Loading.Start asks for Loading.levelName two seconds after it starts, which is 120
		// frames at 60 a second.
		Obj("Loading").AddComponent<Loading>();
	}

	// levelcomplete and Gamewin; the last level has no next one.
	static void LevelComplete()
	{
		Common();
		gamewin_anim g = Obj("gamewin_anim").AddComponent<gamewin_anim>();
		g.homebtn = Btn("homebtn", -4, 0);
		g.moregamesbtn = Btn("moregamesbtn", 4, 0);
		g.leaderboardbtn = Btn("leaderboardbtn", -2, 5);
		g.achivementsbtn = Btn("achivementbtn", 2, 5);
		g.gamewin_title = Model("gamewin_title", 0, 8);
		g.scoreDisp = Mesh("scoreDisp", 0, 2);
		g.BonusDisp = Mesh("BonusDisp", 0, 3);
		g.lvlscoreDisp = Mesh("lvlscoreDisp", 0, 4);
		g.goodsscoreDisp = Mesh("goodsscoreDisp", 0, 5);
		// The name is read while the scene is built, so this only tells Gamewin apart if
		// loadedLevelName already names the scene being built. The lower-case compare accepts any
		// case.
		if (Application.loadedLevelName.ToLower() != "gamewin")
			Btn("nextbtn", 2, -2);
		Btn("replaybtn", -2, -2);
		Btn("facebookBTN", 0, -4);
	}

	static void LevelFailScene()
	{
		Common();
		Btn("replaybtn", -2, -2);
		Btn("homebtn", 2, -2);
		Btn("backboardbig1", 0, 2);
	}

	static void Level()
	{
		Common();
		GameObject cam = At(Obj("Camera"), 0, 10, -20);
		cam.AddComponent<Camera>();
		cam.AddComponent<newsmoothfollow>();
		Obj("Playerpos");
		Tex("timerpatch", 0, 0, 200);
		// pause is a child of newplayerbtns, the object pausescreen finds by name and hides. At
		// viewport (0.9, 0.85) it sits near the top right.
		Tex("pause", 0.9f, 0.85f, 60, 40, Obj("newplayerbtns"));
		// newplayerbtns is made on the line above, so it already exists when the pausescreen
		// component is added.
		Tex("pausescreen", 0, 0, 640, 240).AddComponent<pausescreen>();
		// JControlledCar places the fail page's parts by insets from these positions.
		GameObject fail = Obj("levelfailpage");
		// All six fail-page parts start at viewport (0, 0) under levelfailpage, so deactivating
		// levelfailpage hides them together.
		Tex("lvlfailbgbig", 0, 0, 1280, 480, fail);
		Tex("levelfailbg", 0, 0, 800, 400, fail);
		Tex("replay", 0, 0, 100, 60, fail);
		Tex("homebtn", 0, 0, 100, 60, fail);
		Tex("lvlfailtitle", 0, 0, 300, 60, fail);
		Tex("mgamesbtn", 0, 0, 100, 60, fail);
		// Only LEVEL1 gets the six help textures and Gear1, all at one point. The upper-case
		// compare accepts level1 as well.
		if (Application.loadedLevelName.ToUpper() == "LEVEL1")
		{
			for (int i = 1; i <= 6; i++)
				Tex("TEX_HELP_0" + i, 0.3f, 0.4f, 400, 100);
			Tex("Gear1", 0.25f, 0.35f);
		}
		Obj("Light");
		Obj("Blast Prefab");
		Obj("CameraReverse").AddComponent<Camera>();
		Obj("blastsound");
		Obj("standby");
		GameObject controls = Obj("controls");
		// The pedals, wheel and gear set are children of controls, so hiding controls hides them
		// all.
		multitouch mt = controls.AddComponent<multitouch>();
		mt.accelerator = Tex("accelerator", 0.65f, 0.05f, 100, 150, controls).guiTexture;
		mt.brake = Tex("brake", 0.55f, 0.05f, 100, 150, controls).guiTexture;
		// steerworking puts the wheel at x 0.8, or 0.05 for a left-hand setting.
		Tex("steeringwheel", 0.8f, 0.05f, 200, 200, controls).AddComponent<steerworking>();
		GameObject gearset = Tex("gearset", 0.35f, 0.05f, 100, 150, controls);
		changetexture ct = gearset.AddComponent<changetexture>();
		ct.gear = Obj("gear", gearset);
		ct.gear.transform.localScale = Vector3.zero;
		ct.gearset = gearset.guiTexture;
		Obj("Drag2").AddComponent<Drag2>();
		// Course points lie along negative z: obstacle at -100, stonetrigger1 at -150, stonehitter
		// at -180, gate at -250, mine at -300 and Destination at -500.
		At(Obj("Destination"), 0, 0, -500);
		At(Obj("obstacle"), 10, 0, -100);
		Obj("road");
		At(Obj("road_DeadPoint"), 30, -5, -200);
		At(Obj("mine"), -10, 0, -300);
		At(Obj("stonetrigger1"), 0, 0, -150).AddComponent<StoneTrigger>();
		At(Obj("stonehitter"), 0, 0, -180);
		GameObject stone = At(Obj("fallingstone"), 5, 20, -190);
		// Inactive from the start, so GameObject.Find misses it. The trucks reach it through
		// fallingston, and show NAME reaches it through its fallback search.
		stone.SetActive(false);
		GameObject gate = At(Obj("gate"), 0, 0, -250);
		gate.AddComponent<OnColidergateFun>().gaterod = Model("gaterod", 0, 2, 0, gate);
		// The prefabs hold this scene's falling stone, so they are made here.
		for (int i = 1; i <= 5; i++)
			Truck("truck" + i, stone);
	}

	/// <summary>
	/// Builds one truck under name and registers it as a resource. The level makes truck1 to
	/// truck5, the form of name that selectedBikeData.selectedbike takes.
	/// </summary>
	static void Truck(string name, GameObject stone)
	{
		GameObject root = Obj(name);
		JControlledCar car = root.AddComponent<JControlledCar>();
		car.camsymbol = new Texture2D { name = "camsymbol" };
		car.fallingston = stone;
		// AddForce divides the force by this mass, so a force changes the truck's velocity by a
		// thousandth of itself.
		root.AddComponent<Rigidbody>().mass = 1000;
		root.AddComponent<JFlipBack>();
		Model("truck", 0, 1, 0, root);
		Obj("Driverposition", root).transform.localPosition = new Vector3(0, 2.5f, 1);
		Obj("CubeCamara", root).transform.localPosition = new Vector3(0, 6, 12);
		Obj("topviewcamera", root).transform.localPosition = new Vector3(0, 25, 0);
		Obj("sidecoliders", root);
		string[] wheelNames = { "FL", "FR", "RL", "RR" };
		car.wheels = new WheelData[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject w = Obj(wheelNames[i], root);
			// For wheel i, even i sits on the left at x -1 and odd i on the right at x 1, and i of
			// 0 or 1 sits at z -2. So FL is at (-1, 0.5, -2) and RR at (1, 0.5, 2).
			w.transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, 0.5f, i < 2 ? -2 : 2);
			// front marks FL and FR, the wheels JCar steers. Which wheels get motor torque depends
			// on JCar's wheelDrive.
			car.wheels[i] = new WheelData { col = w.AddComponent<WheelCollider>(), front = i < 2 };
			Model("tyre" + wheelNames[i], 0, 0, 0, w).AddComponent<tyrerotate>();
		}
		for (int i = 1; i <= 5; i++)
			Model("goods" + i, 0, 2, i - 3, root).AddComponent<Objhit>();
		JDisplaySpeed speed = Obj("speedneedle", root).AddComponent<JDisplaySpeed>();
		speed.car = car;
		speed.dials = new Transform[4];
		for (int i = 0; i < 4; i++)
			speed.dials[i] = Obj("dial" + (i + 1), root).transform;
		Obj("rpmneedle", root).AddComponent<JDisplayRPM>().car = car;
		Obj("gearneedle", root).AddComponent<JDisplayGear>().car = car;
		Obj("gearmode", root).AddComponent<JDisplayGearMode>().car = car;
		Obj("drivemode", root).AddComponent<JDisplayDrive>().car = car;
		Host.Resource(name, root);
	}
}
