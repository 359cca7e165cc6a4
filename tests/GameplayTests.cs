using UnityEngine;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void ASucceededSequenceStartsTheNextIdAndTheLevelEndSequenceExitsTheLevel()
	{
		GameLevel level = TestGame.BootIntoGame1();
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
		EngineHost.RunSeconds(4f);
		Assert.Contains("Seq 1 end", EngineHost.Log);
		Assert.DoesNotContain("Seq 2 start", EngineHost.Log);
		Assert.False(GameManager.guiManager.Enabled);
		Assert.False(level.m_inputManager.Enabled);
		Assert.Equal("Game1", EngineHost.CurrentScene);
	}
}
