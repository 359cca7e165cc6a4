/*
 * Tests the roadside enemies of a car level that has no mission. BuildCarLevel builds the player
 * car with damage and the camera with its providers. It adds a thug car with a respawn trigger, a
 * rocket-firing thug with two shoot triggers and a hidden cop with a sphere trigger, and keeps
 * handles to them in static fields. Each test boots into the level and waits for step 1, then
 * fires trigger events from the car's collider. It checks time scale, distances, the log and which
 * objects have been destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A car level (scene 6) beside the example's table: the player car with its damage, the game camera and the
/// provider switchboard, a thug car respawn trigger with its prefab, a roadside rocket thug with two start triggers,
/// and a hidden cop car with its sphere trigger.</summary>
public class ChaseTests
{
	/// <summary>
	/// Every override is empty, so the single step never ends and the level stays at step 1 for the
	/// whole test.
	/// </summary>
	private class WaitStep : GameplaySequence
	{
		public override void SequencePause() { }
		public override void SequenceResume() { }
		public override void SequenceStartFromScratch(Object a_gameData) { }
		public override void TriggerSequenceEnd(bool a_result) { }
	}

	private const string Scene = "Level6_4";
	/// <summary>
	/// These are set by the latest BuildCarLevel run and read by the tests.
	/// </summary>
	private static GameObject s_car, s_respawn, s_cop, s_copSphere;
	private static ThugCar_RPGShootTrigger s_onceTrigger, s_followTrigger;

	private static void BootIntoCarLevel()
	{
		TestGame.Boot();
		TestGame.AddLevel(6, Scene, BuildCarLevel);
		GameManager manager = GameManager.gameManager;
		Assert.True(EngineHost.RunUntil(() => GameManager.levelManager != null, 10f));
		manager.MoveToLevel(Scene);
		Assert.True(EngineHost.RunUntil(() => GameManager.levelManager is LevelManager_6_4 level && level.m_gameplayMgr.currentSequenceId == 1, 10f));
	}

	/// <summary>
	/// Creates a named child and places it at a world position; several children share a name such
	/// as Target, so callers keep the returned transform and do not look it up.
	/// </summary>
	private static Transform At(GameObject a_parent, string a_name, Vector3 a_position)
	{
		Transform t = ExampleScenes.Child(a_parent, a_name).transform;
		t.position = a_position;
		return t;
	}

	private static void BuildCarLevel()
	{
		LevelManager_6_4 level = ExampleScenes.BuildLevel<LevelManager_6_4>(Scene, null);
		GameplayManager gameplay = level.GetComponent<GameplayManager>();
		WaitStep step = new GameObject("Step").AddComponent<WaitStep>();
		gameplay.m_Sequences = new[] { new Sequence { m_SequenceId = 1, m_Sequence = step, m_SequenceObj = step.gameObject, m_Type = GameSequenceType.Gameplay } };

		s_car = new GameObject("PlayerCar") { tag = "car" };
		level.playerRef = s_car;
		s_car.AddComponent<Rigidbody>();
		s_car.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 4f);
		GUIDamage damage = s_car.AddComponent<GUIDamage>();
		damage.DamageValue = 100f;
		damage.damageMaterial = new Material();
		// Five targets: index 0 at x 0 and indices 1 and 2 at x -4 and 4 sit at z -6, and indices
		// 3 and 4 at x -4 and 4 sit at z 4; for example, i=2 gives (4,0,-6). Speedfx and the
		// respawn trigger share them.
		Transform[] targets = new[] { 0f, -4f, 4f, -4f, 4f }.Select((x, i) => At(s_car, "Target", new Vector3(x, 0f, i < 3 ? -6f : 4f))).ToArray();
		Speedfx speedfx = s_car.AddComponent<Speedfx>();
		speedfx.enabled = false;
		speedfx.m_target = targets;

		GameObject cameraObject = new GameObject("GameCamera");
		cameraObject.AddComponent<Camera>();
		ProviderController providers = new GameObject("Providers").AddComponent<ProviderController>();
		providers.m_startWithDefaultProvider = false;
		providers.m_player = s_car.AddComponent<PlayerController>();
		providers.m_camera = providers.m_player.m_camera = cameraObject.AddComponent<CameraController>();
		providers.m_DefaultCameraProvider = cameraObject.AddComponent<FollowTargetCameraProvider>();

		GameObject thug = new GameObject("ThugCar");
		// The thug template starts at z -1000; the test finds the respawned copy under
		// ThugCarSpawned.
		thug.transform.position = new Vector3(0f, 0f, -1000f);
		thug.AddComponent<Rigidbody>();
		thug.AddComponent<Seeker>();
		AIFollowThug follow = thug.AddComponent<AIFollowThug>();
		follow.target = new Transform[5];
		follow.m_ThugCarSUV = thug.AddComponent<Thug_CarControl>();
		AIThugCar grounding = thug.AddComponent<AIThugCar>();
		grounding.aIFT = follow;
		// All four wheel fields point at the same WheelCollider child.
		grounding.FrontLeftWheel = grounding.FrontRightWheel = grounding.BackLeftWheel = grounding.BackRightWheel = ExampleScenes.Child(thug, "Wheel").AddComponent<WheelCollider>();
		RangeAndVisionScriptLevel2 range = ExampleScenes.Child(thug, "Range").AddComponent<RangeAndVisionScriptLevel2>();
		range.gameObject.AddComponent<SphereCollider>();
		range.m_aiFollowThug = follow;
		range.m_aiThugCar = follow.m_ThugCarSUV;
		s_respawn = new GameObject("RespawnThug");
		RespawnThug respawn = s_respawn.AddComponent<RespawnThug>();
		respawn.m_thugCar = thug;
		// The spawn location is 60 units behind the car's start, and the camera position is 10
		// further back and 5 up.
		respawn.ThugCarLocation = At(s_respawn, "Location", new Vector3(0f, 0f, -60f));
		respawn.ThugCarSpawned = new GameObject("ThugCarSpawned");
		respawn.target = targets;
		respawn.carControl = follow.m_ThugCarSUV;
		respawn.camPosition = At(s_respawn, "CamPosition", new Vector3(0f, 5f, -70f));

		GameObject rocket = new GameObject("Rocket");
		// The rocket template waits below the level; the shoot triggers create copies, which the
		// test finds as Rocket(Clone).
		rocket.transform.position = new Vector3(0f, -1000f, 0f);
		rocket.AddComponent<AutoRPG>().m_speed = 10f;
		ThugCar_ShootingIdle shooter = new GameObject("RoadsideThug").AddComponent<ThugCar_ShootingIdle>();
		shooter.PlayerCar = s_car.transform;
		shooter.projectile = rocket;
		shooter.spawnPoint = At(shooter.gameObject, "SpawnPoint", new Vector3(20f, 0f, 0f));
		shooter.thugAnimation = shooter.gameObject.AddComponent<Animation>();
		shooter.thugFireAnimation = EngineHost.CreateAnimationClip("Fire", 1f);
		EngineHost.AddClip(shooter.thugAnimation, "Fire", 1f);
		s_onceTrigger = new GameObject("OnceTrigger").AddComponent<ThugCar_RPGShootTrigger>();
		s_followTrigger = new GameObject("FollowTrigger").AddComponent<ThugCar_RPGShootTrigger>();
		foreach (ThugCar_RPGShootTrigger trigger in new[] { s_onceTrigger, s_followTrigger })
		{
			trigger.connectedThug = shooter;
			trigger.m_triggerTag = "car";
		}
		// Only the first trigger is set to Once; the second keeps the default shot type, which the
		// test expects to keep turning toward the car.
		s_onceTrigger.m_rpgShotType = ThugRPGType.Once;

		s_cop = new GameObject("CopCar");
		s_cop.transform.position = new Vector3(0f, 0f, -60f);
		s_cop.AddComponent<Rigidbody>().isKinematic = true;
		s_cop.AddComponent<Seeker>();
		AIFollowCop cop = s_cop.AddComponent<AIFollowCop>();
		cop.target = new Transform[5];
		cop.m_carControl = s_cop.AddComponent<Cop_CarControl>();
		cop.CopAudio = s_cop.AddComponent<AudioSource>();
		cop.CopAudio.clip = EngineHost.CreateAudioClip("Siren", 3f);
		cop._isGrounded = true;
		s_cop.active = false;
		s_copSphere = new GameObject("CopSphere");
		CopSphereTrigger sphere = s_copSphere.AddComponent<CopSphereTrigger>();
		sphere.aifollowCop = cop;
		sphere.m_NeedSpawning = true;
	}

	private static float Distance(GameObject a_object) { return Vector3.Distance(a_object.transform.position, s_car.transform.position); }

	[Fact]
	public void AThugCarSpawnedBehindThePlayerClosesTheDistanceAndGoesOutOfRange()
	{
		BootIntoCarLevel();
		EngineHost.TriggerExit(s_respawn, s_car.collider);
		// Leaving the respawn trigger is expected to slow time to 0.1 and to put exactly one thug
		// under ThugCarSpawned.
		Assert.Equal(0.1f, Time.timeScale);
		Transform spawned = GameObject.Find("ThugCarSpawned").transform;
		GameObject thug = spawned.Cast<Transform>().Single().gameObject;
		EngineHost.TriggerEnter(thug.transform.Find("Range").gameObject, s_car.collider);
		// Time scale must be back to 1 once the thug is within 25 units; leaving its Range must
		// remove it a frame later.
		Assert.True(EngineHost.RunUntil(() => Distance(thug) < 25f, 10f));
		Assert.Equal(1f, Time.timeScale);
		EngineHost.TriggerExit(thug.transform.Find("Range").gameObject, s_car.collider);
		EngineHost.RunFrames(1);
		Assert.Equal(0, spawned.childCount);
	}

	[Fact]
	public void AOneShotRocketTurnsOnceAFollowingOneKeepsTurningAndHitsTheCar()
	{
		BootIntoCarLevel();
		EngineHost.TriggerEnter(s_onceTrigger.gameObject, s_car.collider);
		GameObject once = GameObject.Find("Rocket(Clone)");
		// The first rocket is renamed so that the next GameObject.Find returns the second
		// trigger's rocket.
		once.name = "Once";
		EngineHost.TriggerEnter(s_followTrigger.gameObject, s_car.collider);
		GameObject following = GameObject.Find("Rocket(Clone)");
		EngineHost.RunFrames(2);
		// Moving the car after two frames separates the two behaviours: the one-shot rocket must
		// keep its -x heading from the spawn point at x 20, and the following one must face the
		// car's new position.
		s_car.transform.position = new Vector3(0f, 0f, 10f);
		EngineHost.RunSeconds(1f);
		Assert.True(Vector3.Angle(once.transform.forward, new Vector3(-1f, 0f, 0f)) < 1f);
		Assert.True(Vector3.Angle(following.transform.forward, s_car.transform.position - following.transform.position) < 1f);
		// The following rocket must be destroyed within 3 seconds and lower DamageValue below 100.
		Assert.True(EngineHost.RunUntil(() => following == null, 3f));
		Assert.True(s_car.GetComponent<GUIDamage>().DamageValue < 100f);
	}

	[Fact]
	public void ACopCarChasesWithItsSirenAndIsRemovedOutOfRange()
	{
		BootIntoCarLevel();
		// Entering the sphere is expected to activate the cop and start its siren within two
		// frames.
		EngineHost.TriggerEnter(s_copSphere, s_car.collider);
		EngineHost.RunFrames(2);
		Assert.True(s_cop.GetComponent<AudioSource>().isPlaying);
		Assert.True(EngineHost.RunUntil(() => Distance(s_cop) < 40f, 5f));
		EngineHost.TriggerExit(s_copSphere, s_car.collider);
		EngineHost.RunFrames(1);
		// Leaving the sphere destroys the cop; a later enter and exit, with no cop left, must log
		// no error.
		Assert.True(s_cop == null);
		EngineHost.TriggerEnter(s_copSphere, s_car.collider);
		EngineHost.TriggerExit(s_copSphere, s_car.collider);
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("ERROR"));
	}

	[Fact]
	public void AThugCarOffTheChaseDrivesItsWaypointRoute()
	{
		BootIntoCarLevel();
		GameObject thug = new GameObject("RouteThug");
		thug.AddComponent<Rigidbody>();
		AIthugCar1 car = thug.AddComponent<AIthugCar1>();
		car._marker = new GameObject("Markers").AddComponent<PickUpMarker>();
		car.currentThug = thug.transform;
		GameObject route = new GameObject("Route");
		car.waypoints = new[] { At(route, "Waypoint", new Vector3(0f, 0f, 14f)), At(route, "Waypoint", new Vector3(20f, 0f, 14f)) };
		// The car is expected to advance currentWP to 1 while it is still between z 3.5 and 4.5,
		// well short of waypoint 0 at z 14.
		Assert.True(EngineHost.RunUntil(() => car.currentWP == 1, 3f));
		Assert.InRange(thug.transform.position.z, 3.5f, 4.5f);
	}

	[Fact]
	public void AnEdyChaseCarEndsItsChaseOnlyWhenThePlayerLeavesItsRange()
	{
		BootIntoCarLevel();
		GameObject chaser = new GameObject("EdyThug");
		chaser.AddComponent<Rigidbody>();
		GameObject range = ExampleScenes.Child(chaser, "Range");
		SphereCollider sphere = range.AddComponent<SphereCollider>();
		range.AddComponent<RangeAndVisionEdyScript>().m_aiChase = chaser.AddComponent<AIChaseScript>();
		// One frame lets the components start before any trigger fires.
		EngineHost.RunFrames(1);
		EngineHost.TriggerEnter(range, s_car.collider);
		// A taxi leaving the range must not end the chase; at this point the sphere radius reads
		// 200.
		EngineHost.TriggerExit(range, new GameObject("Taxi").AddComponent<BoxCollider>());
		EngineHost.RunFrames(1);
		Assert.True(chaser != null && sphere.radius == 200f);
		EngineHost.TriggerExit(range, s_car.collider);
		EngineHost.RunFrames(1);
		// Only the player leaving the range removes the chaser and its collider, a frame later.
		Assert.True(chaser == null && sphere == null);
	}
}
