/*
 * Runs whole-game sessions through TestGame and EngineHost to check saving and loading. Reaching
 * sequence 2 of Game1 writes a save that a separately initialized SaveManager lists, and a write
 * that fails does not block the next one. A main-menu save button resumes its level at the saved
 * sequence. ClearAll empties both the live and the written saves, and a level marked
 * requiresLoading passes through the Loading scene.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
	[Fact]
	public void ASaveableSequenceWritesASaveThatAFreshSaveManagerReadsBack()
	{
		GameLevel level = TestGame.BootIntoGame1();
		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 2, 5f));
		SaveManager fresh = new GameObject("FreshSaveManager").AddComponent<SaveManager>();
		fresh.Initialize();
		// Assert.Single also requires that exactly one save is listed.
		SaveData save = Assert.Single(fresh.StartLoadRequest()._listGameSaveData);
		Assert.Equal("Game1", save.m_levelName);
		Assert.Equal(2, save.m_levelData.m_SequenceId);
	}

	[Fact]
	public void ASaveThatFailsToWriteLeavesTheNextSaveFreeToWrite()
	{
		GameLevel level = TestGame.BootIntoGame1();
		string file = Path.Combine(TestGame.SaveFolder, "Don2SaveFile.txt");
		// A directory at the save file's path makes the write on reaching sequence 2 fail. After
		// it is deleted, a checkpoint restart reaches sequence 2 in a new level instance, and that
		// write must produce the file.
		Directory.CreateDirectory(file);
		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 2, 5f));
		Directory.Delete(file);
		level.OnRestartCheckpoint();
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != level && TestGame.Level?.m_gameplayMgr.currentSequenceId == 2, 6f));
		Assert.True(File.Exists(file));
	}

	[Fact]
	public void ASavesButtonStartsItsLevelAtTheSavedSequenceWithItsData()
	{
		TestGame.BootToMainMenuWithASave();
		Assert.Equal("Id", GameObject.Find("IdHeader").GetComponent<GUIText>().text);
		Assert.Equal("1", GameObject.Find("DataLabel(Clone)").GetComponent<GUIText>().text);
		// The log count before the click marks where the click's own entries begin. The later
		// asserts then see only what the click caused, including the absence of "Seq 1 start".
		int click = EngineHost.Log.Count;
		EngineHost.ClickGUI("TestGamePlay 1");
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level.m_gameplayMgr.currentSequenceId == 2, 5f));
		List<string> afterClick = EngineHost.Log.GetRange(click, EngineHost.Log.Count - click);
		Assert.Contains("Starting from sequence : 2", afterClick);
		Assert.DoesNotContain("Seq 1 start", afterClick);
		// A sequence reached by playing on gets no data; the loaded one gets the save's sequence data.
		GameSequence second = TestGame.Level.m_gameplayMgr.m_Sequences[1].m_Sequence;
		Assert.NotNull(typeof(GameSequence).GetField("m_loadedData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(second));
	}

	[Fact]
	public void ClearAllLeavesNoSaveBehind()
	{
		TestGame.BootToMainMenuWithASave();
		EngineHost.ClickGUI("ClearAll");
		EngineHost.RunFrames(1);
		// One frame after the click, the game's own save manager holds no saves, and a newly
		// initialized one reads none back.
		Assert.Equal(0, GameManager.saveManager._gsFinalSaveData.Count());
		SaveManager fresh = new GameObject("FreshSaveManager").AddComponent<SaveManager>();
		fresh.Initialize();
		Assert.Equal(0, fresh.StartLoadRequest().Count());
	}

	[Fact]
	public void ARequiresLoadingLevelIsReachedThroughTheLoadingScene()
	{
		TestGame.Boot();
		// Game1 is flagged in the game's level list after Boot and before the menu leads there,
		// which gives the extra scenes up to 30 s.
		Array.Find(GameManager.gameManager.m_gameLevels, l => l.levelName == "Game1").requiresLoading = true;
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level.m_gameplayMgr.currentSequenceId == 1, 30f));
		// The whole sequence of loaded scenes is compared, so any extra, missing or reordered
		// scene fails the test.
		Assert.Equal(new[] { "Boot", "Splash", "Loading", "MainMenu", "LoadData", "Game1" }, EngineHost.LoadedScenes);
	}
}
