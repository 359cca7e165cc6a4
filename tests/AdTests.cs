using UnityEngine;
using Xunit;

/// <summary>The banner through the example's boot path (its iOS adapter, or the Android one added beside it), with
/// Game1 given level 6-1's ad optimizer, added as its scene would hold it: sequence 1 ending pauses the refresh.</summary>
public class AdTests
{
	private static GameLevel BootIntoGame1WithTheAdOptimizer()
	{
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null, 30f));
		TestGame.Level.gameObject.AddComponent<AdOptimizer_L1>();
		Assert.True(EngineHost.RunUntil(() => TestGame.Level.m_gameplayMgr.currentSequenceId == 1, 5f));
		return TestGame.Level;
	}

	[Fact]
	public void TheBannerMovesToTheTopInAGameLevelAndFollowsThePausesThere()
	{
		TestGame.Boot();
		Assert.True(EngineHost.RunUntil(() => GameManager.levelManager is MainMenu, 10f));
		Assert.Equal(new Vector2(320f, 590f), AdWhirlBinding.banner);
		GameLevel level = BootIntoGame1WithTheAdOptimizer();
		Assert.Equal(new Vector2(320f, 0f), AdWhirlBinding.banner);

		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 2, 5f));
		Assert.Null(AdWhirlBinding.banner);
		Assert.True(EngineHost.RunUntil(() => level.hasEnded, 10f));
		Assert.Equal(new Vector2(320f, 0f), AdWhirlBinding.banner);
	}

	[Fact]
	public void TheAndroidBannerStopsRefreshingWhilePausedAndRefreshesAgainOnResume()
	{
		TestGame.Boot();
		GameManager.gameManager.m_adAdapter.AddComponent<GSAdMobAndroidAdapter>().adRefreshRate = 1f;
		GameLevel level = BootIntoGame1WithTheAdOptimizer();
		Assert.Equal(new Vector2(320f, 0f), AdMobAndroid.banner);

		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 2, 5f));
		Assert.Null(AdMobAndroid.banner);
		int refreshes = AdMobAndroid.refreshes;
		EngineHost.RunSeconds(3f);
		Assert.Equal(refreshes, AdMobAndroid.refreshes);
		Assert.True(EngineHost.RunUntil(() => level.hasEnded, 10f));
		Assert.True(EngineHost.RunUntil(() => AdMobAndroid.refreshes > refreshes, 5f));
	}
}
