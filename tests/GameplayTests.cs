/*
 * Exercises how a level moves through its steps, using the test host: it boots into Game1, waits
 * on sequence ids and the level's end flag, and calls the gameplay manager's result, branch and
 * checkpoint methods directly. The host's log is then checked for which steps started and ended.
 */
using UnityEngine;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void ASucceededSequenceStartsTheNextIdAndTheLevelEndSequenceExitsTheLevel()
	{
		GameLevel level = TestGame.BootIntoGame1();
		// RunUntil steps the engine until the condition holds or the seconds run out, and returns
		// whether the condition held.
		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 2, 5f));
		Assert.False(level.hasEnded);
		Assert.True(EngineHost.RunUntil(() => level.hasEnded, 8f));
		Assert.True(EngineHost.RunUntil(() => EngineHost.CurrentScene == "MainMenu", 5f));
	}

	[Fact]
	public void AFailedSequenceEndsTheLevelWithoutMovingOn()
	{
		GameLevel level = TestGame.BootIntoGame1();
		EngineHost.RunFrames(1);
		level.m_gameplayMgr.SequenceResult(false);
		// Four seconds after the failure, step 1 has logged its end and step 2 has not started.
		// The GUI and level input are off and the scene is still Game1.
		EngineHost.RunSeconds(4f);
		Assert.Contains("Seq 1 end", EngineHost.Log);
		Assert.DoesNotContain("Seq 2 start", EngineHost.Log);
		Assert.False(GameManager.guiManager.Enabled);
		Assert.False(level.m_inputManager.Enabled);
		Assert.Equal("Game1", EngineHost.CurrentScene);
	}

	[Fact]
	public void ARestartFromTheCheckpointAfterAFailedBranchEndsNothingAgainAndMovesOnFromTheCheckpoint()
	{
		TestGame.Boot();
		TestGame.AddLevel(6, "Level6", () =>
		{
			Lvl1_Seq1 first = new GameObject("Lvl1_Seq1").AddComponent<Lvl1_Seq1>();
			Lvl1_Seq2 branch = new GameObject("Lvl1_Seq2").AddComponent<Lvl1_Seq2>();
			// The first step is the checkpoint that RestartFromLastCheckpoint goes back to; the
			// branch step 2 is not one.
			first.m_isCheckpoint = true;
			ExampleScenes.BuildLevel("Level6", "MainMenu").m_Sequences = new[] {
				new Sequence { m_SequenceId = 1, m_Sequence = first, m_SequenceObj = first.gameObject },
				new Sequence { m_SequenceId = 2, m_Sequence = branch, m_SequenceObj = branch.gameObject } };
		});
		GameManager.gameManager.m_StartLevel = 6;
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level.m_gameplayMgr.currentSequenceId == 1, 5f));
		GameplayManager gameplay = TestGame.Level.m_gameplayMgr;
		gameplay.SequenceBranch(2);
		EngineHost.RunFrames(1);
		gameplay.SequenceResult(false);
		// The failure and the restart happen in the same frame, yet step 2 may log its end only
		// once, and the current id must be back at 1.
		gameplay.RestartFromLastCheckpoint();
		Assert.Single(EngineHost.Log.FindAll(l => l == "Seq 2 end"));
		Assert.Equal(1, gameplay.currentSequenceId);
		Assert.True(EngineHost.RunUntil(() => gameplay.currentSequenceId == 2, 2.5f), "the checkpoint's success resumed the dropped branch's held step");
	}
}
