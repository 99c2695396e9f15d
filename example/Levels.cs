/*
 * Builds every level in code. Register maps four level names to builder methods, with Credits and
 * ScoreMenu sharing one, and each builder creates objects, attaches components and fills their
 * fields with references to one another. The helpers stack: Make sets parent, local position and
 * scale; Visible adds a mesh renderer with a new material named after the object; Button adds a
 * collider and a GUIBtn subtype on a 2×1×1 box; Prefab deactivates an object so it serves only as
 * a template.
 */
using System.Linq;
using UnityEngine;

//I livelli costruiti in codice come Unity li caricherebbe dalla scena: posizioni semplici, materiali vuoti
public static class Levels
{
	/// <summary>
	/// Trigger turns these into masks with 1 &lt;&lt; layer, giving 256 for enemies and 512 for the
	/// floor. Objects placed on a layer and the triggers watching them must use the same constant.
	/// </summary>
	const int EnemyLayer = 8, FloorLayer = 9;

	public static void Register()
	{
		Engine.AddLevel("Menu", Menu);
		Engine.AddLevel("Credits", BackToMenu);
		Engine.AddLevel("ScoreMenu", BackToMenu);
		Engine.AddLevel("Scene", Scene);
	}

	//Posizione locale (mondo se non ha padre) e grandezza
	static GameObject Make(string name, Transform parent, float x, float y, float z, float w = 1, float h = 1, float d = 1)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(w, h, d);
		return go;
	}

	/// <summary>
	/// Every call returns a new Material, so objects share one only where the same reference is
	/// passed on, as with powerBarMat and beaverGrayMat.
	/// </summary>
	static Material Mat(string name) { return new Material { name = name }; }

	static GameObject Visible(string name, Transform parent, float x, float y, float z, float w = 1, float h = 1, float d = 1)
	{
		GameObject go = Make(name, parent, x, y, z, w, h, d);
		// The material takes the object's name, which Host.Show prints after the renderer state.
		go.AddComponent<MeshRenderer>().material = Mat(name);
		return go;
	}

	static T Button<T>(string name, Transform parent, float x, float y, float z) where T : GUIBtn, new()
	{
		GameObject go = Visible(name, parent, x, y, z, 2, 1, 1);
		// Hit and Overlaps size the box from localScale, so a button's clickable box is 2×1×1 even
		// under a scaled parent such as OptionsMenu.
		go.AddComponent<Collider>();
		return go.AddComponent<T>();
	}

	static GameObject Prefab(GameObject go)
	{
		// Deactivated objects are left out of Host.Show, which lists only active ones.
		go.SetActive(false);
		return go;
	}

	static GUIListener Listener(string name, Transform parent, float x, float y, float z, float size)
	{
		GameObject cam = Make(name, parent, x, y, z);
		// With the 480-pixel screen height this gives 480 / (2 × 5) = 48 pixels per unit, so the
		// view spans about ±8.3 units across and ±5 units up.
		cam.AddComponent<Camera>().orthographicSize = size;
		GUIListener listener = cam.AddComponent<GUIListener>();
		listener.GUI00Pos = Make("GUI00Pos", parent, 0, 0, 0);
		listener.GUI11Pos = Make("GUI11Pos", parent, 0, 0, 0);
		return listener;
	}

	static TextMesh Text(string name, Transform parent, float x, float y)
	{
		return Visible(name, parent, x, y, 0, 0.5f, 0.5f, 0.5f).AddComponent<TextMesh>();
	}

	static TriggerWatcher Trigger(string name, Transform parent, float x, float y, float z, float w, float h, float d, int layer)
	{
		GameObject go = Make(name, parent, x, y, z, w, h, d);
		go.AddComponent<Collider>().isTrigger = true;
		TriggerWatcher watcher = go.AddComponent<TriggerWatcher>();
		watcher.collideLayers = 1 << layer;
		return watcher;
	}

	static GameObject[] Boards(string name, float y, int count)
	{
		// The boards sit in a row to the right. For example, three boards land at x 30, 50 and 70,
		// each 16×10, well outside the menu camera's ±8.3-unit view at x 0.
		return Enumerable.Range(0, count).Select(i => Visible(name + i, null, 30 + 20 * i, y, 0, 16, 10, 0.1f)).ToArray();
	}

	static void Menu()
	{
		GUIListener listener = Listener("Main Camera", null, 0, 0, -10, 5);
		StartGame start = Button<StartGame>("StartGame", null, 0, 3.5f, 0);
		Options options = Button<Options>("Options", null, 0, 2, 0);
		Story story = Button<Story>("Story", null, -5, 0, 0);
		Help help = Button<Help>("Help", null, 5, 0, 0);
		Button<Credits>("Credits", null, -5, -3.5f, 0);
		Button<MenuScore>("MenuScore", null, 5, -3.5f, 0);

		//Il pannello delle opzioni sta fuori dallo schermo finché non si clicca Options
		options.menu = Visible("OptionsMenu", null, 0, -12, -1, 12, 8, 0.1f);
		// OutPos matches the panel's starting point, and inPos brings it to y -1, inside the
		// ±5-unit view.
		options.outPos = Make("OptionsOut", null, 0, -12, -1);
		options.inPos = Make("OptionsIn", null, 0, -1, -1);
		options.startgame = start.gameObject;
		options.movespeed = 5;
		MuteBtn mute = Button<MuteBtn>("MuteBtn", options.menu.transform, 0, 2.5f, 0);
		mute.mutedMat = Mat("muted");
		mute.notMutedMat = Mat("notMuted");
		SoundOptions sound = Make("SoundOptions", options.menu.transform, 0, 0, 0).AddComponent<SoundOptions>();
		sound.volSliderStart = new Vector3(-3, 0, 0);
		sound.volSliderSize = new Vector3(6, 0.5f, 0);
		sound.skin = new GUISkin();
		sound.cam = listener.camera;
		sound.muter = mute;
		Button<Back>("Back", options.menu.transform, 0, -2.5f, 0).options = options.gameObject;

		//I fogli della storia e dell'aiuto, lontani dal menu; Next, Back e Return seguono la camera
		story.storyBoards = Boards("StoryBoard", 0, 3);
		story.movespeed = 5;
		story.help = help.gameObject;
		help.helpBoards = Boards("HelpBoard", -20, 2);
		help.movespeed = 5;
		help.story = story.gameObject;
		// Parented to the camera at local z 9, these buttons start at world z -1, in front of the
		// boards at z 0, so a ray from the camera at z -10 meets them first.
		NextButton next = Button<NextButton>("NextBtn", listener.transform, 6, -4, 9);
		next.story = story.gameObject;
		next.help = help.gameObject;
		next.mr = next.GetComponent<MeshRenderer>();
		BackButton back = Button<BackButton>("BackBtn", listener.transform, -6, -4, 9);
		back.story = story.gameObject;
		back.help = help.gameObject;
		back.mr = back.GetComponent<MeshRenderer>();
		ReturnButton ret = Button<ReturnButton>("ReturnBtn", listener.transform, 0, -4, 9);
		ret.story = story.gameObject;
		ret.help = help.gameObject;
		ret.mr = ret.GetComponent<MeshRenderer>();
	}

	static void BackToMenu()
	{
		Listener("Main Camera", null, 0, 0, -10, 5);
		Button<GUIChangeScene>("Menu", null, 0, -3.5f, 0).scene = "Menu";
	}

	static GameObject Axe(string name)
	{
		GameObject go = Prefab(Visible(name, null, 0, 0, 0));
		go.AddComponent<Animator>();
		go.AddComponent<Collider>().isTrigger = true;
		go.AddComponent<ChainsawBolas>().speed = 15;
		return go;
	}

	static GameObject PowerButton(string name, PowerUpManager.PowerUps power)
	{
		GUIPowUpBtn button = Button<GUIPowUpBtn>(name, null, 0, 0, 0);
		button.power = power;
		button.gameObject.AddComponent<GUIPowUpBtnDecay>().lifeTime = 4;
		return Prefab(button.gameObject);
	}

	static EnemySpawner.SpawnAux Enemy<T>(string name, int weight, float speed, int score, int damage) where T : Enemy, new()
	{
		GameObject go = Prefab(Visible(name, null, 0, 0.5f, 0));
		go.layer = EnemyLayer;
		go.AddComponent<Collider>();
		// Only JumpyEnemy gets gravity; for the other kinds useGravity is false.
		go.AddComponent<Rigidbody>().useGravity = typeof(T) == typeof(JumpyEnemy);
		go.AddComponent<Animator>();
		T enemy = go.AddComponent<T>();
		enemy.speedH = speed;
		enemy.baseScore = score;
		enemy.damage = damage;
		enemy.powerUpChance = 25;
		enemy.deathSpeedV = 3;
		// The Front trigger sits one unit toward -z, the direction the tracks run from z 30 to z
		// 0, and watches the enemy layer.
		enemy.front = Trigger("Front", go.transform, 0, 0, -1, 0.8f, 0.8f, 0.8f, EnemyLayer);
		return new EnemySpawner.SpawnAux { enemy = go, weight = weight };
	}

	static void Scene()
	{
		//Camera principale con la cinematica e la canzone
		GameObject main = Make("Main Camera", null, 0, 0, -20);
		main.AddComponent<Camera>().orthographicSize = 10;
		main.AddComponent<Animator>();
		CamCinematic cinematic = main.AddComponent<CamCinematic>();
		cinematic.song = main.AddComponent<AudioSource>();
		cinematic.animDelay = 1;
		cinematic.startDelay = 3;
		cinematic.endDelay = 3;
		cinematic.songSlow = 0.05f;

		//La GUI, lontana dal mondo, con la sua camera
		GameObject guiObject = Make("GUI", null, 100, 0, 0);
		Transform gui = guiObject.transform;
		cinematic.guiAnim = guiObject.AddComponent<Animator>();
		GUIListener listener = Listener("GUI Camera", gui, 0, 0, -10, 5);
		listener.textPrefab = Text("Text", null, 0, 0);
		listener.textPrefab.gameObject.AddComponent<TimeExpiration>();
		Prefab(listener.textPrefab.gameObject);
		// Order matters: index 5 is the LifeUpBtn that the two lines after this array configure.
		listener.powUpButtons = new[] {
			PowerButton("FrenzyBtn", PowerUpManager.PowerUps.frenzy),
			PowerButton("RPCBtn", PowerUpManager.PowerUps.rpc),
			PowerButton("DoubleShotBtn", PowerUpManager.PowerUps.doubleShot),
			PowerButton("DoubleMultiBtn", PowerUpManager.PowerUps.doubleMulti),
			PowerButton("BeaverBtn", PowerUpManager.PowerUps.beaverHorde),
			Prefab(Button<LifeUpBtn>("LifeUpBtn", null, 0, 0, 0).gameObject)
		};
		listener.powUpButtons[5].GetComponent<LifeUpBtn>().life = 20;
		listener.powUpButtons[5].AddComponent<GUIPowUpBtnDecay>().lifeTime = 4;

		//Pausa: il fondo scuro e il pannello delle opzioni
		GameObject darkener = Visible("Darkener", gui, 0, 0, 1, 17, 10, 0.1f);
		// The darkener is hidden at start; at z 1 it lies behind the GUI items at z 0 and the
		// panel at z -1.
		darkener.renderer.enabled = false;
		// The panel starts at local y -12, below the GUI camera's ±5-unit view, and moves between
		// the two marker transforms.
		MoveOptions panel = Visible("OptionsPanel", gui, 0, -12, -1, 12, 8, 0.1f).AddComponent<MoveOptions>();
		panel.inPos = Make("OptionsIn", gui, 0, 0, -1).transform;
		panel.outPos = Make("OptionsOut", gui, 0, -12, -1).transform;
		panel.speed = 0.2f;
		PauseMaster pause = Make("PauseMaster", null, 0, 0, 0).AddComponent<PauseMaster>();
		pause.darkener = darkener;
		pause.optionsMenu = panel;
		Button<GUIPauseBtn>("PauseBtn", gui, 7, 4, 0).darkener = darkener;

		//Punteggio, vite e pannello dei risultati
		ScoreLifeManager score = Make("ScoreLifeManager", null, 0, 0, 0).AddComponent<ScoreLifeManager>();
		score.scoreTxt = Text("Score", gui, -6, 4.5f);
		score.hiScoreTxt = Text("HiScore", gui, -6, 3.8f);
		Transform result = Make("ResultPanel", gui, 0, -2, 0).transform;
		score.scoreTxtResult = Text("ScoreResult", result, -2, 0);
		score.hiScoreTxtResult = Text("HiScoreResult", result, 2, 0);
		Button<GUIChangeScene>("MenuBtn", result, 0, -1.5f, 0).scene = "Menu";
		GameObject lives = Make("Lives", gui, 6, 4.5f, 0);
		score.livesSprite = lives.AddComponent<SpriteRenderer>();
		lives.AddComponent<Animator>();
		// These are twenty sprites named lives5 to lives100 in steps of 5. Index 0 is lives5, and
		// index 19, shown at start, is lives100.
		score.sprites = Enumerable.Range(1, 20).Select(i => new Sprite { name = "lives" + i * 5 }).ToArray();
		score.livesSprite.sprite = score.sprites[19];
		score.ender = cinematic;
		score.GUIanim = cinematic.guiAnim;
		score.timeForResulHiScore = 0.5f;
		score.timeForResulScore = 1;
		score.timeForResulHiScoreCheck = 3;
		score.greaterHiScoreBlinkTime = 0.3f;
		score.scoreResulSpeed = 0.1f;

		//Jack, le sue asce e il bazooka
		GameObject jackObject = Make("Jack", null, 0, 0.5f, -2);
		jackObject.AddComponent<Animator>();
		jackObject.AddComponent<AudioSource>();
		jackObject.AddComponent<SoundPausable>();
		LaughSoundControl laugh = jackObject.AddComponent<LaughSoundControl>();
		laugh.volumeDropRate = 0.05f;
		laugh.enabled = false;
		AxeThrow jack = jackObject.AddComponent<AxeThrow>();
		jack.enabled = false;
		jack.throwHeight = Make("ThrowHeight", jackObject.transform, 0, 0, 1).transform;
		jack.bazooka = Visible("Bazooka", jackObject.transform, 0.5f, 0, 0);
		jack.bazooka.renderer.enabled = false;
		jack.chainsawBolasPrefab = Axe("ChainsawBolas");
		jack.rpcPrefab = Axe("RPC");
		jack.frenzyAxePrefab = Axe("FrenzyAxe");
		cinematic.player = jack;

		//I poteri, nella GUI: entrano da sinistra
		PowerUpManager powers = Make("PowerUpManager", null, 87.5f, -4, 0).AddComponent<PowerUpManager>();
		powers.exitPos = new Vector3(87.5f, -4, 0);
		powers.inPos = new Vector3(93.5f, -4, 0);
		powers.iconPos = new Vector3(92.5f, -4, 0);
		powers.powerBar = Visible("PowerBar", powers.transform, 1.5f, 0, 0);
		powers.powerBarMat = powers.powerBar.renderer.material;
		powers.moveSpeed = 10;
		powers.jack = jack;
		powers.beaverMat = Mat("beaver");
		powers.beaverGrayMat = Mat("beaverGray");
		BeaverHordeBtn beaverButton = Button<BeaverHordeBtn>("BeaverHordeBtn", gui, -7, -1.5f, 0);
		beaverButton.renderer.material = powers.beaverGrayMat;
		beaverButton.beaverCall = beaverButton.gameObject.AddComponent<AudioSource>();
		GameObject beaver = Prefab(Visible("Beaver", null, 0, 0, 0));
		beaver.AddComponent<Animator>();
		beaver.AddComponent<Collider>().isTrigger = true;
		beaver.AddComponent<Beaver>().speed = 8;
		beaverButton.beaver = beaver;
		powers.beaverButton = beaverButton.gameObject;

		//Il mondo: pavimento, tre corsie verso la casa, la fine delle corsie e il distruttore delle asce
		Visible("Floor", null, 0, -0.5f, 15, 20, 1, 40).AddComponent<Collider>().gameObject.layer = FloorLayer;
		// Three lanes at x -4, 0 and 4 each run from z 30 down to z 0, in front of the house at z
		// -5.
		Track[] tracks = new[] { -4f, 0, 4 }.Select((x, i) => new Track {
			start = Make("TrackStart" + i, null, x, 0.5f, 30).transform,
			end = Make("TrackEnd" + i, null, x, 0.5f, 0).transform }).ToArray();
		HouseLives house = Make("House", null, 0, 0.5f, -5).AddComponent<HouseLives>();
		house.treePlaces = Enumerable.Range(0, 4).Select(i => Make("TreePlace" + i, house.transform, -3 + 2 * i, 0, 0)).ToArray();
		GameObject destroyer = Make("BolasDestroyer", null, 0, 0.5f, 40, 200, 20, 2);
		destroyer.AddComponent<Collider>().isTrigger = true;
		destroyer.AddComponent<BolasDestroyer>();

		EnemySpawner spawner = Make("EnemySpawner", null, 0, 0, 0).AddComponent<EnemySpawner>();
		spawner.enabled = false;
		spawner.tracks = tracks;
		// At z -1 and 12 units wide, it spans x -6 to 6 and so covers all three lanes.
		spawner.laneEnd = Trigger("LaneEnd", null, 0, 0.5f, -1, 12, 2, 1, EnemyLayer);
		spawner.house = house;
		spawner.spawnRate = 0.5f;
		spawner.easierSpawnRate = 0.25f;
		spawner.getHarderRate = 20;
		spawner.getHarderSpawnAdd = 0.25f;
		spawner.easierPauseTimeCap = 5;
		// Index 1 is the jumpy enemy and index 3 is the Witch, which the lines below pick out by
		// position.
		spawner.enemies = new[] {
			Enemy<WalkyEnemy>("WalkyEnemy", 5, 3, 5000, 5),
			Enemy<JumpyEnemy>("JumpyEnemy", 2, 3.5f, 8000, 10),
			Enemy<DivideyEnemy>("DivideyEnemy", 2, 2.5f, 6000, 10),
			Enemy<WalkyEnemy>("Witch", 1, 2, 10000, 15)
		};
		spawner.enemies[3].enemy.GetComponent<Enemy>().blocksShot = true;
		GameObject jumpy = spawner.enemies[1].enemy;
		jumpy.AddComponent<PhysicsPausable>();
		// With the enemy at y 0.5, the Feet box is centred at y 0 and the floor box spans -1 to 0.
		// The overlap test gives 2 × 0.5 = 1 < 0.2 + 1, so they touch.
		jumpy.GetComponent<JumpyEnemy>().floor = Trigger("Feet", jumpy.transform, 0, -0.5f, 0, 0.8f, 0.2f, 0.8f, FloorLayer);
		beaverButton.spawner = spawner;
		cinematic.enemySpawn = spawner;
	}
}
