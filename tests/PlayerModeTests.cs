/*
 * Checks the switchboard that swaps the hero's and the game camera's control modes. It covers
 * requests and locking, turret firing, beam walking and falling, a barrel impact held until its
 * countdown, a path camera flight and a quick-time trigger. BuildLevel is registered through
 * TestGame.AddLevel and stores handles to what it builds in static fields. The tests read those
 * fields once EnterLevel has seen the new level reach step 1.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Level 6-5 as its scene would hold it: the hero on a beam at height 5 with his control modes, the game
/// camera with its modes, the provider switchboard, a turret, the fall trigger below the beam and one waiting step.</summary>
public class PlayerModeTests
{
	/// <summary>
	/// A step that does nothing on start, pause or resume, so the level stays on it. Ending it
	/// hands the result straight to the gameplay manager. LevelEndOnImpact is private and only sets
	/// the flag the barrel test waits on.
	/// </summary>
	private class WaitStep : TPSGameplaySequence
	{
		public override void SequencePause() { }
		public override void SequenceResume() { }
		public override void SequenceStartFromScratch(Object a_gameData) { }
		public override void TriggerSequenceEnd(bool a_result) { m_gmpyManager.SequenceResult(a_result); }
		public bool m_levelEndOnImpact;
		void LevelEndOnImpact() { m_levelEndOnImpact = true; }
	}

	private static GameObject s_player;
	private static PlayerController s_playerCtrl;
	private static CameraController s_cameraCtrl;
	private static BeamWalkProvider s_beam;
	private static TurretPlayerProvider s_turret;
	private static BulletHits s_turretTarget;
	private static CutsceneCameraProvider s_cutsceneCam;
	private static BeamDeathFallTrigger s_fallTrigger;
	private static Transform s_beamStart;
	private static Transform[] s_beamPoints;

	/// <summary>
	/// Starts from Game1 so the game manager exists, registers the builder under level 6, moves
	/// there and waits up to 5 s for a level manager of this type at step 1.
	/// </summary>
	private static LevelManager_6_5 EnterLevel()
	{
		TestGame.BootIntoGame1();
		TestGame.AddLevel(6, "Level6_5", BuildLevel);
		GameManager.gameManager.MoveToLevel("Level6_5");
		Assert.True(EngineHost.RunUntil(() => TestGame.Level is LevelManager_6_5 && TestGame.Level.m_gameplayMgr.currentSequenceId == 1, 5f));
		return (LevelManager_6_5)TestGame.Level;
	}

	private static void BuildLevel()
	{
		LevelManager_6_5 level = ExampleScenes.BuildLevel<LevelManager_6_5>("Level6_5", null);
		GameplayManager gameplay = level.GetComponent<GameplayManager>();
		WaitStep step = new GameObject("Step").AddComponent<WaitStep>();
		// The only step is WaitStep with id 1, so nothing advances the level unless a test ends
		// that step.
		gameplay.m_Sequences = new[] { new Sequence { m_SequenceId = 1, m_Sequence = step, m_SequenceObj = step.gameObject, m_Type = GameSequenceType.Gameplay } };

		s_player = level.playerRef = new GameObject("Player");
		s_player.tag = "Player";
		s_player.transform.position = new Vector3(0f, 5f, 0f);
		// The beam-walk mode is expected on the hero after AddHero; the turret mode is added by
		// hand.
		s_playerCtrl = TestGame.AddHero(s_player);
		s_beam = s_player.GetComponent<BeamWalkProvider>();
		s_turret = s_player.AddComponent<TurretPlayerProvider>();
		s_cameraCtrl = s_playerCtrl.m_camera;
		s_cutsceneCam = s_cameraCtrl.gameObject.AddComponent<CutsceneCameraProvider>();

		Turret turret = new GameObject("Turret").AddComponent<Turret>();
		turret.turretPlayerPosition = ExampleScenes.Child(turret.gameObject, "Seat").transform;
		// The seat is 10 m along x at beam height, where the turret test expects the hero to be
		// put.
		turret.turretPlayerPosition.position = new Vector3(10f, 5f, 0f);
		s_turret.m_currentTurret = turret;
		s_turretTarget = new GameObject("TurretTarget").AddComponent<BulletHits>();
		s_turretTarget.gameObject.AddComponent<BoxCollider>();
		// The collider lets turret bullets hit the target 8 m ahead, and BulletHits counts the
		// hits.
		s_turretTarget.transform.position = new Vector3(0f, 0f, 8f);

		s_beamStart = new GameObject("BeamStart").transform;
		s_beamStart.position = new Vector3(0f, 5f, 0f);
		s_beamPoints = new[] { new GameObject("BeamEnd").transform };
		s_beamPoints[0].position = new Vector3(0f, 5f, 20f);
		s_fallTrigger = new GameObject("FallTrigger").AddComponent<BeamDeathFallTrigger>();
		s_fallTrigger.m_Collider = s_player.collider;
	}

	[Fact]
	public void ARequestSwitchesThePlayersAndCamerasModeAndIsRefusedWhileLocked()
	{
		EnterLevel();
		Assert.IsType<BasePlayerProvider2>(s_playerCtrl.currentProvider);
		Assert.IsType<BaseCameraProvider>(s_cameraCtrl.currentProvider);
		EngineHost.SetAxis("Movement", 1f);
		EngineHost.RunSeconds(1f);
		Assert.True(s_player.transform.position.z > 2f, "the default mode walks the hero");

		// One request changes both the player and the camera mode and reports whether it was
		// accepted. Holding Fire1 for a second must then give at least three hits.
		Assert.True(ProviderController.providerControl.RequestChangeProvider(s_turret, s_cutsceneCam));
		EngineHost.SetButton("Fire1", true);
		EngineHost.RunSeconds(1f);
		Assert.Same(s_turret, s_playerCtrl.currentProvider);
		Assert.Same(s_cutsceneCam, s_cameraCtrl.currentProvider);
		Assert.Equal(new Vector3(10f, 5f, 0f), s_player.transform.position);
		Assert.True(TPSController._state.fire);
		Assert.True(s_turretTarget.m_hits >= 3, "Fire1 at the turret fires it at what it aims at");

		// With the lock on, both the revert and the change to the death mode are refused. Two
		// frames later the modes are unchanged and no death component has been added.
		s_playerCtrl.ProviderLocked = true;
		Assert.False(ProviderController.providerControl.RequestRevertToDefaultProvider());
		Assert.False(ProviderController.providerControl.RequestChangePlayerProvider(typeof(DeathPlayerProvider)));
		EngineHost.RunFrames(2);
		Assert.Same(s_turret, s_playerCtrl.currentProvider);
		Assert.Same(s_cutsceneCam, s_cameraCtrl.currentProvider);
		Assert.Null(s_player.GetComponent<DeathPlayerProvider>());
	}

	[Fact]
	public void TheBeamWalkRecoversWhenCounterSteeredAndFallsOffWhenNotWhichFailsTheLevelOnce()
	{
		LevelManager_6_5 level = EnterLevel();
		// The beam walk gets its start, its end points and a sway range of -30..30; starting it
		// must also swap in the beam's own camera mode.
		s_beam.BalanceWalkInit(s_beamStart, s_beamPoints, new Vector2(-30f, 30f));
		Assert.Same(s_beam, s_playerCtrl.currentProvider);
		Assert.Same(s_beam.m_CamProvider, s_cameraCtrl.currentProvider);

		for (int frame = 0; frame < 300; frame++)
		{
			// Steers against the lean, as a player does.
			float lean = s_beam.anglePendulum;
			// Steers 0.05 against the lean whenever it passes 10 either way, and not at all inside
			// that band. Each of the 300 frames must keep the hero at height 5.
			EngineHost.SetAxis("Steering", lean > 10f ? -0.05f : lean < -10f ? 0.05f : 0f);
			EngineHost.RunFrames(1);
			Assert.Equal(5f, s_player.transform.position.y);
		}
		Assert.True(s_player.transform.position.z > 0f, "the hero walks the beam");

		EngineHost.SetAxis("Steering", 0f);
		// With steering left at zero, the hero must drop below y 0 within 10 s.
		Assert.True(EngineHost.RunUntil(() => s_player.transform.position.y < 0f, 10f), "the hero never fell");
		EngineHost.TriggerEnter(s_fallTrigger.gameObject, s_player.collider);
		// A second entry into the fall trigger must not fail the level again: the log holds one
		// failure and input is off.
		EngineHost.TriggerEnter(s_fallTrigger.gameObject, s_player.collider);
		EngineHost.RunSeconds(1f);
		Assert.Single(EngineHost.Log.FindAll(l => l == "Sequence failed"));
		Assert.False(level.m_inputManager.Enabled);
	}

	[Fact]
	public void ALevelEndingBarrelHitKeepsTheHeroDownUntilItsCountdownTellsTheStep()
	{
		LevelManager_6_5 level = EnterLevel();
		foreach (string clip in new[] { "Reaction", "Midfly", "standup" })
			EngineHost.AddClip(s_player.animation, "Don_Falling_" + clip, 0.5f);
		PlayerBarrelImpactProvider impact = s_player.AddComponent<PlayerBarrelImpactProvider>();
		WaitStep step = (WaitStep)level.m_gameplayMgr.m_Sequences[0].m_Sequence;
		// The 3 s countdown is bracketed by the waits below. The hero is still landed and held at
		// 2.5 s, and the step hears of the level end within one more second.
		impact.setEndParams(step, true, 3f);
		// RequireReceiver makes SendMessage report an error if nothing on the hero handles
		// OnBarrelImpact.
		s_player.SendMessage("OnBarrelImpact", null, SendMessageOptions.RequireReceiver);
		Assert.Same(impact, s_playerCtrl.currentProvider);
		EngineHost.RunSeconds(2.5f);
		Assert.True(TPSController._state.m_motor.grounded, "the hero never landed");
		Assert.Same(impact, s_playerCtrl.currentProvider);
		Assert.False(TPSController._state.m_motor.canControl);
		Assert.True(EngineHost.RunUntil(() => step.m_levelEndOnImpact, 1f), "the step never heard of the level's end");
	}

	[Fact]
	public void TheITweenPathCameraHandsBackToTheDefaultCameraAtThePathsEnd()
	{
		EnterLevel();
		iTweenPath path = new GameObject("Path").AddComponent<iTweenPath>();
		path.nodes.Add(new Vector3(0f, 10f, 0f));
		path.nodes.Add(new Vector3(20f, 10f, 0f));
		iTweenPathCameraProvider flight = CameraController.gameCamera.gameObject.AddComponent<iTweenPathCameraProvider>();
		flight.m_path = path;
		flight.m_pathTime = 1f;
		bool completed = false;
		flight.m_onPathComplete = () => completed = true;
		ProviderController.providerControl.RequestChangeCameraProvider(flight);

		EngineHost.RunSeconds(0.5f);
		Assert.Same(flight, s_cameraCtrl.currentProvider);
		Assert.InRange(CameraController.gameCamera.transform.position.x, 5f, 15f);
		EngineHost.RunSeconds(0.6f);
		Assert.True(completed);
		Assert.IsType<BaseCameraProvider>(s_cameraCtrl.currentProvider);
		EngineHost.RunFrames(1);
		// After the hand-back, the default camera sits 2 m above and 5 m behind the hero.
		Assert.Equal(s_player.transform.position + new Vector3(0f, 2f, -5f), CameraController.gameCamera.transform.position);
	}
	[Fact]
	public void HoldingQInTheQuickTimeTriggerHandsThePlayerToTheQuickTimeModeUntilItsStatesHaveRun()
	{
		EnterLevel();
		TestQTESequence qte = new GameObject("QTE").AddComponent<TestQTESequence>();
		// Two 0.5 s states and one 0.2 s transition add up to 1.2 s, inside the 1.5 s wait after
		// the hero leaves the trigger.
		qte.m_stateTimes = new[] { 0.5f, 0.5f };
		qte.m_transitionTimes = new[] { 0.2f };
		QTETrigger trigger = new GameObject("QTETrigger").AddComponent<QTETrigger>();
		trigger.m_seqRef = qte;
		EngineHost.SetKey(KeyCode.Q, true);
		EngineHost.RunFrames(2);
		Assert.IsType<BasePlayerProvider2>(s_playerCtrl.currentProvider);

		EngineHost.TriggerEnter(trigger.gameObject, s_player.collider);
		EngineHost.RunFrames(2);
		Assert.IsType<QTEPlayerProvider>(s_playerCtrl.currentProvider);
		// The quick-time mode sets the head-look effect to 0, and it must be back at 1 once the
		// default mode returns.
		Assert.Equal(0f, TPSController._state.m_headLookController.effect);
		EngineHost.TriggerExit(trigger.gameObject, s_player.collider);
		Assert.True(EngineHost.RunUntil(() => s_playerCtrl.currentProvider is BasePlayerProvider2, 1.5f));
		Assert.Equal(1f, TPSController._state.m_headLookController.effect);
	}
}

/// <summary>
/// Counts OnBulletHit messages on the turret target.
/// </summary>
public class BulletHits : MonoBehaviour
{
	public int m_hits;
	void OnBulletHit(BulletDamage a_damage) { m_hits++; }
}
