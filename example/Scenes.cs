// The scenes, built in code as the scene files would hold them, with no art, sound or models:
// scene 0 is the menu, scenes 1 and 2 the two maps. Objects whose Start reads another's state are
// made after it.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Level 0 builds the menu and every other index, negative ones included, builds the same map.
	/// Engine.Load calls this with building set, so no Awake runs in here. Load then wakes each
	/// object that is active in its hierarchy.
	/// </summary>
	public static void Build(int level)
	{
		if (level == 0) Menu();
		else Map();
	}

	/// <summary>
	/// Engine.objects takes each object in the order it is made here, and frames call Start and
	/// Update in that order. While building, an inactive object stays unawakened until a later
	/// SetActive(true).
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Sets the world position and ignores any parent, since the parent here only shapes the object
	/// tree.
	/// </summary>
	static GameObject At(this GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Discards the new component so calls can chain; use AddComponent where the component needs
	/// fields set.
	/// </summary>
	static GameObject With<T>(this GameObject go) where T : Component, new()
	{
		go.AddComponent<T>();
		return go;
	}

	static void Menu()
	{
		// The menu starts inactive, so its scripts get no Awake at load; Splash's loading
		// component holds it in Mainmenu.
		var menu = Make("MainMenu", active: false).With<AudioSource>();
		var main = menu.AddComponent<MainMenu>();
		main.MainPanel = Make("MainPanel", menu);
		main.LevelsPanel = Make("LevelsPanel", menu, false);
		main.AlphaPanel = Make("AlphaPanel", menu, false).With<CanvasRenderer>().With<Image>();
		main.loading = Make("LoadingPanel", menu, false);
		main.getReady = new AudioClip { name = "getReady" };
		main.LevelsButton = new GameObject[2];
		// The buttons are made active, but under the inactive LevelsPanel they stay inactive in
		// the hierarchy; Find and FindObjectsOfType skip them until the panel is shown.
		for (int i = 0; i < 2; i++)
		{
			main.LevelsButton[i] = Make("Level" + (i + 1) + "Button", main.LevelsPanel);
			main.LevelsButton[i].AddComponent<Button>().interactable = false;
		}
		Make("Splash").AddComponent<loading>().Mainmenu = menu;
	}

	static void Map()
	{
		var player = Make("Player");
		var gun = Make("M24_Gun", player);
		var rifle = gun.AddComponent<Gun>();
		// With MagazineSize left at 5, GunHanddle.Shoot fires five rounds, then a shot on an empty
		// gun reloads min(5, 15) = 5 rounds and leaves Clip at 10, so Clip feeds three reloads.
		rifle.AmmoIn = 5;
		rifle.Clip = 15;
		var hands = player.AddComponent<GunHanddle>();
		hands.gun = rifle;
		player.AddComponent<FPSInputController>().gunHanddle = hands;
		var feet = player.AddComponent<FPSCollision>();

		var canvas = Make("Canvas");
		// Every HUD part below sits under this inactive panel and stays hidden in the hierarchy
		// until InGameUI is activated.
		var hud = Make("InGameUI", canvas, false);
		var fade = Make("Fade", canvas);
		// StartButton starts hidden; OpenCloseObjectAnimation flips it to shown on the first call.
		fade.AddComponent<EasyTween>().part = Make("StartButton", fade, false);
		var ui = Make("UIController").With<AudioSource>();
		var uic = ui.AddComponent<UIController>();
		feet.UIController = ui;
		uic.Canvas = canvas;
		uic.fade = fade;
		uic.showCamUI = Make("ShowCamUI", canvas);
		uic.InGameUI = hud;
		uic.FPSInput = player;
		uic.Gun = gun;
		uic.AmmoText = Make("AmmoText", hud).With<Text>();
		uic.ScopeZoomSlider = Make("ScopeZoomSlider", hud, false).With<Slider>();
		uic.HealthBar = Make("HealthBar", hud).With<Image>();
		uic.EnemyAlertedText = Make("EnemyAlertedText", hud, false);
		uic.DriveMobUI = Make("DriveMobUI", hud, false);
		uic.PauseUI = Make("PauseUI", canvas, false);
		uic.LevelCompleteP = Make("LevelComplete", canvas, false);
		uic.LevelFailedP = Make("LevelFailed", canvas, false);
		uic.Level11Parts = new GameObject[15];
		// Part1 to Part15 have no parent and all start inactive.
		for (int i = 0; i < 15; i++) uic.Level11Parts[i] = Make("Part" + (i + 1), active: false);

		var objective = Make("ObjectiveText", canvas).With<Text>().With<AutoType>();

		foreach (var name in new[] { "Prison01", "Prison02", "Prison03", "Prison04", "Prisoner03" })
		{
			// Each root is tagged EnemyParent, and its child body is tagged Enemy. The body's
			// Hit_Body points back at the root, and Program's send finds the body's Collider for a
			// trigger argument.
			var root = Walker(name, "EnemyParent").With<RagdollHelper>().With<DamageManager>();
			// isRoam stays false, so this Enemy never moves despite its Speed.
			root.AddComponent<Enemy>().Speed = 1;
			Make(name + "_Body", root, tag: "Enemy").With<Collider>().AddComponent<Hit_Body>().RootObject = root;
		}
		Walker("stabpolice", "EnemyParent");
		Walker("Police", "Untagged");

		var manager = Make("GameManager");
		var gm = manager.AddComponent<GameManager>();
		gm.UIController = ui;
		gm.player = player;
		gm.objectiveText = objective;
		gm.gunShots = Make("GunShots", manager).AddComponent<AudioSource>();
		gm.playerDie = Make("PlayerDie", manager).AddComponent<AudioSource>();
		gm.scopeZoom = Make("ScopeZoom", manager).AddComponent<AudioSource>();
		gm.painFadeObj = Make("PainFade", active: false).With<AudioSource>().With<PainFade>();
		gm.painTexture = new Texture2D { name = "PainTexture" };
		gm.painFadeColor = new Color(0.221f, 0, 0, 0.44f);
		gm.endingshaska = Make("Ending", active: false);
		gm.prison = Make("Prisoner").With<Animator>();
		var prisoner = gm.prison.AddComponent<Enemy>();
		// Disabled, so Update is skipped. Once enabled with roaming on, it walks 1 unit a second
		// along +z: wait 2 gives 100 steps of 0.02 s, or 2 units.
		prisoner.enabled = false;
		prisoner.isRoam = true;
		prisoner.Speed = 1;
		gm.gateanimator = Make("Gate");
		gm.gateanimator.AddComponent<Animator>().enabled = false;
		Make("SniperHealth", canvas).AddComponent<healthhide>();

		var cam2 = Make("cam2", active: false);
		Make("LevelCam").AddComponent<camchange>().cam2 = cam2;
		Make("AS_ActionCamera").AddComponent<AS_ActionCamera>();
		var endingCamera = Make("EndingCamera", active: false);

		var weight = Make("Weight").At(0, 10, 40).With<ObjectCollision>();
		// While kinematic, AddForce leaves its velocity unchanged.
		weight.AddComponent<Rigidbody>().isKinematic = true;
		var knot = Make("Knot").At(0, 12, 40).With<SphereCollider>();
		var drop = knot.AddComponent<KnotHit>();
		drop.Knot = knot;
		drop.fall = weight;
		drop.torus = Make("Torus").At(0, 11, 40);
		drop.Camera = Make("CutsceneCamera", active: false);
		drop.GameUI = hud;

		var car = Make("Car", tag: "Car").At(20, 0, 0).With<Collider>().With<CarMove>();
		// The car's one waypoint lies straight ahead at z 100, and Escape at z 60 lies on that
		// line.
		car.AddComponent<guidance>().Waypoints = new[] { Make("CarWaypoint").At(20, 0, 100) };
		Make("EscapeTrigger").AddComponent<EnemyEscape>();
		Make("Escape").At(20, 0, 60).AddComponent<Collider>();
		var van = Make("Van").At(40, 0, 0).With<Rigidbody>();
		var vehicle = van.AddComponent<VehicleCol>();
		vehicle.endingcamera = endingCamera;
		vehicle.bloodparti = Make("Blood", active: false);
		vehicle.police = Make("VanPolice", active: false);
		vehicle.criminal = Make("Criminal", active: false);
		Make("Destination", tag: "Destination").AddComponent<Collider>();
		Make("FailZone").AddComponent<collidefailed>().endingcamera = endingCamera;
		Make("MobileZone", tag: "Mobile").AddComponent<Collider>();
		Make("SnowMobile").With<Rigidbody>().AddComponent<SnowMobileController>();

		var helicopter = Make("Helicopter").At(0, 50, -100);
		helicopter.AddComponent<HelicopterMove>().moveSpeed = 10;
		Make("Blades", helicopter).AddComponent<HelicopterBlades>().y = 90;
		Make("Radar").AddComponent<zindex>().speed = 2;
		Make("Flare").AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 90, 0);
		var demo = Make("DemoCamera").At(0, 0, -10).AddComponent<CFX_Demo_RotateCamera>();
		demo.speed = 30;
		demo.rotationCenter = Make("DemoCentre").transform;
		Make("Beacon").With<Renderer>().AddComponent<colourchange>();
		Make("Smoke").AddComponent<DestroyInSec>();

		var cutscene = Make("EndCutscene").AddComponent<EndCutscene>();
		cutscene.closeAtStart = new[] { Make("CutsceneTitle") };
		cutscene.active_at_end = new[] { Make("TheEnd", active: false) };
		cutscene.disable_at_end = new[] { Make("CutsceneView") };
		cutscene.time = 10;
		cutscene.timeScale = 1;

		var database = Make("ItemDatabase").AddComponent<InvDatabase>();
		database.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, maxItemLevel = 10 });
		database.items.Add(new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, maxItemLevel = 20 });
		database.items.Add(new InvBaseItem { id = 3, name = "Helmet", slot = InvBaseItem.Slot.Head, maxItemLevel = 30 });
		var hero = Make("Hero");
		var equipment = hero.AddComponent<InvEquipment>();
		// FindByID(99) finds no item, since the database holds only ids 1 to 3, so it returns
		// null.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 3, 99 };
		Make("RandomItemButton").AddComponent<EquipRandomItem>().equipment = equipment;
		Make("Gizmo").AddComponent<drawgizmos>().target = Make("GizmoTarget").At(0, 0, 5).transform;
	}

	/// <summary>A character that can walk its two waypoints when its guidance is switched on.</summary>
	static GameObject Walker(string name, string tag)
	{
		// guidance starts disabled, so it gets no Start or Update until enabled. Each walker's two
		// waypoints sit at the same two points, made as separate root objects so they stay put
		// while it moves.
		var root = Make(name, tag: tag).With<Animator>().With<CharacterController>();
		var walk = root.AddComponent<guidance>();
		walk.enabled = false;
		walk.Speed = 2;
		walk.runanim = "run";
		walk.Waypoints = new[] { Make(name + "_Waypoint1").At(0, 0, 10), Make(name + "_Waypoint2").At(10, 0, 10) };
		return root;
	}
}
