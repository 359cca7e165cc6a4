/*
 * Drives the booted game through EngineHost and checks two of Game1's add-ons: the ad optimizer,
 * which moves the banner and pauses or resumes its refresh as the level's sequences pass, and the
 * two tuning optimizers, whose result depends on the screen width set before the level loads. Each
 * test boots afresh, and each RunUntil result is asserted so that a wait that runs out fails at
 * that step.
 */
using UnityEngine;
using Xunit;

/// <summary>The banner through the example's boot path (its iOS adapter, or the Android one added beside it), with
/// Game1 given level 6-1's ad optimizer, added as its scene would hold it: sequence 1 ending pauses the refresh.</summary>
public class AdTests
{
	/// <summary>
	/// The optimizer is added as soon as the level exists, so it is in place before sequence 1
	/// ends. The helper returns once sequence 1 is current.
	/// </summary>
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
		// The main menu puts the banner at y 590. The level moves it to y 0, keeping x at 320.
		Assert.Equal(new Vector2(320f, 590f), AdWhirlBinding.banner);
		GameLevel level = BootIntoGame1WithTheAdOptimizer();
		Assert.Equal(new Vector2(320f, 0f), AdWhirlBinding.banner);

		// Reaching sequence 2 means sequence 1 has ended, so the banner is gone (null). It comes
		// back at y 0 once the level has ended.
		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 2, 5f));
		Assert.Null(AdWhirlBinding.banner);
		Assert.True(EngineHost.RunUntil(() => level.hasEnded, 10f));
		Assert.Equal(new Vector2(320f, 0f), AdWhirlBinding.banner);
	}

	[Fact]
	public void TheAndroidBannerStopsRefreshingWhilePausedAndRefreshesAgainOnResume()
	{
		TestGame.Boot();
		// Added beside the existing adapter with a refresh every second, so an unpaused banner
		// would refresh about three times during the 3-second wait below.
		GameManager.gameManager.m_adAdapter.AddComponent<GSAdMobAndroidAdapter>().adRefreshRate = 1f;
		GameLevel level = BootIntoGame1WithTheAdOptimizer();
		Assert.Equal(new Vector2(320f, 0f), AdMobAndroid.banner);

		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 2, 5f));
		Assert.Null(AdMobAndroid.banner);
		// While paused the count must not move; after the level ends, a new refresh must come
		// within 5 seconds.
		int refreshes = AdMobAndroid.refreshes;
		EngineHost.RunSeconds(3f);
		Assert.Equal(refreshes, AdMobAndroid.refreshes);
		Assert.True(EngineHost.RunUntil(() => level.hasEnded, 10f));
		Assert.True(EngineHost.RunUntil(() => AdMobAndroid.refreshes > refreshes, 5f));
	}
}

/// <summary>Level 6-1's device tuning on Game1, as its scene would hold it: both optimizers with their groups.</summary>
public class TuningTests
{
	[Theory]
	[InlineData(480, true)]
	[InlineData(960, false)]
	public void ASmallScreenDropsTheHeavyAIGroupAndTheHeavyGraphics(int a_screenWidth, bool a_optimized)
	{
		TestGame.Boot();
		// Set before the level loads, with the height at 320 in both cases.
		EngineHost.SetScreenSize(a_screenWidth, 320);
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null, 30f));
		GameObject level = TestGame.Level.gameObject;
		// The groups and scripts the optimizers act on, built by hand; the pistol and the turret
		// share one trail object.
		GameObject normal = new GameObject("TurretAIObjectsNormal"), optimized = new GameObject("TurretAIObjectsOptimized");
		AIOptimizer_L1 ai = level.AddComponent<AIOptimizer_L1>();
		ai.turretAIObjectsNormal = normal;
		ai.turretAIObjectsOptimized = optimized;
		ai.turretAIsOptimized = new GameObject("TurretAIsOptimized");
		ai.sylAIObjectsNormal = new GameObject("SylAIObjectsNormal");
		ai.sylAIsOptimized = new GameObject("SylAIsOptimized");
		ai.m_turretSequence = level.AddComponent<Lvl6_1_Seq14>();
		ai.m_sylThugsSequence = level.AddComponent<Lvl6_1_Seq15>();
		GameOptimizer_L1 graphics = level.AddComponent<GameOptimizer_L1>();
		graphics.m_directionalLight = level.AddComponent<Light>();
		graphics.m_shotLight = new GameObject("ShotLight").AddComponent<ShotLight>();
		graphics.m_pistol = new GameObject("Pistol").AddComponent<Weapon>();
		graphics.m_turret = new GameObject("Turret").AddComponent<Turret>();
		graphics.m_pistol.m_BulletTrail = graphics.m_turret.m_BulletTrail = new GameObject("Trail");
		EngineHost.RunFrames(2);

		// Width 480 (a_optimized true): the normal turret group is destroyed and the optimized one
		// kept, the wave controller is the optimized AIs group, fog is off and the pistol's trail
		// is gone. Width 960 flips each check, with the wave controller left null.
		Assert.Equal(a_optimized, normal == null);
		Assert.Equal(!a_optimized, optimized == null);
		Assert.Equal(a_optimized ? ai.turretAIsOptimized : null, ai.m_turretSequence.m_waveController);
		Assert.Equal(!a_optimized, RenderSettings.fog);
		Assert.Equal(a_optimized, graphics.m_pistol.m_BulletTrail == null);
	}
}
