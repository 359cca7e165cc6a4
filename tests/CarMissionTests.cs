/*
 * Plays two multi-step car levels through the game's own level loading. PlayLevel boots the test
 * game and registers a scene whose builder is BuildLevel, then moves to that scene and waits until
 * the gameplay manager has started its first step. BuildLevel puts the player car, its cameras and
 * providers and the HUD into shared static fields before it calls the step factory (Level6_2 or
 * Level6_4), because the factories read those fields. Each test moves through the steps by firing
 * a trigger enter from the car into the collider that s_triggers holds for the current step. It
 * then checks the camera, counter, tutorial messages, log and pause state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The car missions beside the example's table: a level's scene holds its manager (LevelManager_6_4 with the
/// GameplayManager and the steps), the player car driven by CarInput, the game camera following the car's chase camera, the HUD
/// (counter, mission and event texts, pickup markers, tutorial messages) and each step's trigger with SequenceTrigger.</summary>
public class CarMissionTests
{
	/// <summary>
	/// These hold the objects from the latest BuildLevel, so the step factories and the tests can
	/// reach them; each new build overwrites them.
	/// </summary>
	private static GameObject s_car;
	private static GUICounter s_counter;
	private static PickUpMarker s_marker;
	private static TutorialMassageManager s_tutorial;
	/// <summary>
	/// Maps each step to the trigger collider that Reach fires while that step is current; a step
	/// with two triggers has its entry replaced by the one the test reaches.
	/// </summary>
	private static readonly Dictionary<GameSequence, GameObject> s_triggers = new Dictionary<GameSequence, GameObject>();

	/// <summary>
	/// Waits up to 10 seconds for the boot to create a level manager, and after MoveToLevel up to
	/// 10 more for a LevelManager_6_4 whose current step id is above 0; the lambda keeps the cast
	/// in a local so it can be returned.
	/// </summary>
	private static LevelManager_6_4 PlayLevel(int a_index, string a_scene, Func<GameplaySequence[]> a_steps)
	{
		TestGame.Boot();
		// The builder runs when the scene loads, so the static fields are set only after
		// MoveToLevel takes effect.
		TestGame.AddLevel(a_index, a_scene, () => BuildLevel(a_scene, a_steps));
		GameManager manager = GameManager.gameManager;
		Assert.True(EngineHost.RunUntil(() => GameManager.levelManager != null, 10f));
		manager.MoveToLevel(a_scene);
		LevelManager_6_4 level = null;
		Assert.True(EngineHost.RunUntil(() => (level = GameManager.levelManager as LevelManager_6_4) != null && level.m_gameplayMgr.currentSequenceId > 0, 10f));
		return level;
	}

	private static void BuildLevel(string a_scene, Func<GameplaySequence[]> a_steps)
	{
		LevelManager_6_4 level = ExampleScenes.BuildLevel<LevelManager_6_4>(a_scene, "MainMenu");
		GameplayManager gameplay = level.GetComponent<GameplayManager>();

		s_car = level.playerRef = new GameObject("PlayerCar") { tag = "car" };
		s_car.AddComponent<Rigidbody>();
		s_car.AddComponent<BoxCollider>();
		s_car.AddComponent<CarSettings>();
		s_car.AddComponent<CarCameras>();
		for (int i = 0; i < 4; i++) ExampleScenes.Child(s_car, "Wheel").AddComponent<CarWheel>();
		Speedfx speedfx = s_car.AddComponent<Speedfx>();
		speedfx.enabled = false;
		speedfx.m_target = Enumerable.Range(0, 5).Select(i => ExampleScenes.Child(s_car, "Target").transform).ToArray();
		PlayerController player = s_car.AddComponent<PlayerController>();
		CarInput input = s_car.AddComponent<CarInput>();
		input.Cars = new[] { s_car.AddComponent<CarControl>() };
		input.guiSkin = new GUISkin();
		input.MainCamera = new GameObject("CarCamera").AddComponent<CameraControl>();
		GameObject cameraObject = new GameObject("GameCamera");
		cameraObject.AddComponent<Camera>();
		player.m_camera = cameraObject.AddComponent<CameraController>();
		// The game camera follows the CarInput camera's object through this provider; the Level6_2
		// test expects it to become current again after the fly-in path.
		CutsceneCameraProvider follow = cameraObject.AddComponent<CutsceneCameraProvider>();
		follow.csObject = input.MainCamera.gameObject;
		ProviderController providers = new GameObject("Providers").AddComponent<ProviderController>();
		providers.m_player = player;
		providers.m_camera = player.m_camera;
		providers.m_DefaultPlayerProvider = input;
		providers.m_DefaultCameraProvider = follow;

		GameObject hud = new GameObject("HUD");
		s_counter = ExampleScenes.Child(hud, "Counter").AddComponent<GUICounter>();
		s_counter.gameObject.AddComponent<GUIText>();
		// The counter starts inactive; the test expects it to be active by step 3 and gone during
		// the chase.
		s_counter.gameObject.active = false;
		s_marker = hud.AddComponent<PickUpMarker>();
		s_tutorial = hud.AddComponent<TutorialMassageManager>();
		// Sixteen slots cover the message indices 0 to 12 that the tests expect; the 1000-second
		// show time keeps each shown message in place for the whole test.
		s_tutorial.m_messages = new string[16];
		s_tutorial.m_showTime = 1000f;
		// Triggers left over from an earlier build are dropped before the factory registers new
		// ones.
		s_triggers.Clear();
		// Ids count up from 1 in factory order, so id n is element n-1, as Current assumes;
		// a_steps runs only here, after the HUD fields are set, because PickupStep reads them.
		gameplay.m_Sequences = a_steps().Select((s, i) => new Sequence { m_SequenceId = i + 1, m_Sequence = s, m_SequenceObj = s.gameObject, m_Type = GameSequenceType.Gameplay }).ToArray();
	}

	private static T Step<T>() where T : GameplaySequence { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	/// <summary>A step that holds the HUD and a pickup, with a trigger (id 0) at the pickup.</summary>
	private static T PickupStep<T>(bool a_counter = true) where T : GameplaySequence
	{
		// dynamic resolves txtCounter, _marker, tutMgr and _PickupObject by name on whatever T is,
		// so a step type without one of them throws at run time and does not fail to compile.
		dynamic step = Step<T>();
		// Passing false leaves txtCounter unset; in Level6_4 only Lvl6_4_Seq3 keeps the counter.
		if (a_counter) step.txtCounter = s_counter;
		step._marker = s_marker;
		step.tutMgr = s_tutorial;
		step._PickupObject = new GameObject("Pickup").transform;
		GameObject trigger = ExampleScenes.Child(step.gameObject, "Trigger0");
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		trigger.AddComponent<SequenceTrigger>().m_sequence = step;
		// Registers this trigger as the one Reach fires while this step is current.
		s_triggers[step] = trigger;
		return step;
	}

	/// <summary>
	/// Eight steps: 1 is plain, 2 is the fly-in with its camera path, 3 to 6 are pickups, 7 is the
	/// chase and 8 is the last step.
	/// </summary>
	private static GameplaySequence[] Level6_2()
	{
		Lvl6_2_Seq2 flight = Step<Lvl6_2_Seq2>();
		flight.tutMgr = s_tutorial;
		flight.startCamPath = new GameObject("StartCamPath").AddComponent<iTweenPath>();
		// The path runs from height 40 down to 10; the test expects the camera to be between 15
		// and 35 one second into step 2.
		flight.startCamPath.nodes.AddRange(new[] { new Vector3(0f, 40f, -100f), new Vector3(0f, 10f, -20f) });
		Lvl6_2_Seq7 chase = PickupStep<Lvl6_2_Seq7>();
		chase.chase = new GameObject("ThugChase") { active = false };
		chase._ThugCarObject = new GameObject("ThugCar").transform;
		chase.playerLoc = new GameObject("ChaseStart").transform;
		// The test expects the car to be moved to exactly this point once the chase step is
		// current.
		chase.playerLoc.position = new Vector3(300f, 0f, 0f);
		return new GameplaySequence[] { Step<Lvl6_2_Seq1>(), flight, PickupStep<Lvl6_2_Seq3>(), PickupStep<Lvl6_2_Seq4>(),
			PickupStep<Lvl6_2_Seq5>(), PickupStep<Lvl6_2_Seq6>(), chase, Step<Lvl6_2_Seq8>() };
	}

	/// <summary>A hidden cop car that chases along paths once its step switches it on.</summary>
	private static GameObject Cop(string a_name)
	{
		GameObject cop = new GameObject(a_name);
		// It starts kinematic; the Level6_4 test expects a chasing cop's rigidbody to be no longer
		// kinematic.
		cop.AddComponent<Rigidbody>().isKinematic = true;
		cop.AddComponent<Seeker>();
		AIFollowCop follow = cop.AddComponent<AIFollowCop>();
		follow.target = new Transform[5];
		follow.m_carControl = cop.AddComponent<Cop_CarControl>();
		follow.CopAudio = cop.AddComponent<AudioSource>();
		cop.active = false;
		return cop;
	}

	/// <summary>
	/// Ten steps: 3 is the only pickup that keeps the counter, 5 has two triggers, 7 is the evade,
	/// 8 is a pickup without the counter and 10 is the level end with Roma's car, two cops and the
	/// truck.
	/// </summary>
	private static GameplaySequence[] Level6_4()
	{
		Lvl6_4_Seq5 cops = PickupStep<Lvl6_4_Seq5>(false);
		cops.CopCar1 = Cop("CopCar1");
		cops.CopCar2 = Cop("CopCar2");
		// Trigger0 is the trigger PickupStep just made; the test expects it destroyed a frame
		// after the step is passed.
		cops.Trigger0 = s_triggers[cops];
		cops.Trigger1 = ExampleScenes.Child(cops.gameObject, "Trigger1");
		cops.Trigger1.AddComponent<BoxCollider>().isTrigger = true;
		SequenceTrigger second = cops.Trigger1.AddComponent<SequenceTrigger>();
		second.m_sequence = cops;
		second.m_triggerId = 1;
		// The entry is replaced so Reach fires Trigger1 (id 1) for this step.
		s_triggers[cops] = cops.Trigger1;
		Lvl6_4_Seq10 truck = PickupStep<Lvl6_4_Seq10>(false);
		truck.m_isLevelEndSequence = true;
		truck.m_roma = Cop("Roma");
		truck.CopWithRoma1 = Cop("CopWithRoma1");
		truck.CopWithRoma2 = Cop("CopWithRoma2");
		truck.m_truckObject = new GameObject("Truck") { active = false };
		truck.Waypoint = new GameObject("Waypoint");
		Lvl6_4_Seq7 evade = PickupStep<Lvl6_4_Seq7>(false);
		evade.Waypoints = new GameObject("Waypoints");
		evade.CopCar1 = new GameObject("CopCar1") { active = false };
		evade.CopCar2 = new GameObject("CopCar2") { active = false };
		evade.CopCarAdded1 = new GameObject("CopCarAdded1") { active = false };
		evade.CopCarAdded2 = new GameObject("CopCarAdded2") { active = false };
		evade.CopCarAdded3 = new GameObject("CopCarAdded3") { active = false };
		evade.CopCarAdded4 = new GameObject("CopCarAdded4") { active = false };
		evade.EvadeCops = new GameObject("EvadeCops") { active = false };
		evade.camPosition = new GameObject("BridgeCam") { active = false }.transform;
		return new GameplaySequence[] { Step<Lvl6_4_Seq1>(), Step<Lvl6_4_Seq2>(), PickupStep<Lvl6_4_Seq3>(), Step<Lvl6_4_Seq4>(),
			cops, Step<Lvl6_4_Seq6>(), evade, PickupStep<Lvl6_4_Seq8>(false), Step<Lvl6_4_Seq9>(), truck };
	}

	/// <summary>Steps that end inside their own start hand on a frame later.</summary>
	private static void AtStep(LevelManager_6_4 a_level, int a_id) { Assert.True(EngineHost.RunUntil(() => a_level.m_gameplayMgr.currentSequenceId == a_id, 0.1f), "step " + a_id); }

	/// <summary>
	/// Looks up by id minus one, which matches the numbering set in BuildLevel.
	/// </summary>
	private static GameSequence Current(LevelManager_6_4 a_level) { return a_level.m_gameplayMgr.m_Sequences[a_level.m_gameplayMgr.currentSequenceId - 1].m_Sequence; }

	/// <summary>The car enters the current step's trigger.</summary>
	private static void Reach(LevelManager_6_4 a_level) { EngineHost.TriggerEnter(s_triggers[Current(a_level)], s_car.collider); }

	/// <summary>The tutorial message shown (each stays up for good here) and those queued after it.</summary>
	private static int[] Messages()
	{
		// Reads the private m_current and m_queue by reflection; a negative m_current means
		// nothing is shown and is dropped, so the result is the shown index followed by the queue
		// in order.
		Func<string, object> field = n => typeof(TutorialMassageManager).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s_tutorial);
		return new[] { (int)field("m_current") }.Where(m => m >= 0).Concat((Queue<int>)field("m_queue")).ToArray();
	}

	[Fact]
	public void Level6_2FliesInRunsTheCounterAcrossFourPickupsThenTheChaseAndItsLastStepEndsTheLevel()
	{
		LevelManager_6_4 level = PlayLevel(6, "Level6_2", Level6_2);
		CameraController camera = s_car.GetComponent<PlayerController>().m_camera;
		AtStep(level, 2);
		EngineHost.RunSeconds(1f);
		Assert.IsType<iTweenPathCameraProvider>(camera.currentProvider);
		Assert.InRange(camera.transform.position.y, 15f, 35f);
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Messages());
		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 3, 2f));
		Assert.True(EngineHost.RunUntil(() => camera.currentProvider is CutsceneCameraProvider, 0.5f));
		Assert.True(s_counter.gameObject.active);
		EngineHost.RunSeconds(1f);
		Assert.Equal("3:58", s_counter.guiText.text);

		// A collider tagged aiCar entering the pickup trigger must leave step 3 current; only the
		// car-tagged player advances it.
		GameObject traffic = new GameObject("Taxi") { tag = "aiCar" };
		EngineHost.TriggerEnter(s_triggers[Current(level)], traffic.AddComponent<BoxCollider>());
		AtStep(level, 3);
		// Reaching steps 3 to 6 in turn passes each pickup; after the fourth, the chase step 7 is
		// current.
		for (int id = 3; id < 7; id++)
		{
			Reach(level);
			AtStep(level, id + 1);
		}
		Assert.False(s_counter.gameObject.active);
		EngineHost.RunFrames(1);
		// Destroy takes effect at the end of the frame, so the counter compares equal to null
		// (Unity's overloaded ==) only after RunFrames(1).
		Assert.True(s_counter == null && ((Lvl6_2_Seq7)Current(level)).chase.active);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, Messages());
		// Reads PickUpMarker's private m_targets by reflection; two targets are expected during
		// the chase.
		Assert.Equal(2, ((List<Transform>)typeof(PickUpMarker).GetField("m_targets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s_marker)).Count);
		Assert.Equal(new Vector3(300f, 0f, 0f), s_car.transform.position);
		Reach(level);
		AtStep(level, 8);
		// Input is expected off after 2.1 seconds, and the game is expected paused after 3.1 more.
		EngineHost.RunSeconds(2.1f);
		Assert.False(level.m_inputManager.Enabled);
		EngineHost.RunSeconds(3.1f);
		Assert.True(GameManager.gameManager.isPause);
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("ERROR"));
	}

	[Fact]
	public void Level6_2sCounterRunningOutFailsTheLevelOnce()
	{
		LevelManager_6_4 level = PlayLevel(6, "Level6_2", Level6_2);
		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.currentSequenceId == 3, 3f));
		Reach(level);
		// Allows up to 241 seconds of game time after the first pickup is reached for the counter
		// to run out.
		Assert.True(EngineHost.RunUntil(() => s_counter.isFailed, 241f));
		// The three extra frames give a repeated failure the chance to log again; exactly one
		// "Sequence failed" must appear, and 12 must be the only message left.
		EngineHost.RunFrames(3);
		Assert.Single(EngineHost.Log, "Sequence failed");
		Assert.Single(Messages(), 12);
		Assert.False(level.m_inputManager.Enabled);
		EngineHost.RunSeconds(3.1f);
		Assert.True(GameManager.gameManager.isPause);
	}

	[Fact]
	public void Level6_4RunsItsTimedPickupTheCopChaseTheEvadeToTheBridgeAndTheTruckToTheEnd()
	{
		LevelManager_6_4 level = PlayLevel(7, "Level6_4", Level6_4);
		AtStep(level, 3);
		Assert.True(s_counter.gameObject.active);
		// A bustingAiCar-tagged collider in step 3's trigger must leave step 3 current.
		GameObject cop = new GameObject("Cop") { tag = "bustingAiCar" };
		EngineHost.TriggerEnter(s_triggers[Current(level)], cop.AddComponent<BoxCollider>());
		AtStep(level, 3);
		Reach(level);
		AtStep(level, 5);
		Lvl6_4_Seq5 cops = (Lvl6_4_Seq5)Current(level);
		// At step 5 CopCar1 is active but not chasing; after Trigger1, CopCar2 is expected to
		// chase with physics on.
		Assert.True(cops.CopCar1.active && !cops.CopCar1.GetComponent<AIFollowCop>()._isActive);
		Reach(level);
		AtStep(level, 7);
		Assert.True(cops.CopCar2.GetComponent<AIFollowCop>()._isActive && !cops.CopCar2.rigidbody.isKinematic);
		EngineHost.RunFrames(1);
		Assert.True(cops.Trigger0 == null && cops._PickupObject == null);
		Lvl6_4_Seq7 evade = (Lvl6_4_Seq7)Current(level);
		Assert.True(evade.CopCarAdded4.active && evade.EvadeCops.active && !evade.Waypoints.active);
		Reach(level);
		AtStep(level, 8);
		EngineHost.RunFrames(1);
		Assert.True(evade.CopCar1 == null && evade.Waypoints.active);
		Reach(level);
		// The log line must appear by the time step 10 is current, after steps 8 and 9 are passed.
		Assert.Contains("Start Cop Chase/ Comic panel", EngineHost.Log);
		AtStep(level, 10);
		Lvl6_4_Seq10 truck = (Lvl6_4_Seq10)Current(level);
		Assert.True(truck.m_roma.GetComponent<AIFollowCop>()._isActive && truck.m_truckObject.active && !truck.Waypoint.active);
		// The truck step's trigger is fired twice, a second apart; after that the scene must
		// become MainMenu and "Exiting level : False" must be logged exactly once.
		Reach(level);
		EngineHost.RunSeconds(1f);
		Reach(level);
		Assert.True(EngineHost.RunUntil(() => EngineHost.CurrentScene == "MainMenu", 10f));
		Assert.Single(EngineHost.Log, "Exiting level : False");
	}
}
