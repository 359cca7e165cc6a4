/*
 * Drives the player car with input buttons and axes and checks its physics, damage, traffic and
 * oil-slick handling. BootIntoCarLevel registers the scene and moves to it. It then waits until
 * step 1 is current and the PlayerController has a current provider, so input is being taken
 * before any test presses a button. BuildCarLevel builds a single Lvl1_Seq2 step marked as the
 * level end and the car with damage, sound and a tutorial manager. It adds the follow camera, a
 * CarManager with a two-waypoint loop and two inactive car templates, and an oil slick trigger,
 * and keeps the car, loop and slick in static fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A car level (scene 6) beside the example's table: the level manager with one step, the player car driven
/// by CarInput, the game camera, the provider switchboard, a traffic loop with two car prefabs and an oil slick.</summary>
public class DrivingTests
{
	private const string Scene = "Level6_4";
	private static GameObject s_car, s_loop, s_slick;

	private static LevelManager_6_4 BootIntoCarLevel()
	{
		TestGame.Boot();
		TestGame.AddLevel(6, Scene, BuildCarLevel);
		GameManager manager = GameManager.gameManager;
		Assert.True(EngineHost.RunUntil(() => GameManager.levelManager != null, 10f));
		manager.MoveToLevel(Scene);
		LevelManager_6_4 level = null;
		Assert.True(EngineHost.RunUntil(() => (level = GameManager.levelManager as LevelManager_6_4) != null
			&& level.m_gameplayMgr.currentSequenceId == 1 && s_car.GetComponent<PlayerController>().currentProvider != null, 10f));
		return level;
	}

	private static void BuildCarLevel()
	{
		LevelManager_6_4 level = ExampleScenes.BuildLevel<LevelManager_6_4>(Scene, "MainMenu");
		GameplayManager gameplay = level.GetComponent<GameplayManager>();
		Lvl1_Seq2 step = new GameObject("Step").AddComponent<Lvl1_Seq2>();
		// The crash test expects this step's failure to log "Seq 2 end", pause the game and leave
		// the scene unchanged.
		step.m_isLevelEndSequence = true;
		gameplay.m_Sequences = new[] { new Sequence { m_SequenceId = 1, m_Sequence = step, m_SequenceObj = step.gameObject, m_Type = GameSequenceType.Gameplay } };

		s_car = new GameObject("PlayerCar") { tag = "car" };
		level.playerRef = s_car;
		s_car.AddComponent<Rigidbody>();
		s_car.AddComponent<BoxCollider>();
		s_car.AddComponent<CarSettings>();
		s_car.AddComponent<CarCameras>();
		for (int i = 0; i < 4; i++) ExampleScenes.Child(s_car, "Wheel").AddComponent<CarWheel>();
		CarControl control = s_car.AddComponent<CarControl>();
		s_car.AddComponent<PlayerCarBlockRotate>();
		s_car.AddComponent<AudioSource>();
		SoundManager sound = s_car.AddComponent<SoundManager>();
		sound.m_crashSound = EngineHost.CreateAudioClip("crash", 1f);
		GUIDamage damage = s_car.AddComponent<GUIDamage>();
		damage.DamageValue = 100f;
		damage.damageMaterial = new Material();
		damage.m_soundManager = sound;
		damage.pEmitter = ExampleScenes.Child(s_car, "Smoke");
		damage.pEmitter.AddComponent<ParticleEmitter>();
		damage.tutMgr = new GameObject("Tutorial").AddComponent<TutorialMassageManager>();
		damage.tutMgr.m_messages = new string[16];
		PlayerController player = s_car.AddComponent<PlayerController>();
		CarInput input = s_car.AddComponent<CarInput>();
		input.Cars = new[] { control };
		input.guiSkin = new GUISkin();
		input.MainCamera = new GameObject("CarCamera").AddComponent<CameraControl>();

		GameObject cameraObject = new GameObject("GameCamera");
		cameraObject.AddComponent<Camera>();
		player.m_camera = cameraObject.AddComponent<CameraController>();
		FollowTargetCameraProvider follow = cameraObject.AddComponent<FollowTargetCameraProvider>();
		follow.m_playerTransform = s_car.transform;
		follow.m_camPosition = ExampleScenes.Child(s_car, "CamPosition").transform;
		ProviderController providers = new GameObject("Providers").AddComponent<ProviderController>();
		providers.m_player = player;
		providers.m_camera = player.m_camera;
		providers.m_DefaultPlayerProvider = input;
		providers.m_DefaultCameraProvider = follow;

		CarManager traffic = new GameObject("CarManager").AddComponent<CarManager>();
		traffic.m_PlayerCar = s_car;
		traffic.m_spawnedCars = ExampleScenes.Child(traffic.gameObject, "SpawnedCars");
		GameObject taxi = new GameObject("Taxi") { tag = "aiCar" };
		taxi.AddComponent<AI_PlayerScript>();
		// Both templates are inactive and tagged aiCar; the loop is expected to spawn clones named
		// Taxi(Clone) or Suv(Clone).
		taxi.active = false;
		GameObject suv = new GameObject("Suv") { tag = "aiCar", active = false };
		suv.AddComponent<AI_PlayerScript>();
		traffic.carsArray = new[] { taxi, suv };
		s_loop = new GameObject("Loop");
		Loops loop = s_loop.AddComponent<Loops>();
		loop.c_manager = traffic;
		// The waypoints are at (100,0,0) and (100,0,100); the spawn test expects the spawned car
		// at the first one.
		loop.m_waypoints = new[] { new Vector3(100f, 0f, 0f), new Vector3(100f, 0f, 100f) }
			.Select(p => { Transform t = ExampleScenes.Child(s_loop, "Waypoint").transform; t.position = p; return t; }).ToArray();

		s_slick = new GameObject("OilSlick");
		OilSlickTrigger slick = s_slick.AddComponent<OilSlickTrigger>();
		slick.m_triggerTag = "car";
		// On the slick the wheel's sideways grip is expected to read 50; its base value, 800, is
		// expected back 2.5 to 3.5 seconds after the car leaves.
		slick.slickForwardFriction = new CarFrictionCurve { grip = 100f };
		slick.slickSidewaysFriction = new CarFrictionCurve { grip = 50f };
	}

	private static void Hold(string a_button, bool a_held) { EngineHost.SetButton(a_button, a_held); }

	[Fact]
	public void AccelMovesTheCarSteeringTurnsItReverseBacksItAndResetRightsIt()
	{
		BootIntoCarLevel();
		// One second of Accel must carry the car past z 2, and a second of full right steering
		// must turn it past 10 degrees of yaw and past x 0.5.
		Hold("Accel", true);
		EngineHost.RunSeconds(1f);
		Assert.True(s_car.transform.position.z > 2f);
		EngineHost.SetAxis("Steering", 1f);
		EngineHost.RunSeconds(1f);
		Assert.True(s_car.transform.eulerAngles.y > 10f && s_car.transform.position.x > 0.5f);
		EngineHost.SetAxis("Steering", 0f);
		Hold("Accel", false);
		Hold("Reverse", true);
		// Reverse must reach a backward speed above 1 along the car's facing within 5 seconds.
		Assert.True(EngineHost.RunUntil(() => Vector3.Dot(s_car.rigidbody.velocity, s_car.transform.forward) < -1f, 5f));
		Hold("Reverse", false);
		// The car is turned on its side and upside down; Reset must right it within a frame and
		// lift it above y 1.5.
		s_car.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 180f));
		Hold("Reset", true);
		EngineHost.RunFrames(1);
		Assert.True(Vector3.Angle(s_car.transform.up, Vector3.up) < 1f && s_car.transform.position.y > 1.5f);
		// Clicking the RWD GUI button is expected to leave the traction axle reading FWD.
		EngineHost.ClickGUI("RWD");
		EngineHost.RunFrames(1);
		Assert.Equal("FWD", s_car.GetComponent<CarSettings>().getTractionAxleStr());
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("ERROR"));
	}

	[Fact]
	public void ReverseHeldAtTopSpeedBrakesTheCar()
	{
		BootIntoCarLevel();
		// Starting at maxSpeed, a second of Reverse must bring forward speed into the range 0 to
		// 35 without sending the car backward.
		s_car.rigidbody.velocity = s_car.transform.forward * s_car.GetComponent<CarControl>().maxSpeed;
		Hold("Reverse", true);
		EngineHost.RunSeconds(1f);
		Assert.InRange(Vector3.Dot(s_car.rigidbody.velocity, s_car.transform.forward), 0f, 35f);
	}

	[Fact]
	public void Fire1PushesTheCarAwayFromABlockerAheadAndNotFromItself()
	{
		BootIntoCarLevel();
		Hold("Fire1", true);
		EngineHost.RunFrames(2);
		Hold("Fire1", false);
		EngineHost.RunFrames(1);
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("There is something"));
		// With nothing ahead, Fire1 must log no "There is something" line and leave the car still,
		// so the car's own collider does not count as a blocker.
		Assert.Equal(Vector3.zero, s_car.rigidbody.velocity);
		GameObject blocker = new GameObject("Blocker");
		blocker.transform.position = new Vector3(0f, 0f, 2.5f);
		blocker.AddComponent<BoxCollider>();
		Hold("Fire1", true);
		EngineHost.RunFrames(2);
		// A blocker 2.5 units ahead must produce exactly one such line and push the car back along
		// -z.
		Assert.Single(EngineHost.Log, l => l.StartsWith("There is something"));
		Assert.Contains("There is something in front of the object!", EngineHost.Log);
		Assert.True(s_car.rigidbody.velocity.z < 0f);

		Hold("Fire1", false);
		EngineHost.RunFrames(1);
		s_car.rigidbody.velocity = Vector3.zero;
		s_car.transform.position = Vector3.zero;
		// The car now faces +x with the blocker at x 2.5, which checks that the push follows the
		// car's facing: velocity goes to -x with almost no z.
		s_car.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
		blocker.transform.position = new Vector3(2.5f, 0f, 0f);
		Hold("Fire1", true);
		EngineHost.RunFrames(1);
		Assert.True(s_car.rigidbody.velocity.x < 0f && Mathf.Abs(s_car.rigidbody.velocity.z) < 1f);
	}

	[Fact]
	public void CrashesTotalTheCarAndFailTheLevelOnce()
	{
		LevelManager_6_4 level = BootIntoCarLevel();
		GameObject truck = new GameObject("Truck");
		truck.AddComponent<Rigidbody>().mass = 5000f;
		truck.rigidbody.velocity = new Vector3(0f, 0f, -20f);
		Collision crash = new Collision(truck.AddComponent<BoxCollider>(), null, truck.rigidbody.velocity);
		Collision ground = new Collision(new GameObject("Ground").AddComponent<BoxCollider>(), null, Vector3.zero);
		// After 49 pairs of crash and ground hits from a 5000 kg truck moving at 20 units per
		// second, input must stay enabled and the crash sound must be playing.
		for (int i = 0; i < 49; i++)
		{
			EngineHost.CollisionEnter(s_car, crash);
			EngineHost.CollisionEnter(s_car, ground);
		}
		Assert.True(level.m_inputManager.Enabled);
		Assert.True(s_car.GetComponent<AudioSource>().isPlaying);
		// The 50th hit comes from a bustingAiCar and must disable input at once.
		truck.tag = "bustingAiCar";
		EngineHost.CollisionEnter(s_car, crash);
		Assert.False(level.m_inputManager.Enabled);
		EngineHost.RunSeconds(4f);
		// Exactly one failure is logged even though the test waits 4 seconds.
		Assert.Single(EngineHost.Log, "Sequence failed");
		Assert.Contains("Seq 2 end", EngineHost.Log);
		Assert.True(GameManager.gameManager.isPause);
		Assert.Equal(Scene, EngineHost.CurrentScene);
	}

	[Fact]
	public void ATrafficLoopSpawnsACarBesideThePlayerAndClearsItWhenLeft()
	{
		BootIntoCarLevel();
		Transform spawned = GameObject.Find("SpawnedCars").transform;
		EngineHost.TriggerEnter(s_loop, s_car.collider);
		Assert.Equal(1, spawned.childCount);
		// Entering the loop spawns one car at the first waypoint; leaving clears it a frame later.
		Assert.Equal(new Vector3(100f, 0f, 0f), spawned.Cast<Transform>().First().position);
		EngineHost.TriggerExit(s_loop, s_car.collider);
		EngineHost.RunFrames(1);
		Assert.Equal(0, spawned.childCount);
		HashSet<string> kinds = new HashSet<string>();
		for (int i = 0; i < 10; i++)
		{
			EngineHost.TriggerEnter(s_loop, s_car.collider);
			kinds.Add(spawned.Cast<Transform>().Single().name);
			EngineHost.TriggerExit(s_loop, s_car.collider);
			EngineHost.RunFrames(1);
		}
		// Ten more rounds must produce both template clones at least once.
		Assert.Equal(new[] { "Suv(Clone)", "Taxi(Clone)" }, kinds.OrderBy(k => k));
	}

	[Fact]
	public void ATrafficCarHitAgainWaitsItsRestartDelayAgain()
	{
		BootIntoCarLevel();
		EngineHost.TriggerEnter(s_loop, s_car.collider);
		GameObject taxi = new GameObject("Taxi");
		taxi.transform.position = new Vector3(100f, 0f, 50f);
		taxi.AddComponent<Rigidbody>();
		taxi.AddComponent<AI_PlayerScript>().startAgainDelay = 0.5f;
		Collision hit = new Collision(new GameObject("Van").AddComponent<BoxCollider>(), null, Vector3.zero);
		// Each of the two hits must hold the taxi within 0.01 of its stopped place for 0.4 seconds
		// and then move it more than 0.5 in the next 1.2 seconds, so the 0.5-second
		// startAgainDelay applies again after the second hit.
		for (int i = 0; i < 2; i++)
		{
			EngineHost.CollisionEnter(taxi, hit);
			EngineHost.RunFrames(1);
			EngineHost.CollisionExit(taxi, hit);
			Vector3 stopped = taxi.transform.position;
			EngineHost.RunSeconds(0.4f);
			Assert.True(Vector3.Distance(stopped, taxi.transform.position) < 0.01f, "still waiting, hit " + (i + 1));
			EngineHost.RunSeconds(1.2f);
			Assert.True(Vector3.Distance(stopped, taxi.transform.position) > 0.5f, "driving on, hit " + (i + 1));
		}
	}

	[Fact]
	public void TheCivilianTrafficLoopSpawnsCarsAtAWaypointInRangeOfThePlayer()
	{
		BootIntoCarLevel();
		WaypointLoop loop = new GameObject("ThugWaypoints1").AddComponent<WaypointLoop>();
		loop.PlayerCar = s_car;
		ExampleScenes.Child(loop.gameObject, "Waypoint").transform.position = new Vector3(0f, 0f, 120f);
		CivilianCarInstan1 spawner = new GameObject("Civilian1").AddComponent<CivilianCarInstan1>();
		loop.InstantiateCivilian = spawner.gameObject;
		spawner.PlayerCar = s_car;
		spawner.m_civiliancar = new GameObject("CivilianCar").AddComponent<Rigidbody>();
		CivilianCar router = new GameObject("CivilianRouter").AddComponent<CivilianCar>();
		router.m_thugwaypoints = new[] { loop.gameObject };
		router.m_Civilian = router.m_civilianCar = new[] { spawner.gameObject };
		// RequireReceiver makes the call fail if CivilianCar has no colliderInfo method; the
		// loop's name is the argument.
		router.SendMessage("colliderInfo", "ThugWaypoints1", SendMessageOptions.RequireReceiver);
		EngineHost.RunFrames(3);
		// After three frames the spawner must hold two children, the first at the waypoint's z of
		// 120 (within 1).
		Assert.Equal(2, spawner.transform.childCount);
		Assert.InRange(spawner.transform.Cast<Transform>().First().position.z, 120f, 121f);
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("ERROR"));
	}

	[Fact]
	public void TheOilSlickTakesTheWheelsGripAndGivesItBackAfterLeaving()
	{
		BootIntoCarLevel();
		// GetComponentInChildren returns the first of the four wheels; the test expects its
		// sideways grip to return to 800.
		CarWheel wheel = s_car.GetComponentInChildren<CarWheel>();
		EngineHost.TriggerEnter(s_slick, s_car.collider);
		Assert.Equal(50f, wheel.sidewaysFriction.grip);
		EngineHost.TriggerExit(s_slick, s_car.collider);
		EngineHost.RunSeconds(2.5f);
		Assert.Equal(50f, wheel.sidewaysFriction.grip);
		EngineHost.RunSeconds(1f);
		Assert.Equal(800f, wheel.sidewaysFriction.grip);
		// Once the grip is restored, the OilSlickCarBehavior component must be gone from the car.
		Assert.Null(s_car.GetComponent<OilSlickCarBehavior>());
	}
}
