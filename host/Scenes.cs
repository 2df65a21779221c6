// The two scenes, built in code as their scene files would lay them out; art is left out.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	public static void Register()
	{
		Application.RegisterScene("Menu", Menu);
		Application.RegisterScene("Game", Game);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		g.transform.position = new Vector3(x, 0, z);
		g.SetActive(active);
		return g;
	}

	static UILabel Label(string name, GameObject parent = null, string text = "")
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static GameObject Button(string name, GameObject parent, string command)
	{
		GameObject button = Make(name, parent);
		button.AddComponent<ButtonHandler>().Command = command;
		return button;
	}

	// A UGUI button: its caption is its first child's Text.
	static GameObject TextButton(string name, GameObject parent)
	{
		GameObject button = Make(name, parent);
		Make("Text", button).AddComponent<Text>();
		return button;
	}

	static void Menu()
	{
		GameObject managers = Make("Managers");
		PropertyManager properties = managers.AddComponent<PropertyManager>();
		properties.MoreGamesURL = "https://example.com/more-games";
		properties.AppVersion = "1.0";
		properties.AppDate = "2026-12-13";
		properties.IsDebug = true;
		managers.AddComponent<ScreenManager>();
		managers.AddComponent<VehicleManager>();
		managers.AddComponent<ItemManager>();
		BottomDockManager docks = managers.AddComponent<BottomDockManager>();
		HelpScreenManager help = managers.AddComponent<HelpScreenManager>();
		Make("RightDock").AddComponent<RightDockManager>();

		GameObject camera = Make("Main Camera");
		camera.AddComponent<ConstantForce>();
		CameraMenuMovement movement = camera.AddComponent<CameraMenuMovement>();
		GameObject spotsRoot = Make("CameraSpots");
		Transform[] spots = new[] { "Menu", "VehicleSelect", "VehicleUpgrade", "Options", "Wheel", "Window", "Siren", "Engine" }
			.Select((name, i) => Make(name, spotsRoot, true, 2 * i, i - 10).transform).ToArray();
		for (int i = 0; i < spots.Length; i++) spots[i].rotation = Quaternion.Euler(0, 15 * i, 0);
		camera.transform.position = spots[0].position;
		movement.MenuTargetPos = spots[0];
		movement.VehicleSelectTargetPos = spots[1];
		movement.VehicleUpgradeTargetPos = spots[2];
		movement.OptionsPos = spots[3];
		movement.WheelPos = spots[4];
		movement.WindowPos = spots[5];
		movement.SirenPos = spots[6];
		movement.EnginePos = spots[7];

		GameObject bottom = Make("BottomDock");
		GameObject Dock(string name, out UITweener tween)
		{
			GameObject dock = Make(name, bottom, false);
			tween = dock.AddComponent<UITweener>();
			return dock;
		}
		GameObject root = docks.BottomDock_Root = Dock("Root", out docks.BottomDock_Root_Tween);
		Button("Play", root, "GoMainMenu");
		Button("Options", root, "GoOptions");
		Button("MoreGames", root, "MoreGames");
		HelpButtonHandler helpButton = Make("Help", root).AddComponent<HelpButtonHandler>();
		helpButton.HelpTitle = "How to play";
		helpButton.HelpBody = "Buy a vehicle, upgrade it\nand drive.";
		helpButton.HelpResume = "Tap to resume";
		GameObject menu = docks.BottomDock_Menu = Dock("Menu", out docks.BottomDock_Menu_Tween);
		Button("Vehicles", menu, "GoVehiclePurchase");
		Button("Upgrades", menu, "GoVehicleUpgrades");
		Button("Back", menu, "GoRootMenu");
		Make("Drive", menu).AddComponent<LoadLevelOnClick>().levelName = "Game";
		GameObject vehicles = docks.BottomDock_VehiclePurchase = Dock("VehiclePurchase", out docks.BottomDock_VehiclePurchase_Tween);
		Button("Purchase", vehicles, "PurchaseVehicle");
		Button("Equip", vehicles, "EquipVehicle");
		Button("Back", vehicles, "GoMainMenu");
		GameObject upgrades = docks.BottomDock_VehicleUpgrades = Dock("VehicleUpgrades", out docks.BottomDock_VehicleUpgrades_Tween);
		Button("Purchase", upgrades, "PurchaseItem");
		Button("Equip", upgrades, "EquipItem");
		Button("Back", upgrades, "GoMainMenu");
		GameObject options = docks.BottomDock_Options = Dock("Options", out docks.BottomDock_Options_Tween);
		Button("Reset", options, "ResetGameData");
		Button("Back", options, "GoRootMenu");
		docks.VehicleList = Make("VehicleList", bottom);
		docks.UpgradeList = Make("UpgradeList", bottom);
		Button("Return", docks.UpgradeList, "ReturnUpgrades");

		help.HelpScreen = Make("HelpScreen", null, false);
		help.HelpScreenTween = help.HelpScreen.AddComponent<UITweener>();
		help.TitleLabel = Label("Title", help.HelpScreen);
		help.MainLabel = Label("Main", help.HelpScreen);
		help.ResumeLabel = Label("Resume", help.HelpScreen);
		Make("Close", help.HelpScreen).AddComponent<HelpButtonHandler>().DoClose = true;
		Label("DebugLabel").gameObject.AddComponent<DebugHandler>();
		Label("FPS").gameObject.AddComponent<FPSInfo>();

		// The NGUI examples.
		GameObject uiCamera = Make("UI Camera");
		uiCamera.layer = LayerMask.NameToLayer("UI");
		uiCamera.AddComponent<Camera>().cullingMask = 1 << uiCamera.layer;
		uiCamera.AddComponent<UICamera>();
		GameObject window = Make("Window", null, true, 4);
		window.layer = uiCamera.layer;
		window.AddComponent<WindowAutoYaw>();
		Make("Spin").AddComponent<SpinWithMouse>();
		Make("Pan").AddComponent<PanWithMouse>();
		GameObject lookAt = Make("LookAt");
		lookAt.AddComponent<LookAtTarget>().target = Make("Target", lookAt, true, 10).transform;
		Label("Link", null, "Read the [url=https://example.com/help]online help[/url] here").gameObject.AddComponent<OpenURLOnClick>();
		GameObject slider = Make("Slider");
		slider.AddComponent<UIProgressBar>();
		slider.AddComponent<UISliderColors>().sprite = slider.AddComponent<UISprite>();
		GameObject tutorial = Make("Tutorial");
		Tutorial5 tutorial5 = tutorial.AddComponent<Tutorial5>();
		Make("Tween1", tutorial).AddComponent<UITweener>();
		Make("Tween2", tutorial).AddComponent<UITweener>();
		Make("Speed", tutorial).AddComponent<UIProgressBar>().onChange.Add(new EventDelegate(tutorial5.SetDurationToCurrentProgress));
		GameObject picker = Make("Picker");
		GameObject swatch = Make("Swatch", picker);
		swatch.AddComponent<UISprite>();
		picker.AddComponent<UIColorPicker>().onChange.Add(new EventDelegate(swatch.AddComponent<SetColorPickerColor>().SetToCurrent));
	}

	static void Game()
	{
		GameObject manager = Make("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		manager.AddComponent<FuelManager>();
		GameObject prefabs = Make("Prefabs", null, false);
		game.Vehicle_Prefab = Make("Vehicle (Tank 1-6)", prefabs, true, 300);
		game.Vehicle_Prefab.AddComponent<Rigidbody>();
		GameObject body = Make("Tank 4x4 (GTA style)", game.Vehicle_Prefab);
		for (int i = 1; i <= 7; i++) Make("CarBody" + i, body);
		game.UIRoot_Prefab = Make("UI Root", prefabs);
		Label("Messages", game.UIRoot_Prefab).gameObject.AddComponent<PlayerMessages>();
		Label("FPS", game.UIRoot_Prefab).gameObject.AddComponent<FPSInfo>();
		string[] radioButtons = { "Station1", "Station2", "Station3", "Power" };
		for (int i = 0; i < radioButtons.Length; i++)
		{
			GameObject button = Make(radioButtons[i], game.UIRoot_Prefab);
			button.AddComponent<UIButton>();
			button.AddComponent<Radio_Handler>().selectedProperty = (Radio_Handler.selectedButton)i;
			Label("Label", button, radioButtons[i]);
		}
		game.OutOfFuel_Prefab = Label("OutOfFuel", prefabs, "Out of fuel!").gameObject;

		GameObject radio = Make("Radio");
		radio.AddComponent<AudioSource>();
		radio.AddComponent<Radio_Manager>().Stations = Enumerable.Range(1, 3).Select(i => new AudioClip { name = "Station " + i }).ToArray();

		GameObject camp = Make("Camp");
		camp.AddComponent<collectableManager>();
		RandomCollectableSpawner spawner = camp.AddComponent<RandomCollectableSpawner>();
		ArrowWaypointMapping arrow = camp.AddComponent<ArrowWaypointMapping>();
		GameObject waypoints = Make("Waypoints", camp);
		arrow.ArrowWaypoint.Add(Make("Waypoint1", waypoints, true, 0, 200).transform);
		arrow.ArrowWaypoint.Add(Make("Waypoint2", waypoints, true, 400, 0).transform);
		arrow.ArrowWaypoint.Add(Make("Waypoint3", waypoints, true, -100, -400).transform);
		arrow.ArrowWaypoint.Add(Make("Waypoint_RO", waypoints, true, 60, 60).transform);
		GameObject spawns = Make("Spawns", camp);
		spawner.activeSpawns.Add(Make("Spawn1", spawns, true, -20, 0).transform);
		spawner.activeSpawns.Add(Make("Spawn2", spawns, true, 250, 50).transform);

		GameObject player = Make("Player");
		player.layer = LayerMask.NameToLayer("Player");
		Rigidbody playerBody = player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		GameObject water = Make("Water");
		water.AddComponent<Collider>().isTrigger = true;
		water.AddComponent<waterGravity>().player = playerBody;

		GameObject canvas = Make("MainCanvas");
		PurchaseHandler purchases = Make("PurchaseHandlerGO").AddComponent<PurchaseHandler>();
		purchases.gMainCanvas = canvas;
		purchases.TankBtns = Enumerable.Range(1, 7).Select(i => TextButton("TankBtn" + i, canvas)).ToArray();
		purchases.gTotalMiles = Make("TotalMiles", canvas);
		purchases.gTotalMiles.AddComponent<Text>();
		purchases.gPurchaseScreen = Make("PurchaseScreen", canvas, false);
		purchases.TankImages = Enumerable.Range(1, 7).Select(i => Make("TankImage" + i, purchases.gPurchaseScreen)).ToArray();
		purchases.gPurchaseTitle = Make("Title", purchases.gPurchaseScreen);
		purchases.gPurchaseTitle.AddComponent<Text>();

		purchases.gGarage = Make("GarageCanvas", null, false);
		Make("txtConnection", purchases.gGarage).AddComponent<Text>();
		purchases.GarageHandlerGO = Make("GarageHandlerGO", purchases.gGarage);
		GarageHandler garage = purchases.GarageHandlerGO.AddComponent<GarageHandler>();
		garage.TankBtns = Enumerable.Range(1, 7).Select(i => TextButton("BtnTank" + i, purchases.GarageHandlerGO)).ToArray();
		garage.TankNames = Enumerable.Range(1, 7).Select(i => Make("TankName" + i, purchases.GarageHandlerGO)).ToArray();
		foreach (GameObject name in garage.TankNames) name.AddComponent<Text>().text = name.name;
		garage.gTankShop = Make("Shop", purchases.GarageHandlerGO);
		garage.TankBodies = Enumerable.Range(1, 7).Select(i => Make("TankBody" + i, garage.gTankShop)).ToArray();
		garage.BtnBuy = Make("BtnBuy", purchases.GarageHandlerGO);
		garage.BtnSelect = Make("BtnSelect", purchases.GarageHandlerGO);
		garage.gTitle = Make("Title", purchases.GarageHandlerGO);
		garage.gTitle.AddComponent<Text>();
	}
}
