// The start of the game on the stand-in engine. It does the engine's part and no more: it builds the boot scene and
// the scene table in code, with the serialized values a scene would hold, loads the first scene and runs the frames.
//   dotnet run --project example [seconds]
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] a_args)
	{
		float seconds = a_args.Length > 0 ? float.Parse(a_args[0], CultureInfo.InvariantCulture) : 12f;
		ExampleScenes.Register(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-example"));
		EngineHost.LoadFirstScene();
		EngineHost.RunSeconds(seconds);
		System.Console.WriteLine("Scenes loaded: " + string.Join(", ", EngineHost.LoadedScenes));
	}
}

/// <summary>The scene table: 0 Boot, 1 Splash, 2 Loading, 3 MainMenu, 4 Game1, 5 LoadData.</summary>
public static class ExampleScenes
{
	public static void Register(string a_saveFolder)
	{
		System.IO.Directory.CreateDirectory(a_saveFolder);
		EngineHost.PersistentDataPath = a_saveFolder;
		EngineHost.AddScene(0, "Boot", BuildBoot);
		EngineHost.AddScene(1, "Splash", () => BuildMenu<SplashMenu>("Splash"));
		EngineHost.AddScene(2, "Loading", () => BuildMenu<ProfileLoadingScreen>("Loading"));
		EngineHost.AddScene(3, "MainMenu", BuildMainMenu);
		EngineHost.AddScene(4, "Game1", BuildGame1);
		EngineHost.AddScene(5, "LoadData", () => BuildMenu<LoadDataLevel>("LoadData"));
	}

	/// <summary>The persistent GameManager with its managers, pause screen and ad adapter.</summary>
	private static void BuildBoot()
	{
		GameObject root = new GameObject("GameManager");
		GameManager gameManager = root.AddComponent<GameManager>();
		root.AddComponent<FadeManager>();
		root.AddComponent<SaveManager>();
		root.AddComponent<GUIManager>();

		gameManager.m_pauseScreen = PauseScreen.Build(root);
		gameManager.m_PauseUICamera = gameManager.m_pauseScreen.m_pauseCamera;
		// The stand-in's 960x640 screen is the iPhone's, so the iOS adapter.
		gameManager.m_adAdapter = Child(root, "AdAdapter").AddComponent<AdWhirlAdapter>().gameObject;
		gameManager.m_levelStartDelay = 0.5f;
		gameManager.m_MainMenuLevelName = "MainMenu";
		gameManager.m_LoadingLevelName = "LoadData";
		gameManager.m_gameLevels = new Level[]
		{
			NewLevel(1, "Splash", LevelType.Menu),
			NewLevel(2, "Loading", LevelType.Menu),
			NewLevel(3, "MainMenu", LevelType.Menu),
			NewLevel(4, "Game1", LevelType.Game),
			NewLevel(5, "LoadData", LevelType.Loading),
		};
	}

	private static void BuildMenu<T>(string a_name) where T : LevelManager
	{
		T menu = new GameObject(a_name).AddComponent<T>();
		menu.levelName = a_name;
		menu.m_levelUICamera = Child(menu.gameObject, "UICamera").AddComponent<Camera>();
	}

	/// <summary>The main menu with the load list: its header labels and the template of its id and time labels.</summary>
	private static void BuildMainMenu()
	{
		BuildMenu<MainMenu>("MainMenu");
		ShowGameList gameList = new GameObject("GameList").AddComponent<ShowGameList>();
		gameList.m_idGameObject = Child(gameList.gameObject, "IdHeader").AddComponent<GUIText>().transform;
		gameList.m_gameListGameObject = Child(gameList.gameObject, "GameListHeader").AddComponent<GUIText>().transform;
		gameList.m_timeGameObject = Child(gameList.gameObject, "TimeHeader").AddComponent<GUIText>().transform;
		gameList.m_dataPrefab = Child(gameList.gameObject, "DataLabel").AddComponent<GUIText>().transform;
	}

	/// <summary>A test level of two sequences; the second ends the level, which returns to the main menu.</summary>
	private static void BuildGame1()
	{
		GameplayManager gameplay = BuildLevel("Game1", "MainMenu");
		Lvl1_Seq1 first = new GameObject("Lvl1_Seq1").AddComponent<Lvl1_Seq1>();
		Lvl1_Seq2 second = new GameObject("Lvl1_Seq2").AddComponent<Lvl1_Seq2>();
		second.m_isLevelEndSequence = true;
		second.m_isCheckpoint = true;
		second.m_isSaveable = true;
		gameplay.m_Sequences = new Sequence[]
		{
			new Sequence { m_SequenceId = 1, m_Sequence = first, m_SequenceObj = first.gameObject, m_Type = GameSequenceType.Gameplay },
			new Sequence { m_SequenceId = 2, m_Sequence = second, m_SequenceObj = second.gameObject, m_Type = GameSequenceType.Gameplay },
		};
	}

	/// <summary>A level's manager object (level manager, gameplay manager, input, sound, UI camera) and its player.</summary>
	public static GameplayManager BuildLevel(string a_name, string a_nextLevel)
	{
		TestLevelManager level = BuildLevel<TestLevelManager>(a_name, a_nextLevel);
		level.playerRef = new GameObject("Player");
		level.playerRef.tag = "Player";
		return level.GetComponent<GameplayManager>();
	}

	/// <summary>A level's manager object with its own kind of level manager; the level sets its player.</summary>
	public static T BuildLevel<T>(string a_name, string a_nextLevel) where T : GameLevel
	{
		GameObject levelObject = new GameObject(a_name);
		T level = levelObject.AddComponent<T>();
		levelObject.AddComponent<GameplayManager>();
		level.m_inputManager = levelObject.AddComponent<InputManager>();
		level.soundManager = levelObject.AddComponent<HypeSoundManager>();
		level.soundManager.m_sources = new AudioSource[0];
		level.levelName = a_name;
		level.m_nextLevel = a_nextLevel;
		level.m_levelUICamera = Child(levelObject, "UICamera").AddComponent<Camera>();
		return level;
	}

	private static Level NewLevel(int a_id, string a_name, LevelType a_type)
	{
		return new Level { levelId = a_id, levelName = a_name, levelType = a_type };
	}

	public static GameObject Child(GameObject a_parent, string a_name)
	{
		GameObject child = new GameObject(a_name);
		child.transform.parent = a_parent.transform;
		return child;
	}
}
