/*
 * Exercises soldier AI on a scene called Soldiers that is built in code. BootIntoSoldierLevel
 * boots into Game1, registers the builder as scene 6, moves there with MoveToLevel and returns the
 * player's HitCounter. BuildSoldierLevel puts the player at z 10 and a soldier at the origin aimed
 * at it, makes the soldier the enemy of the level's single wave sequence, and passes the soldier
 * to an optional tuning callback before the level runs. Box walls placed between the two block
 * sight, and HitCounter counts the OnBulletHit messages the player receives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Soldiers on a small level reached through GameManager.MoveToLevel: a soldier 10 m in front of the player.</summary>
public class SoldierTests
{
	/// <summary>
	/// The soldier is put on this layer, and its collidableLayers are every layer but this one.
	/// </summary>
	const int EnemyLayer = 8;

	[Fact]
	public void ASoldierThatSeesThePlayerLeavesScoutingAndShootsAtItsRate()
	{
		HitCounter player = BootIntoSoldierLevel(null);
		// The wall at z 5 is 4 m wide and 4 m tall, standing between the soldier at z 0 and the
		// player at z 10, so 2 s pass without a hit.
		GameObject wall = Box("Wall", new Vector3(0f, 1f, 5f));
		EngineHost.RunSeconds(2f);
		Assert.Equal(0, player.m_hits);

		UnityEngine.Object.Destroy(wall);
		// For 0.6 s after the wall is removed no hit lands yet. The following 4.5 s must give four
		// or five hits, about one a second.
		EngineHost.RunSeconds(0.6f);
		Assert.Equal(0, player.m_hits);
		EngineHost.RunSeconds(4.5f);
		Assert.InRange(player.m_hits, 4, 5);
	}

	[Fact]
	public void ASoldierOutOfBulletsReloadsThenShootsAgain()
	{
		AIController soldier = null;
		// Starting with two bullets, the soldier lands both by 3.5 s and is empty. Another 1.6 s
		// must see it reloaded to 5 with a third hit landed.
		HitCounter player = BootIntoSoldierLevel(a_soldier => { soldier = a_soldier; a_soldier.pistolBulletCount = 2; });
		EngineHost.RunSeconds(3.5f);
		Assert.Equal(2, player.m_hits);
		Assert.Equal(0, soldier.pistolBulletCount);
		EngineHost.RunSeconds(1.6f);
		Assert.Equal(3, player.m_hits);
		Assert.Equal(5, soldier.pistolBulletCount);
	}

	[Fact]
	public void ASoldierOutOfBulletsBlindFiresNothingAndReloadsOnceItSeesThePlayerAgain()
	{
		AIController soldier = null;
		HitCounter player = BootIntoSoldierLevel(a_soldier => { soldier = a_soldier; a_soldier.pistolBulletCount = 1; });
		Assert.True(EngineHost.RunUntil(() => player.m_hits == 1, 3f));
		// The wall goes up once the only bullet has landed. Behind it the count stays 0 for 3 s,
		// and only after the wall is removed does the soldier reload to 5 and hit a second time.
		GameObject wall = Box("Wall", new Vector3(0f, 1f, 5f));
		EngineHost.RunSeconds(3f);
		Assert.Equal(0, soldier.pistolBulletCount);
		UnityEngine.Object.Destroy(wall);
		EngineHost.RunSeconds(3f);
		Assert.Equal(2, player.m_hits);
		Assert.Equal(5, soldier.pistolBulletCount);
	}

	[Fact]
	public void ASoldierForcedOutOfCoverRunsToWhereItLastSawThePlayer()
	{
		AIController soldier = null;
		// Turning isAlwaysIdle off and canTakeCover on lets the soldier move. The crate tagged
		// "Cover" at x 3 is the only cover in the scene.
		BootIntoSoldierLevel(a_soldier => { soldier = a_soldier; a_soldier.canTakeCover = true; a_soldier.isAlwaysIdle = false; });
		GameObject crate = new GameObject("Crate") { tag = "Cover" };
		crate.transform.position = new Vector3(3f, 0.5f, 0f);
		crate.AddComponent<BoxCollider>();
		EngineHost.RunSeconds(15f);
		// z below -1 puts the soldier on the far side of the crate (z 0) from the player at z 10.
		Assert.True(soldier.transform.position.z < -1f, "behind the crate, away from the player");
		// The wall hides the player, after which the soldier must move past z 2 toward where it
		// last saw the player.
		Box("Wall", new Vector3(0f, 1f, 5f));
		EngineHost.RunSeconds(8f);
		Assert.True(soldier.transform.position.z > 2f, "runs on toward the player's last seen place");
	}

	[Fact]
	public void ABulletKillsTheSoldierWhoBecomesItsRagdollAndTheChainManagerSpawnsTheNext()
	{
		HitCounter player = BootIntoSoldierLevel(a_soldier =>
		{
			// The template soldier is parked 1000 m below the level with a CharacterController and
			// a ragdoll replacement. The chain manager spawns clones of it at a SpawnPoint left at
			// the origin.
			a_soldier.transform.position = new Vector3(0f, -1000f, 0f);
			a_soldier.gameObject.AddComponent<CharacterController>();
			a_soldier.gameObject.AddComponent<RagdollInstantiator>().deadReplacement = new GameObject("SoldierRagdoll");
		});
		AI_ChainManager_Script chain = new GameObject("Chain").AddComponent<AI_ChainManager_Script>();
		chain.AiReffList = new GameObject[] { GameObject.Find("Soldier") };
		chain.spawnPointList = new GameObject[] { new GameObject("SpawnPoint") };
		chain.targetPoint = player.transform;
		chain.player = player.gameObject;
		chain.wayPoins = new List<Transform>();
		EngineHost.RunFrames(2);
		// The spawned soldier is found by its "(Clone)" name two frames after the chain manager is
		// added.
		AIController first = GameObject.Find("Soldier(Clone)").GetComponent<AIController>();

		// The pistol sits 1 m up at z 9 facing -z, toward the clone at the origin, and its 100
		// damage must kill with one shot.
		Weapon pistol = ExampleScenes.Child(player.gameObject, "Pistol").AddComponent<Weapon>();
		pistol.transform.position = new Vector3(0f, 1f, 9f);
		pistol.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
		pistol.m_damage = 100f;
		Assert.True(pistol.Fire());
		EngineHost.RunFrames(2);

		// Destroyed Unity objects compare equal to null, so this shows the first clone was
		// removed. A ragdoll clone must exist, and a new living soldier clone must stand at the
		// spawn point at the origin.
		Assert.True(first == null);
		Assert.NotNull(GameObject.Find("SoldierRagdoll(Clone)"));
		AIController next = GameObject.Find("Soldier(Clone)").GetComponent<AIController>();
		Assert.False(next.GetIsDead());
		Assert.Equal(Vector3.zero, next.transform.position);
	}

	[Fact]
	public void AShotGuardPlaysItsDeathThenLeavesARagdollInItsPose()
	{
		BootIntoSoldierLevel(null);
		GameObject ragdoll = new GameObject("GuardRagdoll");
		ExampleScenes.Child(ragdoll, "Spine");
		GameObject guard = new GameObject("Guard");
		guard.transform.position = new Vector3(3f, 0f, 0f);
		ExampleScenes.Child(guard, "Spine").transform.localPosition = new Vector3(0f, 0.5f, 0f);
		guard.AddComponent<AudioSource>();
		guard.AddComponent<Animation>().clip = EngineHost.CreateAnimationClip("Death", 1f);
		// The guard plays a 1 s Death clip and has a ragdoll template with a matching Spine child.
		guard.AddComponent<GuardDeathSequenceScript>().spawnRagdoll = ragdoll;
		EngineHost.RunSeconds(0.5f);
		// Halfway through the clip the guard still exists and no ragdoll has spawned.
		Assert.True(guard != null && GameObject.Find("GuardRagdoll(Clone)") == null);
		EngineHost.RunSeconds(1f);
		Assert.True(guard == null);
		// The ragdoll copies the guard's pose: its Spine sits at the guard's x 3 plus the Spine's
		// local y 0.5.
		Transform spine = GameObject.Find("GuardRagdoll(Clone)").transform.Find("Spine");
		Assert.Equal(new Vector3(3f, 0.5f, 0f), spine.position);
	}

	/// <summary>Boots Game1, adds the soldier level to the scene table and the game's level list, and moves to it.</summary>
	static HitCounter BootIntoSoldierLevel(Action<AIController> a_tune)
	{
		TestGame.BootIntoGame1();
		TestGame.AddLevel(6, "Soldiers", () => BuildSoldierLevel(a_tune));
		GameManager.gameManager.MoveToLevel("Soldiers");
		Assert.True(EngineHost.RunUntil(() => EngineHost.CurrentScene == "Soldiers", 5f));
		// The HitCounter is returned so tests can read how many bullets reached the player.
		return GameObject.Find("Player").GetComponent<HitCounter>();
	}

	/// <summary>The level with its wave sequence, the player with a target point, and a soldier facing it with its own.</summary>
	static void BuildSoldierLevel(Action<AIController> a_tune)
	{
		TestLevelManager level = ExampleScenes.BuildLevel<TestLevelManager>("Soldiers", null);
		GameplayManager gameplay = level.GetComponent<GameplayManager>();
		Lvl6_1_Seq15 wave = new GameObject("Wave").AddComponent<Lvl6_1_Seq15>();
		// The wave is the level's only sequence: id 1, of Gameplay type, with the soldier as its
		// m_enemyWave.
		gameplay.m_Sequences = new Sequence[] { new Sequence { m_SequenceId = 1, m_Sequence = wave, m_SequenceObj = wave.gameObject, m_Type = GameSequenceType.Gameplay } };

		level.playerRef = Body("Player", new Vector3(0f, 0f, 10f), 0);
		level.playerRef.tag = "Player";
		level.playerRef.AddComponent<HitCounter>();

		AIController soldier = Body("Soldier", Vector3.zero, EnemyLayer).AddComponent<AIController>();
		soldier.target = level.playerRef.transform;
		soldier.Player = level.playerRef;
		// The soldier gets a 180 degree field of view and starts with isAlwaysIdle true, which the
		// cover test turns off.
		soldier.maxFieldOfView = 180f;
		soldier.isAlwaysIdle = true;
		soldier.collidableLayers = ~(1 << EnemyLayer);
		wave.m_enemyWave = soldier.gameObject;
		// The tuning callback runs last, so it can override any value set above.
		if (a_tune != null) a_tune(soldier);
	}

	static GameObject Body(string a_name, Vector3 a_position, int a_layer)
	{
		GameObject body = new GameObject(a_name);
		body.layer = a_layer;
		body.transform.position = a_position;
		SphereCollider sphere = body.AddComponent<SphereCollider>();
		// A sphere centred 1 m up with radius 0.6 makes a body from 0.4 m to 1.6 m high, and the
		// TargetPoint child at 1.5 m lies inside it.
		sphere.center = new Vector3(0f, 1f, 0f);
		sphere.radius = 0.6f;
		ExampleScenes.Child(body, "TargetPoint").AddComponent<TargetPointBehaviour>().transform.localPosition = new Vector3(0f, 1.5f, 0f);
		return body;
	}

	static GameObject Box(string a_name, Vector3 a_position)
	{
		GameObject box = new GameObject(a_name);
		box.transform.position = a_position;
		// A 4 by 4 by 0.5 box centred at y 1 spans x -2 to 2 and y -1 to 3, covering the line
		// between bodies on the z axis.
		box.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 0.5f);
		return box;
	}
}

/// <summary>Counts the bullets that hit its object.</summary>
public class HitCounter : MonoBehaviour
{
	public int m_hits;

	public void OnBulletHit(BulletDamage a_bullet) { m_hits++; }
}
