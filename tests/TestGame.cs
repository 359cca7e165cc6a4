using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Starts the game as the example does: the example's scene table, then frames.</summary>
public static class TestGame
{
	public static string SaveFolder;

	public static void Boot()
	{
		EngineHost.Reset();
		EngineHost.Echo = false;
		SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
		ExampleScenes.Register(SaveFolder);
		EngineHost.LoadFirstScene();
	}

	/// <summary>Boots and runs until the first level's gameplay has started its first sequence.</summary>
	public static GameLevel BootIntoGame1()
	{
		Boot();
		Assert(EngineHost.RunUntil(() => Level != null && Level.m_gameplayMgr.currentSequenceId == 1, 30f), "Game1 never started");
		return Level;
	}

	/// <summary>Boots and plays Game1 through (its sequence 2 saves) back to the main menu, where the load list then takes
	/// a click: the menu starts 0.5 s after loading and moves on by itself after 1 s.</summary>
	public static void BootToMainMenuWithASave()
	{
		Boot();
		Assert(EngineHost.RunUntil(() => EngineHost.LoadedScenes.Count == 6, 40f), "never back to the main menu");
		EngineHost.RunSeconds(0.6f);
	}

	/// <summary>Adds a game level's scene beside the example's table and to the game's level list.</summary>
	public static void AddLevel(int a_index, string a_name, System.Action a_build)
	{
		EngineHost.AddScene(a_index, a_name, a_build);
		GameManager game = GameManager.gameManager;
		game.m_gameLevels = game.m_gameLevels.Append(new Level { levelId = a_index, levelName = a_name, levelType = LevelType.Game }).ToArray();
	}

	/// <summary>The level 6-5 hero on the player object (balance clips, motor, weapons, HUD, the walk and beam modes) and the
	/// game camera with its default and beam modes, joined by a ProviderController.</summary>
	public static PlayerController AddHero(GameObject a_player)
	{
		a_player.AddComponent<CharacterController>();
		Animation animation = a_player.AddComponent<Animation>();
		foreach (string clip in new[] { "Idle", "left", "Right", "LeftFall", "RightFall", "WalkTogether_trase" })
			EngineHost.AddClip(animation, "Don_Balence_" + clip, 1f);
		a_player.AddComponent<CharacterMotor>();
		a_player.AddComponent<HeadLookController>();
		a_player.AddComponent<WeaponManager>();
		a_player.AddComponent<PlayerTargetHud>();
		a_player.AddComponent<PlayerLocomotion>();
		a_player.AddComponent<TPSController>();
		PlayerController playerCtrl = a_player.AddComponent<PlayerController>();
		BasePlayerProvider2 walk = a_player.AddComponent<BasePlayerProvider2>();
		BeamWalkProvider beam = a_player.AddComponent<BeamWalkProvider>();
		GameObject cameraObject = new GameObject("GameCamera");
		cameraObject.AddComponent<Camera>();
		ProviderController providers = new GameObject("Providers").AddComponent<ProviderController>();
		providers.m_player = playerCtrl;
		providers.m_camera = playerCtrl.m_camera = cameraObject.AddComponent<CameraController>();
		providers.m_DefaultPlayerProvider = walk;
		providers.m_DefaultCameraProvider = cameraObject.AddComponent<BaseCameraProvider>();
		beam.m_CamProvider = cameraObject.AddComponent<BeamCamProvider>();
		return playerCtrl;
	}

	public static GameLevel Level { get { return GameManager.levelManager as GameLevel; } }

	public static int LogIndex(string a_line) { return EngineHost.Log.IndexOf(a_line); }

	private static void Assert(bool a_condition, string a_message) { Xunit.Assert.True(a_condition, a_message); }
}
