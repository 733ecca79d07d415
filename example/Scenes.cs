/*
 * Builds each scene's objects for Engine.Load, which runs the builder and only afterwards wakes
 * the active behaviours. Each builder clears Host.buttons, makes objects through Obj, registers
 * tappable ones through Button and fills the scripts' public fields. Engine starts and updates
 * behaviours in the order AddComponent is called, so the order of creation here is the order of
 * Update. A Button aimed at a script finds the script's method by the button's name when tapped,
 * so the name must match a public parameterless method of that script.
 */
using System;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// The game's three scenes, built in code as their scene files would hold them: the objects that the
/// scripts' public fields name, their components, the inspector values and the buttons. Missing art
/// is a blank placeholder with a name. Objects are made in the order their scripts update.
/// </summary>
public static class Scenes
{
	public static void MainMenu()
	{
		// Without this, the previous scene's buttons, still active on their own, would stay
		// tappable.
		Host.buttons.Clear();
		var menu = Obj("MainMenu").AddComponent<MainMenuController>();
		menu.TrainCost1 = 500;
		menu.TrainCost2 = 1000;
		menu.TrainCost3 = 2000;
		menu.Ad = Obj("Ad");
		menu.intro = Obj("intro");
		menu.MainSelection = Obj("MainSelection");
		// Each button calls the MainMenuController method of the same name.
		foreach (string name in new[] { "MenuPlay", "SettingsButton", "StoreBtn", "MoreGames" }) Button(menu.MainSelection, name, menu);

		menu.LevelSelection = Obj("LevelSelection");
		menu.Levels = new GameObject[20];
		// Levels[i] is named L(i+1), so Levels[0] is L1 and Levels[19] is L20. Tap ignores a level
		// whose collider is off, and Show prints the sprite's alpha.
		for (int i = 0; i < 20; i++) {
			menu.Levels[i] = Button(menu.LevelSelection, "L" + (i + 1), menu);
			menu.Levels[i].AddComponent<BoxCollider>();
			menu.Levels[i].AddComponent<UISprite>();
		}
		Button(menu.LevelSelection, "LevelSelBack", menu);
		Button(menu.LevelSelection, "UnlockAllLevelBtn", menu);

		menu.TrainSel = Obj("TrainSel");
		// As a child, SelCam is active only while TrainSel is.
		menu.SelCam = Obj("SelCam", menu.TrainSel);
		menu.SelCam.AddComponent<Animator>();
		menu.TrainSel1 = Obj("TrainSel1");
		menu.Next1 = Button(menu.TrainSel1, "next1", menu);
		// Built inactive: next2, next3 and the prev buttons cannot be tapped until something
		// activates them.
		menu.Next2 = Button(menu.TrainSel1, "next2", menu, false);
		menu.Next3 = Button(menu.TrainSel1, "next3", menu, false);
		menu.Prev1 = Button(menu.TrainSel1, "prev1", menu, false);
		menu.Prev2 = Button(menu.TrainSel1, "prev2", menu, false);
		menu.Prev3 = Button(menu.TrainSel1, "prev3", menu, false);
		menu.Buy1 = Button(menu.TrainSel1, "buy1", menu);
		menu.Buy2 = Button(menu.TrainSel1, "buy2", menu);
		menu.Buy3 = Button(menu.TrainSel1, "buy3", menu);
		menu.playnow = Button(menu.TrainSel1, "PlayNow", menu);
		menu.costy = Obj("Cost", menu.TrainSel1);
		menu.Cost = menu.costy.AddComponent<UILabel>();
		// Both spellings are registered, and each calls the method of exactly that name.
		foreach (string name in new[] { "TrainSelBack", "TrianSelBack", "UnlockAllTrainBtn" }) Button(menu.TrainSel1, name, menu);

		menu.SettingsMenu = Obj("SettingsMenu");
		menu.mute = Button(menu.SettingsMenu, "MuteSound", menu);
		menu.unmute = Button(menu.SettingsMenu, "UnMute", menu, false);
		foreach (string name in new[] { "ShareBtn", "SettingsBack", "Home" }) Button(menu.SettingsMenu, name, menu);

		menu.StoreMenu = Obj("StoreMenu");
		var store = menu.StoreMenu.AddComponent<purchaseMenu>();
		var products = menu.StoreMenu.AddComponent<InAppProductManager>();
		// Each pack button runs the product manager's method first, then the store menu's.
		store.Noads = Button(menu.StoreMenu, "adspack", () => { products.adspack(); store.NoADS(); });
		store.Noads.AddComponent<UISprite>();
		store.Unlocklevels = Button(menu.StoreMenu, "levelspack", () => { products.levelspack(); store.UnLockAllLevels(); });
		store.Unlocktrains = Button(menu.StoreMenu, "trainspack", () => { products.trainspack(); store.UnlockAllTrains(); });
		store.coinsUnlock = Button(menu.StoreMenu, "coinspack", () => { products.coinspack(); store.Coins(); });
		Button(menu.StoreMenu, "Storebackbtn", menu);

		menu.ShareMenuu = SharePanel("ShareMenu");
		Button(menu.ShareMenuu, "ShareBtnBack", menu);
		menu.Audio = Obj("Audio");
		menu.Audio.AddComponent<AudioSource>();
		menu.loadingScr = Obj("Loading");
		Obj("SoundOn").AddComponent<SoundOn>();
		var coins = Obj("Coins");
		coins.AddComponent<UILabel>();
		coins.AddComponent<Coins>();
	}

	public static void GamePlay()
	{
		Host.buttons.Clear();
		// The trains come first: a gear press is read by their CarController before GearTest's Update.
		var player = Train("Player", "Player", 30000);
		// CarUserControl goes on the player and CarAIControl on the enemy; each drives the
		// CarController on its own object.
		var control = player.AddComponent<CarUserControl>();
		player.AddComponent<AudioListener>();
		player.AddComponent<AudioSource>();
		player.AddComponent<TrainAllign>();
		var models = player.AddComponent<TrianDetails>();
		models.Train = new GameObject[4];
		for (int i = 0; i < 4; i++) models.Train[i] = Obj("Train" + i, player);
		var engine = Obj("Engine", player);
		// The single material lets Show read materials[0]. Each of TextureChange's five fields
		// gets a material whose texture has the same name.
		engine.AddComponent<MeshRenderer>().materials = new[] { new Material { name = "EngineBody" } };
		var paint = engine.AddComponent<TextureChange>();
		paint.Glass = Art("Glass");
		paint.eng1 = Art("Engine1");
		paint.eng2 = Art("Engine2");
		paint.eng3 = Art("Engine3");
		paint.eng4 = Art("Engine4");

		var enemy = Train("Enemy", "enemy", 25000);
		var driver = enemy.AddComponent<CarAIControl>();
		// HingeJoint's useLimits starts true, so Show prints limits on until a script changes it.
		Obj("Coupling", enemy).AddComponent<HingeJoint>();

		var mainCam = Obj("MainCam");
		// Once something plays MainCamAnimStartState, the animator moves to MainCamIdleState after
		// 1 s, that is 60 frames.
		mainCam.AddComponent<Animator>().Exit("MainCamAnimStartState", 1, "MainCamIdleState");
		var introCam = Obj("IntroCam");
		var light = Obj("Light").AddComponent<Light>();
		var sparks = Obj("Sparks").AddComponent<SparkTest>();
		sparks.w1 = Obj("w1", sparks.gameObject);
		sparks.w2 = Obj("w2", sparks.gameObject);
		sparks.w3 = Obj("w3", sparks.gameObject);
		sparks.w4 = Obj("w4", sparks.gameObject);
		sparks.w5 = Obj("w5", sparks.gameObject);
		sparks.w6 = Obj("w6", sparks.gameObject);
		var fade = Obj("Fade").AddComponent<Fade>();
		fade.FadeObj = Obj("FadeSprite", fade.gameObject).AddComponent<UISprite>();
		// A UISprite starts at alpha 1, so the fade sprite is set fully transparent here.
		fade.FadeObj.alpha = 0;
		var gauge = Obj("Gauge");
		gauge.AddComponent<UISlider>();
		var dial = Obj("GaugeDial");

		var game = Obj("GameController");
		var gear = game.AddComponent<GearTest>();
		var hud = Obj("HUD");
		gear.GearObj = gauge;
		gear.TrainPlayer = player;
		gear.MainCam = mainCam;
		gear.guage = dial;
		gear.Gear = Obj("Gear", hud).AddComponent<UILabel>();
		gear.Display = Obj("Display", hud).AddComponent<UILabel>();
		gear.Speed = Obj("Speed", hud).AddComponent<UILabel>();
		gear.cc = player.GetComponent<CarController>();
		gear.Con = control;
		gear.CA = driver;
		gear.SP = sparks;
		Obj("Needle", dial).AddComponent<NeedleSCR>().GT = gear;
		var dashboard = hud.AddComponent<DashboardController>();
		dashboard.CC = gear.cc;
		dashboard.CU = control;
		dashboard.GearUp = Obj("GearUp", hud);
		// GearDown starts hidden while GearUp shows.
		dashboard.GearDown = Obj("GearDown", hud, false);
		// These call DashboardController methods of exactly these names; Load calls GearTest's.
		Button(hud, "GeaarUp", dashboard);
		Button(hud, "GeaarDown", dashboard);
		Button(hud, "Load", gear);

		// Added after GearTest on the same object, so it updates after GearTest. Levels[i] is
		// Level(i+1).
		var levels = game.AddComponent<LevelController>();
		levels.DirLight = light;
		levels.Levels = new GameObject[20];
		for (int i = 0; i < 20; i++) levels.Levels[i] = Obj("Level" + (i + 1));
		var sky = Obj("Sky");
		var intro = game.AddComponent<introScript>();
		intro.introcam = introCam;
		intro.maincam = mainCam;
		// introScript receives the HUD and the sky object as its ToDisable list.
		intro.ToDisable = new[] { hud, sky };
		var tutorial = game.AddComponent<TutorialSCR>();
		tutorial.AccelTut = Obj("AccelTut");
		Button(tutorial.AccelTut, "Method1", tutorial);
		tutorial.GearTut = Obj("GearTut");
		Button(tutorial.GearTut, "Method2", tutorial);
		var pause = game.AddComponent<PauseController>();
		Button(hud, "pausebtn", pause);
		pause.PauseMenu = Obj("PauseMenu");
		foreach (string name in new[] { "PlayBtn", "PauseBack", "Restart", "Share", "MoreGames" }) Button(pause.PauseMenu, name, pause);
		pause.mute = Button(pause.PauseMenu, "Mute", pause);
		// Mutee starts hidden beside Mute.
		pause.unmute = Button(pause.PauseMenu, "Mutee", pause, false);
		pause.shareMenu = Obj("PauseShare");
		Button(pause.shareMenu, "ShareBack", pause);
		pause.TrainAudio = player;
		pause.Loadn = Obj("Loading");

		// The skybox object wakes with the HUD, after LevelController has stored this race's SelectLevel.
		var skybox = sky.AddComponent<skyboxScr>();
		// Skybox[i] is the material Sky(i+1), so Skybox[0] is Sky1.
		skybox.Skybox = new Material[20];
		for (int i = 0; i < 20; i++) skybox.Skybox[i] = Art("Sky" + (i + 1));

		// Triggers are the targets of Host's enter, stay and exit commands. For example, enter
		// Boost Player sends OnTriggerEnter with the player's BoxCollider.
		var boost = Trigger("Boost").AddComponent<AddingForce>();
		boost.Train = new[] { player };
		boost.Con = control;
		boost.cc = gear.cc;
		boost.GT = gear;
		var jump = Trigger("Jump").AddComponent<Testt>();
		jump.MainCam = mainCam;
		jump.JumpCam = Obj("JumpCam");
		jump.jumpcam1 = Obj("JumpCam2");
		// Cube hangs under Jump, so it hides with the trigger.
		jump.cubeObj = Obj("Cube", jump.gameObject);
		jump.cubeObj.AddComponent<HingeJoint>();
		Trigger("JumpSpark").AddComponent<JumpSparkSCR>().SPT = sparks;
		var tunnel = Trigger("Tunnel").AddComponent<TunnelCam>();
		tunnel.MainCam = mainCam;
		tunnel.Tunnelcam = Obj("TunnelCam");
		Trigger("Derail").AddComponent<ContactColl>();
		var finish = Trigger("Finish").AddComponent<FinishTest>();
		finish.MainCam = mainCam;
		finish.FinishCam = Obj("FinishCam");
		finish.FinishCam.AddComponent<Animator>();
		finish.FinishCam.AddComponent<FinishCam>();
	}

	public static void Result()
	{
		Host.buttons.Clear();
		var result = Obj("Result").AddComponent<ResultScr>();
		result.coins = new int[21];
		// coins[i] = 100 + 50 i over 21 entries: coins[0] is 100, coins[1] is 150, coins[20] is
		// 1100.
		for (int i = 0; i <= 20; i++) result.coins[i] = 100 + 50 * i;
		result.Pass = Obj("Pass");
		// AudioSource reports playing from creation until Stop is called.
		result.Pass.AddComponent<AudioSource>();
		result.Fail = Obj("Fail");
		result.Fail.AddComponent<AudioSource>();
		result.ReslStatus = Obj("Status");
		result.TC = Obj("TotalCoins", result.ReslStatus).AddComponent<UILabel>();
		var earned = Obj("EarnedCoins", result.ReslStatus);
		earned.AddComponent<UILabel>();
		earned.AddComponent<EarnedCoins>();
		result.Playbtn = Button(result.ReslStatus, "Play", result);
		result.Retrybtn = Button(result.ReslStatus, "Retry", result);
		Button(result.ReslStatus, "Home", result);
		Button(result.ReslStatus, "Sharemnuu", result);
		// A second ShareMenu, built like the main menu's, with its own back button.
		result.shareMen = SharePanel("ShareMenu");
		Button(result.shareMen, "ShareBack", result);
		result.Loadn = Obj("Loading");
		result.Ad = Obj("Ad");
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		// Parent is set before SetActive. A child of an inactive parent stays inactive in the
		// hierarchy even when its own flag is true.
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>A button named after the handler it calls, on the target or in the action.</summary>
	static GameObject Button(GameObject panel, string name, Action onClick, bool active = true)
	{
		var button = Obj(name, panel, active);
		// Registration order is the order in which Tap searches.
		Host.buttons.Add(new System.Collections.Generic.KeyValuePair<GameObject, Action>(button, onClick));
		return button;
	}

	static GameObject Button(GameObject panel, string name, MonoBehaviour target, bool active = true)
	{
		// The method is looked up by name on each tap, public ones only. An exception inside it
		// arrives wrapped in TargetInvocationException, which Tap prints.
		return Button(panel, name, () => target.GetType().GetMethod(name).Invoke(target, null), active);
	}

	static GameObject SharePanel(string name)
	{
		var panel = Obj(name);
		var share = panel.AddComponent<ShareMenu>();
		// Each network button calls the ShareMenu method named after it.
		foreach (string network in new[] { "Facebook", "Instagram", "Youtube", "Twitter" }) Button(panel, network, share);
		return panel;
	}

	static GameObject Train(string name, string tag, float torque)
	{
		var train = Obj(name);
		train.tag = tag;
		train.AddComponent<Rigidbody>().mass = 5000;
		train.AddComponent<BoxCollider>();
		var drive = train.AddComponent<CarController>();
		// With traction fixed at 0.2, CarController's Start keeps 80% of this torque. Player's
		// 30000 becomes 24000, which on a mass of 5000 adds 4.8 m/s for each second of full
		// throttle; the enemy's 25000 gives 4.0.
		drive.m_FullTorqueOverAllWheels = torque;
		drive.m_TractionControl = 0.2f;
		return train;
	}

	static GameObject Trigger(string name)
	{
		var trigger = Obj(name);
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		return trigger;
	}

	/// <summary>
	/// Material and texture share the name, which Show prints for a renderer's texture and for the
	/// skybox.
	/// </summary>
	static Material Art(string name) { return new Material { name = name, mainTexture = new Texture { name = name } }; }
}
