// The scene files' stand-in: each method builds one scene's objects and sets their inspector fields as
// the scene would, with blank placeholders for art. Register adds them in build order with the assets:
// the level data, the shared truck body material, the vehicle settings and the Resources prefabs.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Layer 8 gives the launchers a mask of 1 &lt;&lt; 8 = 256, so only this layer counts as
	/// terrain for them.
	/// </summary>
	const int terrainLayer = 8;
	static ZenviNia levels;
	static Material truckBody;
	static RCC_Settings carSettings;

	public static void Register () {
		levels = ScriptableObject.CreateInstance<ZenviNia> ();
		levels.name = "Levels";
		// One entry per level, in the same order as levelObjectives. Both hold ten entries to
		// match the ten level buttons, spawns and item groups below.
		levels.levelTimes = new int[] { 120, 240, 150, 180, 180, 210, 240, 240, 270, 300 };
		levels.levelObjectives = new string[] {
			"Drive the truck to the destination before the time runs out.",
			"Collect all ten trophies before the time runs out.",
			"Climb the snowy hill and reach the destination.",
			"Watch out for rolling stones on the way to the destination.",
			"Cross the mountain pass and reach the destination.",
			"Reach the destination through the forest road.",
			"Take the truck down the steep valley to the destination.",
			"Drive along the river bank to the destination.",
			"Cross the frozen lake and reach the destination.",
			"Make the long climb to the summit before the time runs out."
		};
		truckBody = new Material { name = "Truck Body" };
		carSettings = ScriptableObject.CreateInstance<RCC_Settings> ();
		// Both prefabs are registered under the one path "StonesLP".
		foreach (string name in new string[] { "Stone 1", "Stone 2" }) {
			GameObject prefab = new GameObject (name);
			prefab.AddComponent<Renderer> ();
			FallingStone stone = prefab.AddComponent<FallingStone> ();
			// These arrays are not created here. FallingStone must already hold them with at least
			// one slot, or these lines throw.
			stone.rollingSoundsArray [0] = new AudioClip { name = "Rolling" };
			stone.collisionSoundsArray [0] = new AudioClip { name = "Crash" };
			Engine.AddResource ("StonesLP", prefab);
		}
		Particles ("RollingStonePS", 20);
		Particles ("StoneCollisionPS", 60);
		// The order of these calls is the build order.
		Engine.AddScene ("splash", Splash);
		Engine.AddScene ("startMenu", StartMenu);
		Engine.AddScene ("shop", Shop);
		Engine.AddScene ("levelSelection", LevelSelection);
		Engine.AddScene ("loading", Loading);
		Engine.AddScene ("gamePlay", GamePlay);
	}

	static void Splash () {
		Obj ("SplashManager").AddComponent<SplashManager> ();
	}

	static void StartMenu () {
		GameObject ui = Obj ("Canvas");
		Obj ("SocailManager").AddComponent<SocailManager> ().loadingObject = Label ("Loading", "Loading...", ui).gameObject;
		DailyBounsManager bonus = Obj ("DailyBounsManager").AddComponent<DailyBounsManager> ();
		bonus.DailyBounsUI = Obj ("Daily Bouns", ui);
		bonus.bounsText = Label ("Bouns", "", bonus.DailyBounsUI);
		GameObject music = Obj ("Music");
		music.AddComponent<AudioSource> ().clip = new AudioClip { name = "Menu Music" };
		music.AddComponent<MusicManager> ();
	}

	static void Shop () {
		GameObject ui = Obj ("Canvas");
		GameObject showroom = Obj ("Showroom");
		string[] descriptions = { "Light and quick", "Balanced", "Strong on hills", "Heavy hauler" };
		SelectionManager selection = Obj ("SelectionManager").AddComponent<SelectionManager> ();
		selection.animHand = Obj ("Hand", ui);
		// The name of a scene added in Register. A name not registered there gives no scene to
		// load.
		selection.levelName = "levelSelection";
		selection.vehicles = new GameObject[4];
		selection.descriptions = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Only the first truck and its description start active, and index i of both arrays is
			// the same truck.
			selection.vehicles [i] = Obj ("Truck " + (i + 1), showroom, i == 0);
			selection.descriptions [i] = Label ("Description " + (i + 1), descriptions [i], ui).gameObject;
			selection.descriptions [i].SetActive (i == 0);
		}
		ColorManager paint = Obj ("ColorManager").AddComponent<ColorManager> ();
		paint.carBodyMaterial = truckBody;
		paint.colors = new Color[] { new Color (0.8f, 0.1f, 0.1f), new Color (0.1f, 0.3f, 0.8f), new Color (0.1f, 0.6f, 0.2f),
			new Color (0.9f, 0.8f, 0.1f), new Color (0.1f, 0.1f, 0.1f), new Color (1, 1, 1) };
		paint.ColorHolder = Obj ("Colors", ui);
		paint.VinalHolder = Obj ("Vinals", ui);
		paint.vinals = new GameObject[6];
		ColorLockManager locks = Obj ("ColorLockManager").AddComponent<ColorLockManager> ();
		locks.watchAdDailog = Label ("Watch Ad", "Watch an ad to unlock", ui).gameObject;
		// Ten slots hold only the locked buttons. Colors 2 to 6 go to 0 to 4 and vinals 2 to 6 go
		// to 5 to 9; e.g. i = 3 puts the color at 2 and the vinal at 7. The first color and vinal
		// are never locked and are not listed.
		locks.colorBTN = new GameObject[10];
		for (int i = 0; i < 6; i++) {
			paint.vinals [i] = Obj ("Vinal Decal " + (i + 1), showroom, i == 0);
			GameObject color = LockedButton ("Color " + (i + 1), paint.ColorHolder, i > 0);
			GameObject vinal = LockedButton ("Vinal " + (i + 1), paint.VinalHolder, i > 0);
			if (i > 0) {
				locks.colorBTN [i - 1] = color;
				locks.colorBTN [i + 4] = vinal;
			}
		}
	}

	static void LevelSelection () {
		GameObject ui = Obj ("Canvas");
		LevelLockManager levelLocks = Obj ("LevelLockManager").AddComponent<LevelLockManager> ();
		GameObject[][] stars = new GameObject[10][];
		// Nine slots hold levels 2 to 10 at 0 to 8. Level 1 has no lock.
		levelLocks.buttons = new GameObject[9];
		for (int i = 0; i < 10; i++) {
			GameObject button = LockedButton ("Level " + (i + 1), ui, i > 0);
			stars [i] = Stars (button);
			if (i > 0) {
				levelLocks.buttons [i - 1] = button;
			}
		}
		// Each level's three stars start inactive.
		levelLocks.OnStarsLevelOne = stars [0];
		levelLocks.OnStarsLevelTwo = stars [1];
		levelLocks.OnStarsLevelThree = stars [2];
		levelLocks.OnStarsLevelFour = stars [3];
		levelLocks.OnStarsLevelFive = stars [4];
		levelLocks.OnStarsLevelSix = stars [5];
		levelLocks.OnStarsLevelSeven = stars [6];
		levelLocks.OnStarsLevelEight = stars [7];
		levelLocks.OnStarsLevelNine = stars [8];
		levelLocks.OnStarsLevelTen = stars [9];
		Obj ("AdsManager").AddComponent<AdsManager> ();
	}

	static void Loading () {
		LoadingManager loading = Obj ("LoadingManager").AddComponent<LoadingManager> ();
		// Must match the gameplay scene's registered name.
		loading.LevelName = "gamePlay";
		loading.Slider = Obj ("Loading Bar", Obj ("Canvas")).AddComponent<Image> ();
		loading.Slider.fillAmount = 0;
	}

	static void GamePlay () {
		GameObject ui = Obj ("Canvas");
		GameObject world = Obj ("World");
		GameObject player = Obj ("Player");
		GameManager game = Obj ("GameManager").AddComponent<GameManager> ();
		TimeManager timer = Obj ("TimeManager").AddComponent<TimeManager> ();
		PlayerPositionManager positions = Obj ("PlayerPositionManager").AddComponent<PlayerPositionManager> ();
		TruckSwitchManager trucks = Obj ("TruckSwitchManager").AddComponent<TruckSwitchManager> ();
		WeatherManager weather = Obj ("WeatherManager").AddComponent<WeatherManager> ();
		Obj ("AdsManager").AddComponent<AdsManager> ();

		game.mGameSim = levels;
		game.mAudioSource = game.gameObject.AddComponent<AudioSource> ();
		game.bgMusic = new AudioClip { name = "Level Music" };
		game.levelCompleteSound = new AudioClip { name = "Level Complete" };
		game.mTimeManager = timer;
		game.mPlayerPosManager = positions;
		game.controlMenu = Obj ("Control Menu", ui);
		game.objectiveMenu = Obj ("Objective", ui);
		game.objText = Label ("Objective Text", "", game.objectiveMenu);
		game.pauseMenu = Obj ("Pause Menu", ui);
		game.levelFailedMenu = Obj ("Level Failed", ui);
		game.timesUp = Label ("Times Up", "Time's UP", ui).gameObject;
		game.levelCompleteMenu = Obj ("Level Complete", ui);
		game.cashEarn = Label ("Cash Earned", "", game.levelCompleteMenu);
		game.onStars = Stars (game.levelCompleteMenu);
		timer.mGameSim = levels;
		timer.mGameManager = game;
		timer.timeText = Label ("Time", "", ui);

		Text trophyCounter = Label ("Trophies", "", ui);
		trucks.trophyTEXT = trophyCounter.gameObject;
		trucks.Arrow = Obj ("Arrow", ui);
		trucks.btn6x = Obj ("6x Button", ui);
		trucks.btn4x = Obj ("4x Button", ui);
		trucks.streeing = Obj ("Steering", ui);
		trucks.btns = Obj ("Buttons", ui);
		trucks.tlit = Obj ("Tilt", ui);
		trucks.Map = Obj ("Map", ui).AddComponent<MapCanvasController> ();
		trucks.CarCam = Obj ("Car Camera");
		trucks.CarCam.AddComponent<RCC_Camera> ();
		trucks.mCarController = carSettings;
		// Each truck adds 500 torque, 500 rpm and 10 speed to the one before it.
		trucks.p1 = Truck ("Truck 1", player, 2000, 5000, 100);
		trucks.p2 = Truck ("Truck 2", player, 2500, 5500, 110);
		trucks.p3 = Truck ("Truck 3", player, 3000, 6000, 120);
		trucks.p4 = Truck ("Truck 4", player, 3500, 6500, 130);

		weather.rainImage = new Sprite { name = "Rain Icon" };
		weather.sunImage = new Sprite { name = "Sun Icon" };
		weather.btnImage = Obj ("Weather Button", ui).AddComponent<Image> ();
		weather.btnImage.sprite = weather.rainImage;
		weather.Rain = Obj ("Rain", world);
		weather.Snow = Obj ("Snow", world);
		weather.dirctionLight = Obj ("Directional Light", world).AddComponent<Light> ();

		// The terrain slopes down toward +z; the stones roll from the zone and the trap to the pile.
		GameObject terrain = Obj ("Terrain", world);
		terrain.layer = terrainLayer;
		// A 20 degree tilt about x makes the surface through the origin drop as z grows: y = -z *
		// tan 20.
		terrain.transform.rotation = Quaternion.Euler (20, 0, 0);
		terrain.AddComponent<BoxCollider> ();
		GameObject pile = Obj ("Stone Pile", world);
		// At z = 30 the tilted surface is at -30 * tan 20 = -10.92, so the pile sits on the
		// terrain.
		pile.transform.position = new Vector3 (0, -10.92f, 30);
		for (int i = 1; i <= 3; i++) {
			Obj ("Rock " + i, pile);
		}
		GameObject zone = Obj ("Stone Zone", world);
		zone.AddComponent<BoxCollider> ();
		// The zone's launcher emits on intervals, while the trap's emits only when called.
		zone.AddComponent<StoneTrigger> ().stoneLauncher = Launcher ("Stone Launcher", zone, pile, StoneLauncher.EmissionType.EmitWithIntervals);
		GameObject trap = Obj ("Stone Trap", world);
		// Set apart from the zone at the origin, so the two triggers do not overlap.
		trap.transform.position = new Vector3 (20, 0, 0);
		trap.AddComponent<BoxCollider> ();
		trap.AddComponent<TriggerCollider> ().stoneLauncher = Launcher ("Trap Launcher", trap, pile, StoneLauncher.EmissionType.EmitByCall);

		GameObject snowmen = Obj ("Snowmen", world);
		GameObject snowman = Obj ("Snowman", snowmen);
		snowman.AddComponent<BoxCollider> ();
		SnowManTriger breaker = snowman.AddComponent<SnowManTriger> ();
		breaker.snowManBodyParts = new GameObject[] { Obj ("Base", snowman), Obj ("Body", snowman), Obj ("Head", snowman) };
		foreach (GameObject part in breaker.snowManBodyParts) {
			part.AddComponent<SphereCollider> ().enabled = false;
		}
		CollisionManagement collisions = snowman.AddComponent<CollisionManagement> ();
		collisions.snowman = snowman;
		collisions.player = player;

		positions.mGameManager = game;
		positions.playerHolder = player;
		positions.blockOut = Obj ("Block Out", ui);
		positions.playerPositions = new GameObject[10];
		positions.levelItems = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			positions.playerPositions [i] = Obj ("Spawn " + (i + 1), world);
			// Spawns are 100 apart along x and turned 10 degrees more each; e.g. level 3 is at
			// (200, 0, -50) facing 20 degrees.
			positions.playerPositions [i].transform.position = new Vector3 (100 * i, 0, -50);
			positions.playerPositions [i].transform.rotation = Quaternion.Euler (0, 10 * i, 0);
			// Every level's items start inactive.
			GameObject items = positions.levelItems [i] = Obj ("Level " + (i + 1) + " Items", world, false);
			GameObject destination = Obj ("Destination", items);
			destination.AddComponent<BoxCollider> ();
			DestinationManager finish = destination.AddComponent<DestinationManager> ();
			finish.fireWorks = Obj ("Fire Works", destination);
			finish.DestinationCamra = Obj ("Destination Camera", destination);
			finish.carCamra = trucks.CarCam;
			// Matches the tag given to each truck in Truck.
			finish.Tag = "Player";
		}
		// The trophies belong to level 2 (index 1), whose objective is to collect all ten.
		TrophlyManager trophies = positions.levelItems [1].AddComponent<TrophlyManager> ();
		trophies.worldSnowMen = snowmen;
		trophies.trophyCounter = trophyCounter;
		for (int i = 1; i <= 10; i++) {
			GameObject trophy = Obj ("Trophy " + i, positions.levelItems [1]);
			trophy.AddComponent<BoxCollider> ();
			trophy.AddComponent<TrophyScript> ();
		}
	}

	/// <summary>
	/// A truck waits inactive until TruckSwitchManager chooses it; its front wheel is turned and
	/// sprung so that the steering wheel and suspension have something to follow.
	/// </summary>
	static GameObject Truck (string name, GameObject player, float torque, float rpm, float speed) {
		// Child of the player holder and inactive, so FindWithTag("Player") skips it until it is
		// chosen.
		GameObject truck = Obj (name, player, false);
		truck.tag = "Player";
		RCC_CarControllerV3 car = truck.AddComponent<RCC_CarControllerV3> ();
		car.engineTorque = torque;
		car.maxEngineRPM = rpm;
		car.maxspeed = speed;
		truck.AddComponent<Rigidbody> ();
		truck.AddComponent<BoxCollider> ();
		GameObject wheel = Obj ("Front Wheel", truck);
		wheel.transform.localPosition = new Vector3 (0, -0.3f, 1.5f);
		wheel.transform.localRotation = Quaternion.Euler (0, 20, 0);
		car.steeringDirection = wheel.transform;
		Obj ("Steering Wheel", truck).AddComponent<StreeingRotator> ().mCarControler = car;
		Obj ("Suspension", truck).AddComponent<GameSimeSuspension> ().wheel = wheel;
		VinalManager paint = truck.AddComponent<VinalManager> ();
		paint.CarBodyMateril = truckBody;
		paint.vinals = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			paint.vinals [i] = Obj ("Vinal " + (i + 1), truck);
		}
		return truck;
	}

	static GameObject Launcher (string name, GameObject parent, GameObject pile, StoneLauncher.EmissionType type) {
		GameObject go = Obj (name, parent);
		StoneLauncher launcher = go.AddComponent<StoneLauncher> ();
		// Reset runs before the fields are set, so any defaults it writes are replaced by the
		// lines below.
		go.SendMessage ("Reset");
		launcher.emissionType = type;
		launcher.targetPile = pile;
		launcher.terrainLayerMask = 1 << terrainLayer;
		return go;
	}

	static void Particles (string path, float rate) {
		GameObject prefab = new GameObject (path);
		prefab.AddComponent<ParticleSystem> ().emissionRate = rate;
		Engine.AddResource (path, prefab);
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		// Keeping local values means a new child sits at its parent's origin; e.g. each rock
		// starts at the pile's position.
		go.transform.SetParent (parent?.transform, false);
		// Parenting comes first so the active state is judged in the hierarchy. A child made
		// active under an inactive parent is not woken yet.
		go.SetActive (active);
		return go;
	}

	static Text Label (string name, string text, GameObject parent) {
		Text label = Obj (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static GameObject[] Stars (GameObject parent) {
		return new GameObject[] { Obj ("Star 1", parent, false), Obj ("Star 2", parent, false), Obj ("Star 3", parent, false) };
	}

	static GameObject LockedButton (string name, GameObject parent, bool locked) {
		GameObject button = Obj (name, parent);
		button.AddComponent<Button> ();
		// The label shows the button's own name.
		Label ("Label", name, button);
		if (locked) {
			// A locked button is marked by a child named "Lock".
			Obj ("Lock", button);
		}
		return button;
	}
}
