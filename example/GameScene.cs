using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the scene the scripts expect, as Unity would load it: the loaders with their
/// EnableLists, the managers and services, the runner and the cameras, the UI panels, and the
/// track, obstacle-group and item prefabs. Art is left out; only objects, components, tags,
/// colliders and inspector fields are set.
///
/// Load order (each loader activates its list one by one and waits for IsLoaded):
///   GameLoader  : GameAttributes (with BendManager), GameManager, MainManager
///   MainManager : MusicManager, Services, TakeScreenShot, PlayerManager, Player (runner),
///                 Managers (pools, obstacles, missions), UI Root, UI_MainMenu, SwipeController
/// so that each Start finds the Instances it uses. Objects in an EnableList start inactive.
/// </summary>
public static partial class GameScene
{
	/// <summary>The runner (tag "Player"), reachable before its Player_Controller wakes.</summary>
	public static GameObject Runner;

	/// <summary>
	/// Resets the engine, keeps PlayerPrefs in prefsFile when one is named, and loads the scene.
	/// </summary>
	public static void Load(string prefsFile = null)
	{
		Engine.Reset();
		if (prefsFile != null)
			PlayerPrefs.SetFile(prefsFile);
		Engine.LoadScene(Build);
	}

	public static void Build()
	{
		// Prefab templates live under a holder that is never active, like assets outside the scene.
		Transform prefabs = Make("Prefabs", null, false).transform;
		List<GameObject> items = BuildItems(prefabs);
		List<ObstaclePrefab_Controller> groups = BuildObstacleGroups(prefabs);
		BuildTracks(prefabs);

		// Menu camera and the runner stands of the main menu.
		GameObject menuCamera = Make("MM_Camera");
		Add<Camera>(menuCamera);
		Add<MMCamera_Controller>(menuCamera);
		menuCamera.transform.position = new Vector3(15.0f, 1.8f, -60.0f);
		menuCamera.transform.eulerAngles = new Vector3(0.0f, 270.0f, 0.0f);
		GameObject stands = BuildMenuStands();

		// Loaders.
		GameObject loader = Make("GameLoader");
		GameLoader gameLoader = Add<GameLoader>(loader);

		GameObject attributes = Make("GameAttributes", null, false);
		GameAttributes gameAttributes = Add<GameAttributes>(attributes);
		gameAttributes.DisableSet = new List<GameObject>();
		gameAttributes.Distance = 92.5f;
		Add<BendManager>(Make("BendManager", attributes.transform));

		GameObject managerObject = Make("GameManager", null, false);
		GameManager gameManager = Add<GameManager>(managerObject);

		GameObject main = Make("MainManager", null, false);
		MainManager mainManager = Add<MainManager>(main);

		gameLoader.EnableList = new List<MyLoader> { gameAttributes, gameManager, mainManager };
		BuildSplash(gameLoader);

		MusicManager music = Add<MusicManager>(Make("MusicManager", null, false));

		GameObject services = Make("Services", null, false);
		Add<SoundManager>(services);
		Add<PluginManager>(services);
		Add<VungleWrapper>(services);
		Add<TapJoyWrapper>(services);
		Add<GoogleAdMobWrapper>(services);
		Add<ChartboostWrapper>(services);
		Add<FBWrapper>(services);
		Add<GooglePlayWrapper>(services);

		TakeScreenShot screenShot = Add<TakeScreenShot>(Make("TakeScreenShot", null, false));

		GameObject players = Make("PlayerManager", null, false);
		Add<PlayerManager>(players);

		GameObject gamePrefabs = Make("GamePrefabs", null, false);
		Add<PowerUp_Manager>(gamePrefabs);
		Add<PoolManager>(gamePrefabs);
		Add<ObjectManager>(gamePrefabs).ItemPrefabs = items;
		Add<ObstacleManager>(gamePrefabs).ObstaclePrefabs = groups;
		Mgr_Missions missions = Add<Mgr_Missions>(gamePrefabs);
		Mgr_DailyMissions dailyMissions = Add<Mgr_DailyMissions>(gamePrefabs);

		Player_Controller player = BuildRunner(gamePrefabs.transform);

		// The game camera follows the runner; GameManager switches it on when a run starts.
		GameObject playerCamera = Make("Main Camera", null, false);
		playerCamera.tag = "MainCamera";
		Add<Camera>(playerCamera);
		Camera_Controller follow = Add<Camera_Controller>(playerCamera);
		follow.target = player.transform;
		playerCamera.transform.position = new Vector3(0.0f, 2.5f, -32.5f);
		playerCamera.transform.eulerAngles = new Vector3(15.0f, 0.0f, 0.0f);
		gameManager.PlayerCamera = playerCamera.transform;
		gameManager.MainMenuCamera = menuCamera.transform;

		GameObject uiRoot = Make("UI Root", null, false);
		GameObject mainMenu = BuildUI(uiRoot.transform, gameManager, missions, dailyMissions, stands);

		GameObject swipe = Make("SwipeController", null, false);
		Add<EasyTouch>(swipe);
		SwipeController swipeController = Add<SwipeController>(swipe);
		swipeController.IsLoaded = true;	// its Start never sets it

		mainManager.EnableList = new List<MyLoader> {
			music, Loaded(services), screenShot, Loaded(players), player, Loaded(gamePrefabs),
			Loaded(uiRoot), Loaded(mainMenu), swipeController };
	}

	/// <summary>
	/// A plain MyLoader that reports loaded at once, for EnableList entries whose components are
	/// not loaders themselves.
	/// </summary>
	static MyLoader Loaded(GameObject go)
	{
		MyLoader loader = Add<MyLoader>(go);
		loader.IsLoaded = true;
		return loader;
	}

	static void BuildSplash(GameLoader gameLoader)
	{
		Transform splash = Panel("Splash", gameLoader.transform).transform;
		gameLoader.SplashScreen = splash.gameObject;
		gameLoader.progressBar = Add<dfProgressBar>(Make("ProgressBar", splash));
		gameLoader.TipPanelList = new List<dfPanel>();
		for (int i = 0; i < 4; i++)
		{
			dfPanel tip = Panel("Tip_" + i, splash);
			tip.Opacity = 0;
			Label("Lbl_Tip", tip.transform, "Tip " + (i + 1));
			gameLoader.TipPanelList.Add(tip);
		}
	}

	/// <summary>
	/// The six runners on their stands in front of the menu camera's points.
	/// </summary>
	static GameObject BuildMenuStands()
	{
		Vector3[] stands = {
			new Vector3(9.0f, 0, -60.0f), new Vector3(6.0f, 0, -58.69f), new Vector3(6.0f, 0, -61.3f),
			new Vector3(9.0f, 0, -57.0f), new Vector3(6.0f, 0, -63.45f), new Vector3(9.0f, 0, -65.0f) };
		GameObject all = Make("MM_Players");
		for (int i = 0; i < stands.Length; i++)
		{
			GameObject stand = Make("MM_Player_" + (i + 1), all.transform);
			stand.transform.position = stands[i] + new Vector3(-4.0f, 0, 0);
			stand.transform.eulerAngles = new Vector3(0, 90.0f, 0);
		}
		return all;
	}

	// ---------------------------------------------------------------- runner

	/// <summary>
	/// The runner: tag "Player", a CharacterController, Player_Controller and six runner models.
	/// </summary>
	static Player_Controller BuildRunner(Transform gamePrefabs)
	{
		Runner = Make("Player", null, false);
		Runner.tag = "Player";
		Runner.transform.position = new Vector3(0, 3, -28.5f);
		CharacterController body = Add<CharacterController>(Runner);
		body.center = new Vector3(0, 1.0f, 0);
		body.height = 2.0f;
		body.radius = 0.4f;

		Player_Controller player = Add<Player_Controller>(Runner);
		player.ParentGamePrefab = gamePrefabs;
		player.PlayerSet = new List<GameObject>();
		for (int i = 0; i < 6; i++)
			player.PlayerSet.Add(BuildRunnerModel(i, Runner.transform));

		GameObject hitCoin = Make("HitCoinFx", Runner.transform);
		Add<ParticleSystem>(hitCoin);
		player.mHitCoinEffect = hitCoin;
		return player;
	}

	/// <summary>
	/// One runner model: Animation with every clip AnimationManager plays, PlayerProp with its
	/// shadow and effects, and the stars shown on a fall.
	/// </summary>
	static GameObject BuildRunnerModel(int index, Transform runner)
	{
		GameObject model = Make("Player_" + (index + 1), runner);
		Animation animation = Add<Animation>(model);

		AnimationManager anim = Add<AnimationManager>(model);
		anim.MaxRunSpeed = 1.5f;
		anim.StartAnim = Clip(animation, "Start", 1.0f);
		anim.RunStraight = Clip(animation, "Run", 0.8f, WrapMode.Loop);
		anim.JumpUp_1 = Clip(animation, "Jump_1", 0.8f);
		anim.JumpUp_2 = Clip(animation, "Jump_2", 0.8f);
		anim.JumpUp_3 = Clip(animation, "Jump_3", 0.8f);
		anim.JumpUp_4 = Clip(animation, "Jump_4", 0.8f);
		anim.JumpTo_SlideDown = Clip(animation, "JumpTo_Slide", 0.6f);
		anim.SlideDown_1 = Clip(animation, "Slide_1", 0.8f);
		anim.SlideDown_2 = Clip(animation, "Slide_2", 0.8f);
		anim.SlideDown_3 = Clip(animation, "Slide_3", 0.8f);
		anim.BarSlide = Clip(animation, "Bar_Slide", 1.0f);
		anim.DeadHit = Clip(animation, "Dead_Hit", 1.2f);
		anim.DeadFall = Clip(animation, "Dead_Fall", 1.2f);
		anim.StartOnFall = new GameObject[] { Make("Stars_OnFall", model.transform) };

		PlayerProp prop = Add<PlayerProp>(model);
		prop.Shadow = Make("Shadow", model.transform);
		Add<MeshFilter>(prop.Shadow);
		Add<MeshRenderer>(prop.Shadow);
		prop.ShieldFx = Make("ShieldFx", model.transform, false);
		prop.StumbleBangFx = Add<ParticleSystem>(Make("StumbleBangFx", model.transform));
		prop.JumpZapFx = Add<ParticleSystem>(Make("JumpZapFx", model.transform));
		return model;
	}

	static AnimationManager.AnimationSet Clip(Animation animation, string name, float length,
		WrapMode wrap = WrapMode.Once)
	{
		AnimationClip clip = new AnimationClip(name, length);
		clip.wrapMode = wrap;
		animation.AddClip(clip, name);

		AnimationManager.AnimationSet set = new AnimationManager.AnimationSet();
		set.animation = clip;
		set.speedAnimation = 1.0f;
		return set;
	}

	// ---------------------------------------------------------------- helpers

	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		if (!active)
			go.SetActive(false);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	static dfPanel Panel(string name, Transform parent, bool active = true)
	{
		return Add<dfPanel>(Make(name, parent, active));
	}

	static dfLabel Label(string name, Transform parent, string text = "")
	{
		dfLabel label = Add<dfLabel>(Make(name, parent));
		label.Text = text;
		return label;
	}

	/// <summary>Shows a script's member on a label, as a dfPropertyBinding set in the inspector does.</summary>
	static dfLabel Bind(dfLabel label, Component source, string member)
	{
		dfPropertyBinding binding = Add<dfPropertyBinding>(label.gameObject);
		binding.SourceComponent = source;
		binding.SourceMember = member;
		binding.TargetControl = label;
		binding.TargetProperty = "Text";
		return label;
	}

	static dfButton Button(string name, Transform parent, string text = "")
	{
		dfButton button = Add<dfButton>(Make(name, parent));
		button.Text = text;
		return button;
	}

	static dfSprite Sprite(string name, Transform parent, string sprite = "")
	{
		dfSprite image = Add<dfSprite>(Make(name, parent));
		image.SpriteName = sprite;
		return image;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = Add<BoxCollider>(go);
		box.isTrigger = true;
		box.center = center;
		box.size = size;
		return box;
	}
}
