using System.IO;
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

	public static GameLevel Level { get { return GameManager.levelManager as GameLevel; } }

	public static int LogIndex(string a_line) { return EngineHost.Log.IndexOf(a_line); }

	private static void Assert(bool a_condition, string a_message) { Xunit.Assert.True(a_condition, a_message); }
}
