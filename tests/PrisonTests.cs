/*
 * The builder is registered through TestGame.AddLevel and rebuilds the level on each load. It
 * refills the static fields, so the tests always reach the newest objects through them, and
 * s_withHandshake decides whether the build adds the cutscene. The tests reach the parts under
 * test through the gates, trigger entries and button presses. They cover detection by the camera
 * cone and the spotlight, shooting a camera, checkpoint restart and save, collecting every pickup
 * to the level's end, the handshake cutscene and a slide door.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Level 6-3 as its scene would hold it: the twelve steps (3 and 5 end at their gates), the hero with a drawn
/// pistol facing a CCTV camera 10 m ahead, the camera's vision cone, a spotlight, an alarm light with its flashing beacon, the four pickups and
/// the red section's doors and triggers on the collection step (8, the checkpoint, saved); step 10 ends at its gate.</summary>
public class PrisonTests
{
	private static GameObject s_player, s_cone, s_spotTrigger, s_redControlDoor, s_comicPanel;
	private static GameObject[] s_vials, s_gates;
	private static CCTVcamScript s_cam;
	private static AlarmLightScript s_alarm;
	private static ChangeColor s_beacon;
	private static ShakeHandsSequenceController s_handshake;

	/// <summary>Moves from Game1 to the prison and plays it to the collection step, with the cameras on.</summary>
	private static LevelManager_6_3 EnterCollectionPhase()
	{
		MoveToPrison();
		foreach (int gate in new[] { 0, 1 })
		{
			// Waits for step 3, then for step 5 (3 + 2 × gate), and walks the hero into that
			// step's gate each time.
			Assert.True(EngineHost.RunUntil(() => TestGame.Level is LevelManager_6_3 && TestGame.Level.m_gameplayMgr.currentSequenceId == 3 + 2 * gate, 5f));
			EngineHost.TriggerEnter(s_gates[gate], s_player.collider);
		}
		// The vision cone being on is part of the wait, since the detection tests enter it
		// straight away.
		Assert.True(EngineHost.RunUntil(() => TestGame.Level.m_gameplayMgr.currentSequenceId == 8 && s_cone.active, 6f));
		EngineHost.RunFrames(1);
		return (LevelManager_6_3)TestGame.Level;
	}

	/// <summary>Boots Game1, adds the prison to the scene table and the game's level list, and moves to it.</summary>
	private static void MoveToPrison()
	{
		TestGame.BootIntoGame1();
		TestGame.AddLevel(6, "Level6_3", BuildLevel);
		GameManager.gameManager.MoveToLevel("Level6_3");
	}

	private static void BuildLevel()
	{
		LevelManager_6_3 level = ExampleScenes.BuildLevel<LevelManager_6_3>("Level6_3", "MainMenu");
		GameplayManager gameplay = level.GetComponent<GameplayManager>();

		s_player = level.playerRef = new GameObject("Player");
		s_player.tag = "Player";
		s_player.AddComponent<CharacterController>();
		s_player.AddComponent<CharacterMotor>();
		WeaponManager weapons = s_player.AddComponent<WeaponManager>();
		weapons.m_weapon = ExampleScenes.Child(s_player, "Pistol");
		// The pistol sits at (0, 1, 1.5) on the same line as the CCTV camera at (0, 1, 10), so a
		// shot straight along z can reach it.
		weapons.m_weapon.transform.position = new Vector3(0f, 1f, 1.5f);
		weapons.m_weapon.AddComponent<Weapon>();
		s_player.AddComponent<TPSController>();
		PlayerController playerCtrl = s_player.AddComponent<PlayerController>();
		ProviderController providers = new GameObject("Providers").AddComponent<ProviderController>();
		providers.m_player = playerCtrl;
		providers.m_DefaultPlayerProvider = s_player.AddComponent<BasePlayerProvider2>();
		GameObject cameraObject = new GameObject("GameCamera");
		cameraObject.AddComponent<Camera>();
		providers.m_camera = playerCtrl.m_camera = cameraObject.AddComponent<CameraController>();
		providers.m_DefaultCameraProvider = cameraObject.AddComponent<BaseCameraProvider>();

		s_cam = new GameObject("CCTV").AddComponent<CCTVcamScript>();
		s_cam.transform.position = new Vector3(0f, 1f, 10f);
		s_cam.gameObject.AddComponent<BoxCollider>();
		s_cam.gameObject.AddComponent<AudioSource>().clip = EngineHost.CreateAudioClip("Spark", 1f);
		// Id 1 is the value the saved camera status must list; a shot camera's id becomes -1.
		s_cam.camUniqueID = 1;
		s_cam.sparks = ExampleScenes.Child(s_cam.gameObject, "Sparks");
		s_cam.camCone = ExampleScenes.Child(s_cam.gameObject, "Cone");
		s_cone = s_cam.camCollider = new GameObject("Vision");
		CCTVcolliderScript vision = s_cone.AddComponent<CCTVcolliderScript>();
		vision.camObject = s_cam;
		vision.camTransformDummy = ExampleScenes.Child(s_cam.gameObject, "CamSpot").transform;
		CCTVcamStateManagerScript camManager = new GameObject("CamManager").AddComponent<CCTVcamStateManagerScript>();
		camManager.CamList = new[] { s_cam };
		camManager.camStatus = new CCTV_StatusMap();
		s_spotTrigger = new GameObject("SpotLightTrigger");
		s_spotTrigger.AddComponent<SpotLightcolliderScript>().spotLight = new GameObject("SpotLight").AddComponent<SmoothLookAt>();

		s_alarm = new GameObject("AlarmLight").AddComponent<AlarmLightScript>();
		s_alarm.tag = "AlarmSystem";
		s_alarm.spotLight = ExampleScenes.Child(s_alarm.gameObject, "Light");
		s_alarm.gameObject.AddComponent<AudioSource>().clip = EngineHost.CreateAudioClip("Siren", 2f);
		// The beacon gets two materials and two 1x1 textures; the spotlight test reads which
		// texture material 1 shows.
		s_beacon = ExampleScenes.Child(s_alarm.gameObject, "Beacon").AddComponent<ChangeColor>();
		s_beacon.gameObject.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(), new Material() };
		s_beacon.texture1 = new Texture2D(1, 1);
		s_beacon.texture2 = new Texture2D(1, 1);

		GameSequence[] steps = { Step<Lvl6_3_Seq1>(), Step<Lvl6_3_Seq2>(), Step<Lvl6_3_Seq3>(), Step<Lvl6_3_Seq4>(), Step<Lvl6_3_Seq5>(), Step<Lvl6_3_Seq6>(),
			Step<Lvl6_3_Seq7>(), Step<Lvl6_3_Seq8>(), Step<Lvl6_3_Seq9>(), Step<Lvl6_3_Seq10>(), Step<Lvl6_3_Seq11>(), Step<Lvl6_3_Seq12>() };
		Sequence[] sequences = new Sequence[steps.Length];
		// Ids run from 1 to 12 in list order, so Lvl6_3_SeqN has id N.
		for (int i = 0; i < steps.Length; i++)
			sequences[i] = new Sequence { m_SequenceId = i + 1, m_Sequence = steps[i], m_SequenceObj = steps[i].gameObject };
		gameplay.m_Sequences = sequences;
		((Lvl6_3_Seq1)steps[0]).m_panelTime = 0.5f;
		((Lvl6_3_Seq1)steps[0]).m_panels = new[] { ExampleScenes.Child(steps[0].gameObject, "Panel") };
		((Lvl6_3_Seq11)steps[10]).m_panels = new[] { s_comicPanel = ExampleScenes.Child(steps[10].gameObject, "Panel") };
		// Gates belong to steps 3, 5 and 10 (indices 2, 4 and 9), kept in that order in s_gates.
		s_gates = new[] { Gate(steps[2]), Gate(steps[4]), Gate(steps[9]) };
		((Lvl6_3_Seq10)steps[9]).camManager = camManager;
		steps[11].m_isLevelEndSequence = true;
		// Cleared on every build, so a build without the cutscene holds no handle from an earlier
		// one.
		s_handshake = null;
		if (s_withHandshake)
			AddHandshake(steps[4], providers.m_DefaultCameraProvider as BaseCameraProvider);

		// The collection step's object is off until it starts, so its controllers start on the restored status.
		Lvl6_3_Seq8 collection = (Lvl6_3_Seq8)steps[7];
		// Step 8 is both checkpoint and saveable, so a restart comes back to it and the save test
		// finds it stored.
		collection.m_isCheckpoint = collection.m_isSaveable = true;
		collection.m_isEnabledAtStart = false;
		collection.objectList = new ObjectStatusMap();
		collection.camManager = camManager;
		s_vials = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			VialBehaviourScript vial = new GameObject("Vial" + i).AddComponent<VialBehaviourScript>();
			vial.gameObject.AddComponent<AudioSource>().clip = EngineHost.CreateAudioClip("Pickup", 0.5f);
			// Each vial is collected by the hero and linked to the collection step. All start
			// inactive, and the tests expect them active once step 8 runs.
			vial.m_collider = s_player;
			vial.currentSequence = collection;
			vial.gameObject.active = false;
			s_vials[i] = vial.gameObject;
		}
		ObjectSequenceControllerScript pickups = collection.gameObject.AddComponent<ObjectSequenceControllerScript>();
		pickups.currentSequence = collection;
		pickups.objList = s_vials;
		// With shouldEndSequence set, collecting all four vials must move the level on to step 10.
		pickups.shouldEndSequence = true;
		ObjectStatusControllerScript doors = collection.gameObject.AddComponent<ObjectStatusControllerScript>();
		doors.currentSequence = collection;
		// After a checkpoint restart, the red control door is expected to be inactive.
		doors.redSectionDoors = new GameObject("RedSectionDoors");
		s_redControlDoor = doors.redControlDoor = new GameObject("RedControlDoor");
		doors.redSectionMainTrigger = new GameObject("RedSectionTrigger");
		doors.camSpanGroup = new GameObject("CamSpanGroup");
		doors.redTriggerGroup = new GameObject("RedTriggers");
	}

	/// <summary>
	/// BuildLevel reads this flag while the level loads. The handshake test sets it only around its
	/// move and clears it in finally, so other builds go without the cutscene.
	/// </summary>
	private static bool s_withHandshake;

	/// <summary>The handshake cutscene ending step 5 in place of its gate: a 1 s animation, the cutscene modes, a thug.</summary>
	private static void AddHandshake(GameSequence a_step, BaseCameraProvider a_baseCam)
	{
		a_step.m_isEnabledAtStart = false;
		s_handshake = a_step.gameObject.AddComponent<ShakeHandsSequenceController>();
		s_handshake.currentSequence = a_step;
		s_handshake.endSequence = true;
		s_handshake.animObject = new GameObject("Handshake");
		EngineHost.AddClip(s_handshake.animObject.AddComponent<Animation>(), "Take 001", 1f);
		s_handshake.thugToEnable = new GameObject("Thug");
		s_handshake.thugToEnable.active = false;
		TPSCutsceneProvider cutscene = s_player.AddComponent<TPSCutsceneProvider>();
		cutscene.playerRenderer = ExampleScenes.Child(s_player, "Body").AddComponent<MeshRenderer>();
		s_handshake.m_cutscenePlayerProvider = cutscene;
		s_handshake.m_cutsceneCameraProvider = a_baseCam.gameObject.AddComponent<CutsceneCameraProvider>();
		s_handshake.cameraObject = new GameObject("CutsceneCamera");
		s_handshake.baseCam = a_baseCam;
		s_handshake.cameraPosAfterCutscene = new GameObject("AfterHandshake").transform;
	}

	/// <summary>
	/// Each step is a new GameObject named after its type, with that component added.
	/// </summary>
	private static T Step<T>() where T : GameSequence { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	private static GameObject Gate(GameSequence a_step)
	{
		SequenceTrigger gate = new GameObject("Gate").AddComponent<SequenceTrigger>();
		gate.m_sequence = (GameplaySequence)a_step;
		return gate.gameObject;
	}

	[Fact]
	public void ACameraThatSeesThePlayerRaisesTheAlarmPansToItAndFailsTheLevel()
	{
		LevelManager_6_3 level = EnterCollectionPhase();
		Assert.True(level.m_inputManager.Enabled);
		EngineHost.TriggerEnter(s_cone, s_player.collider);
		// Two frames after the hero enters the cone, the alarm light is on and the camera has
		// stopped panning. The game camera is also following a target and input is off. The pause
		// screen must show within the end-screen delay plus half a second.
		EngineHost.RunFrames(2);
		Assert.True(s_alarm.spotLight.active);
		Assert.False(s_cam.camInMotion);
		Assert.IsType<FollowTargetCameraProvider>(CameraController.gameCamera.GetComponent<CameraController>().currentProvider);
		Assert.False(level.m_inputManager.Enabled);
		Assert.True(EngineHost.RunUntil(() => GameManager.gameManager.m_pauseScreen.isDisplayed, level.m_showEndScreenDelay + 0.5f));
	}

	[Fact]
	public void ASpotlightThatCatchesThePlayerSoundsTheAlarmAndTracksHim()
	{
		LevelManager_6_3 level = EnterCollectionPhase();
		EngineHost.TriggerEnter(s_spotTrigger, s_player.collider);
		EngineHost.RunFrames(2);
		Assert.True(s_alarm.isAlarmRaised);
		Assert.Same(s_player.transform, s_spotTrigger.GetComponent<SpotLightcolliderScript>().spotLight.target);
		Assert.False(level.m_inputManager.Enabled);
		// Reflection reads the private m_properties dictionary of the beacon's material at index
		// 1. Its main texture must change to texture2 and then to texture1, each within 2 s.
		var beacon = (Dictionary<string, object>)typeof(Material).GetField("m_properties", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s_beacon.renderer.materials[1]);
		foreach (Texture texture in new[] { s_beacon.texture2, s_beacon.texture1 })
			Assert.True(EngineHost.RunUntil(() => beacon.GetValueOrDefault("_MainTex") == texture, 2f));
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("ERROR"));
	}

	[Fact]
	public void ACollectedVialStaysCollectedAfterARestartFromTheCheckpoint()
	{
		LevelManager_6_3 level = EnterCollectionPhase();
		Assert.All(s_vials, v => Assert.True(v.active));
		EngineHost.TriggerEnter(s_vials[0], s_player.collider);
		Assert.True(EngineHost.RunUntil(() => !s_vials[0].active, 1f));

		// The checkpoint restart must build a new level manager that starts at step 8. The first
		// vial stays inactive while the other three return.
		level.OnRestartCheckpoint();
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level != level && TestGame.Level.m_gameplayMgr.currentSequenceId == 8, 6f));
		EngineHost.RunFrames(2);
		Assert.Equal(new[] { false, true, true, true }, System.Array.ConvertAll(s_vials, v => v.active));
		Assert.False(s_redControlDoor.active);
		EngineHost.TriggerEnter(s_spotTrigger, s_player.collider);
		EngineHost.RunFrames(2);
		Assert.True(s_alarm.isAlarmRaised);
		// Reflection into the static m_events of Messenger<Vector3> counts the RaiseAlarm
		// handlers, and after the reload there must be exactly one.
		var listeners = (Dictionary<string, System.Action<Vector3>>)typeof(Messenger<Vector3>).GetField("m_events", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Single(listeners["RaiseAlarm"].GetInvocationList());
	}

	[Fact]
	public void CollectingAllFourPickupsEndsThePhaseAndTheLevelPlaysOnToItsEnd()
	{
		EnterCollectionPhase();
		// All four vials are entered in the same frame. Step 10 must follow within 2 s, and step
		// 12 once the third gate is entered.
		foreach (GameObject vial in s_vials)
			EngineHost.TriggerEnter(vial, s_player.collider);
		Assert.True(EngineHost.RunUntil(() => TestGame.Level.m_gameplayMgr.currentSequenceId == 10, 2f));
		EngineHost.TriggerEnter(s_gates[2], s_player.collider);
		Assert.True(EngineHost.RunUntil(() => TestGame.Level.m_gameplayMgr.currentSequenceId == 12, 2f));
		// The comic panel of step 11 is off by step 12, and the level's end leads to the main
		// menu.
		Assert.False(s_comicPanel.active);
		Assert.True(EngineHost.RunUntil(() => EngineHost.CurrentScene == "MainMenu", 6f));
	}

	[Fact]
	public void TheHandshakeCutscenePlaysHandsBackAndEndsItsStepOnce()
	{
		s_withHandshake = true;
		try
		{
			MoveToPrison();
			Assert.True(EngineHost.RunUntil(() => TestGame.Level is LevelManager_6_3 && TestGame.Level.m_gameplayMgr.currentSequenceId == 3, 5f));
		}
		finally { s_withHandshake = false; }
		EngineHost.TriggerEnter(s_gates[0], s_player.collider);
		// Half a second after the gate, step 5's cutscene holds the cutscene camera mode. Within 2
		// s more the level must reach step 8 with the default camera back and the thug shown.
		EngineHost.RunSeconds(0.5f);
		Assert.Equal(5, TestGame.Level.m_gameplayMgr.currentSequenceId);
		CameraController camera = CameraController.gameCamera.GetComponent<CameraController>();
		Assert.IsType<CutsceneCameraProvider>(camera.currentProvider);
		Assert.True(EngineHost.RunUntil(() => TestGame.Level.m_gameplayMgr.currentSequenceId == 8, 2f));
		Assert.IsType<BaseCameraProvider>(camera.currentProvider);
		Assert.True(s_handshake.thugToEnable.active);
		// The camera must keep its offset from the hero. After the hero moves 5 m along x and the
		// cutscene camera is swapped in and back, the camera sits at that same offset from the new
		// position.
		Vector3 offset = camera.transform.position - s_player.transform.position;
		s_player.transform.position += new Vector3(5f, 0f, 0f);
		Assert.True(ProviderController.providerControl.RequestChangeCameraProvider(s_handshake.m_cutsceneCameraProvider));
		EngineHost.RunFrames(1);
		Assert.True(ProviderController.providerControl.RequestRevertToDefaultCameraProvider());
		EngineHost.RunFrames(1);
		Assert.Equal(s_player.transform.position + offset, camera.transform.position);
		EngineHost.RunSeconds(2f);
		// Two seconds on, the level must still be at step 8; ?. turns a missing level into null,
		// which fails the comparison.
		Assert.Equal(8, TestGame.Level?.m_gameplayMgr.currentSequenceId);
	}

	[Fact]
	public void AShotCameraStopsSeeing()
	{
		LevelManager_6_3 level = EnterCollectionPhase();
		// Two frames of Fire1 shoot along z at the camera. The hit camera takes id -1, shows its
		// sparks and turns its cone off, so entering the cone no longer raises the alarm or stops
		// input.
		EngineHost.SetButton("Fire1", true);
		EngineHost.RunFrames(2);
		EngineHost.SetButton("Fire1", false);
		Assert.Equal(-1, s_cam.camUniqueID);
		Assert.True(s_cam.sparks.active);
		Assert.False(s_cone.active);
		EngineHost.TriggerEnter(s_cone, s_player.collider);
		EngineHost.RunFrames(2);
		Assert.False(s_alarm.isAlarmRaised);
		Assert.True(level.m_inputManager.Enabled);
	}

	[Fact]
	public void TheCollectionStepsSaveHoldsThePickupsAndCamerasForALaterLoad()
	{
		EnterCollectionPhase();
		// A separately initialized SaveManager is asked to load, and its entry for Level6_3 is
		// read.
		SaveManager fresh = new GameObject("FreshSaveManager").AddComponent<SaveManager>();
		fresh.Initialize();
		SaveData save = fresh.StartLoadRequest()._listGameSaveData.Find(s => s.m_levelName == "Level6_3");
		Assert.Equal(8, save.m_levelData.m_SequenceId);
		Assert.Equal(1, ((ObjectStatusMap)save.m_levelData.m_seqData.GetData("prisonObjects")).red);
		// The save must name step 8, hold a red value of 1 under prisonObjects and list camera id
		// 1 under prisonCams.
		Assert.Equal(new[] { 1 }, ((CCTV_StatusMap)save.m_levelData.m_seqData.GetData("prisonCams")).camList);
	}

	[Fact]
	public void ASlideDoorStaysShutUntilOpenedAtItsTriggerThenSlidesItsDistance()
	{
		MoveToPrison();
		Assert.True(EngineHost.RunUntil(() => TestGame.Level is LevelManager_6_3 && TestGame.Level.m_gameplayMgr.currentSequenceId == 3, 5f));
		SingleDoorSliderScript slider = new GameObject("SlideDoor").AddComponent<SingleDoorSliderScript>();
		slider.gameObject.AddComponent<AudioSource>();
		slider.door = ExampleScenes.Child(slider.gameObject, "Door");
		SlideDoorTrigger trigger = new GameObject("SlideDoorTrigger").AddComponent<SlideDoorTrigger>();
		trigger.door = slider;
		EngineHost.RunSeconds(0.5f);
		Assert.Equal(Vector3.zero, slider.door.transform.localPosition);
		EngineHost.TriggerEnter(trigger.gameObject, s_player.collider);
		// Pressing Turret for one frame while in the trigger opens the door, and 1.5 s later its
		// local x lies between -1.25 and -1.2.
		EngineHost.SetButton("Turret", true);
		EngineHost.RunFrames(1);
		EngineHost.SetButton("Turret", false);
		EngineHost.RunSeconds(1.5f);
		Assert.InRange(slider.door.transform.localPosition.x, -1.25f, -1.2f);
	}
}
