/*
 * Tests that take Game1 into level 6-5 or 6-6 and play it forward. Each level is built in code and
 * passed with its scene to AddLevel, and the builder fills the static fields that the tests read
 * afterwards. PlayTo advances play by entering each active gameplay step's trigger with the
 * player's collider until the wanted step id is current. Step ids come from list position starting
 * at 1, so the current step sits at m_Sequences[currentSequenceId - 1].
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Levels 6-5 and 6-6 as their scenes would hold them: the level manager with the gameplay manager and the
/// level's steps in order (a trigger with its SequenceTrigger under each gameplay step, one panel under each comic),
/// the third-person hero with his control modes and the game camera; reached from Game1 through MoveToLevel.</summary>
public class StageTests
{
	private static PlayerTargetHud s_hud;
	private static BeamWalkProvider s_beam;
	private static BeamDeathFallTrigger s_fallTrigger;

	private static GameLevel EnterLevel(string a_name, System.Action a_build)
	{
		TestGame.BootIntoGame1();
		TestGame.AddLevel(6, a_name, a_build);
		GameManager.gameManager.MoveToLevel(a_name);
		// Waits up to 5 s for a level with this name whose first step is current, so Game1's own
		// level can't satisfy the wait.
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level.levelName == a_name && TestGame.Level.m_gameplayMgr.currentSequenceId == 1, 5f));
		return TestGame.Level;
	}

	/// <summary>The steps a_prefix + each number as ids 1, 2, ...</summary>
	private static GameSequence[] AddSteps(GameplayManager a_gameplay, string a_prefix, params string[] a_numbers)
	{
		// Each step's type is found by full name in GameLevel's assembly, so prefix "Lvl6_5_Seq"
		// plus "13_1" must name the class Lvl6_5_Seq13_1.
		GameSequence[] steps = a_numbers.Select(n => (GameSequence)new GameObject(a_prefix + n).AddComponent(typeof(GameLevel).Assembly.GetType(a_prefix + n))).ToArray();
		// Ids follow position, not the number in the name: in 6-5, Lvl6_5_Seq12 is tenth in the
		// list minus one, so it gets id 9.
		a_gameplay.m_Sequences = steps.Select((s, i) => new Sequence { m_SequenceId = i + 1, m_Sequence = s, m_SequenceObj = s.gameObject }).ToArray();
		foreach (GameSequence step in steps)
		{
			ComicPanelSequence comic = step as ComicPanelSequence;
			if (comic != null)
			{
				// A comic gets one panel shown for 1 s so it runs out on its own, since PlayTo
				// never fires comics.
				comic.m_panelTime = 1f;
				comic.m_panels = new[] { ExampleScenes.Child(step.gameObject, "Panel") };
				continue;
			}
			// Every step that isn't a comic is cast to GameplaySequence, so each one must be a
			// GameplaySequence; its child trigger points back at it.
			GameObject trigger = ExampleScenes.Child(step.gameObject, "Trigger");
			trigger.AddComponent<BoxCollider>();
			trigger.AddComponent<SequenceTrigger>().m_sequence = (GameplaySequence)step;
		}
		return steps;
	}

	private static void AddHero(GameLevel a_level)
	{
		PlayerController playerCtrl = TestGame.AddHero(a_level.playerRef);
		s_hud = playerCtrl.GetComponent<PlayerTargetHud>();
		// The HUD starts off so the 6-5 test can see the level switch it on.
		s_hud.isActive = false;
		s_beam = playerCtrl.GetComponent<BeamWalkProvider>();
	}

	private static void BuildLevel6_5()
	{
		LevelManager_6_5 level = ExampleScenes.BuildLevel<LevelManager_6_5>("Level6_5", null);
		GameplayManager gameplay = level.GetComponent<GameplayManager>();
		level.playerRef = new GameObject("Player");
		level.playerRef.tag = "Player";
		// The last step, Lvl6_5_Seq13_1 with id 10, ends the level.
		AddSteps(gameplay, "Lvl6_5_Seq", "2", "3", "4", "5", "6", "7", "8", "9", "12", "13_1").Last().m_isLevelEndSequence = true;
		AddHero(level);
		s_fallTrigger = new GameObject("FallTrigger").AddComponent<BeamDeathFallTrigger>();
		// AddHero has to run first, because the player's collider comes from the
		// CharacterController it adds.
		s_fallTrigger.m_Collider = level.playerRef.collider;
	}

	/// <summary>Level 6-6's manager is the plain GameLevel of the example's level object (its steps name no other).</summary>
	private static void BuildLevel6_6()
	{
		GameplayManager gameplay = ExampleScenes.BuildLevel("Level6_6", "MainMenu");
		GameLevel level = gameplay.GetComponent<GameLevel>();
		AddHero(level);
		TutorialMassageManager messages = gameplay.gameObject.AddComponent<TutorialMassageManager>();
		messages.m_messages = new[] { "Look around" };
		// Names run Lvl6_6_Seq1 to Lvl6_6_Seq21, so steps[i] has id i + 1.
		GameSequence[] steps = AddSteps(gameplay, "Lvl6_6_Seq", Enumerable.Range(1, 21).Select(i => i.ToString()).ToArray());
		((Lvl6_6_Seq2)steps[1]).msgManager = ((Lvl6_6_Seq7)steps[6]).msgManager = messages;
		// steps[13] is Lvl6_6_Seq14 with id 14, and steps[20] is the last step.
		steps[13].m_isCheckpoint = true;
		steps[20].m_isLevelEndSequence = true;
	}

	/// <summary>Plays on, the hero walking into each step's trigger and the comics running out, to step a_id.</summary>
	private static void PlayTo(GameLevel a_level, int a_id)
	{
		GameplayManager gameplay = a_level.m_gameplayMgr;
		Assert.True(EngineHost.RunUntil(() =>
		{
			GameSequence step = gameplay.m_Sequences[gameplay.currentSequenceId - 1].m_Sequence;
			// Comics and finished steps are skipped; the trigger may be entered on several polls
			// until the id moves on.
			if (gameplay.currentSequenceId < a_id && step.m_isActive && step is GameplaySequence)
				EngineHost.TriggerEnter(step.GetComponentInChildren<SequenceTrigger>().gameObject, a_level.playerRef.collider);
			return gameplay.currentSequenceId == a_id;
		}, 30f), "never reached step " + a_id);
	}

	[Fact]
	public void Level6_5_TheComicHidesTheHudThenFallingFromTheBeamFailsTheLevel()
	{
		GameLevel level = EnterLevel("Level6_5", BuildLevel6_5);
		// Entering 6-5 turns off the GUI and input until step 3 turns them back on.
		Assert.False(GameManager.guiManager.Enabled);
		Assert.False(GameManager.inputManager.Enabled);
		PlayTo(level, 3);
		Assert.True(s_hud.isActive && GameManager.guiManager.Enabled && GameManager.inputManager.Enabled);
		PlayTo(level, 5);

		// The beam's start hands the hero to the beam walk; he doesn't counter-steer and falls.
		Transform start = new GameObject("BeamStart").transform, end = new GameObject("BeamEnd").transform;
		start.position = level.playerRef.transform.position;
		end.position = start.position + new Vector3(0f, 0f, 20f);
		// The beam starts where the hero stands and runs 20 units along z; with no steering input
		// he falls below y = -1.
		s_beam.BalanceWalkInit(start, new[] { end }, new Vector2(-30f, 30f));
		Assert.True(EngineHost.RunUntil(() => level.playerRef.transform.position.y < -1f, 10f), "the hero never fell");
		EngineHost.TriggerEnter(s_fallTrigger.gameObject, level.playerRef.collider);
		// The trigger is entered twice, yet the log must show "Sequence failed" only once.
		EngineHost.TriggerEnter(s_fallTrigger.gameObject, level.playerRef.collider);
		EngineHost.RunSeconds(3.5f);
		Assert.Single(EngineHost.Log.FindAll(l => l == "Sequence failed"));
		Assert.True(GameManager.gameManager.m_pauseScreen.isDisplayed, "the level's end menu never showed");
		// After the failure the gameplay manager's current id is -1.
		Assert.Equal(-1, level.m_gameplayMgr.currentSequenceId);
	}

	[Fact]
	public void Level6_6_TheTutorialTurnsMovementAndFireOffAndTheNextStepGivesThemBack()
	{
		GameLevel level = EnterLevel("Level6_6", BuildLevel6_6);
		PlayTo(level, 7);
		Vector3 start = level.playerRef.transform.position;
		EngineHost.SetAxis("Movement", 1f);
		EngineHost.SetButton("Fire1", true);
		EngineHost.RunSeconds(1f);
		// After a second of forward movement and fire at step 7, the hero hasn't moved and the
		// fire state is off.
		Assert.Equal(start, level.playerRef.transform.position);
		Assert.False(TPSController._state.fire);

		PlayTo(level, 8);
		EngineHost.RunSeconds(1f);
		Assert.True(level.playerRef.transform.position.z > start.z + 1f, "the hero can't walk again");
		Assert.True(TPSController._state.fire);
	}

	[Fact]
	public void Level6_6_ARestartFromTheCheckpointPutsTheHeroWhereTheCheckpointFoundHim()
	{
		GameLevel level = EnterLevel("Level6_6", BuildLevel6_6);
		PlayTo(level, 12);
		EngineHost.SetAxis("Movement", 1f);
		// Walking for a second first moves the hero forward before the checkpoint at step 14.
		EngineHost.RunSeconds(1f);
		EngineHost.SetAxis("Movement", 0f);
		PlayTo(level, 15);
		Vector3 saved = level.playerRef.transform.position;
		Assert.True(level.m_gameplayMgr.isCheckpointSet, "step 14, which ends inside its own start, is the checkpoint");
		Assert.True(saved.z > 1f);
		// The hero is moved 5 units past the saved position so that a restore can be told apart
		// from no restore.
		level.playerRef.transform.position += new Vector3(0f, 0f, 5f);

		level.OnRestartCheckpoint();
		// The restart must bring in a new level object that resumes at step 15 within 6 s.
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level != level && TestGame.Level.m_gameplayMgr.currentSequenceId == 15, 6f));
		Assert.Equal(saved, TestGame.Level.playerRef.transform.position);
	}
}
