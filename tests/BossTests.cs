/*
 * Plays the boss fight in an arena that is built by hand and registered as a level at run time.
 * The boss's path is read from the log, where each state change is written as "Boss has entered "
 * followed by the state name. Each test boots into Game1, moves to the arena and then waits on
 * states, animations, health and objects found by name. Explode sends a blast message to the
 * boss's shield, and the pistol's shots deal the bullet damage.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The boss fight in an arena level reached through GameManager.MoveToLevel: the boss 10 m in front of the
/// player, who holds a pistol aimed at it.</summary>
public class BossTests
{
	/// <summary>
	/// The boss and its shield are on this layer, which the boss's collidableLayers mask leaves
	/// out.
	/// </summary>
	const int BossLayer = 8;

	[Fact]
	public void TheBossThreatensAttacksPicksUpHoldsThrowsAndGoesBackToTheTurret()
	{
		BossAIController boss = BootIntoBossArena();
		Animation anim = boss.animation;
		// One second in, the boss is threatening. The crate it picks up is a clone of the
		// template, found by its clone name at the hand's position.
		EngineHost.RunSeconds(1f);
		Assert.True(anim.IsPlaying("threaten"));
		Assert.True(EngineHost.RunUntil(() => Entered("Boss Object Hold State"), 20f));
		GameObject held = GameObject.Find("Crate(Clone)");
		Assert.Equal(boss.throwObjectTransformReference.position, held.transform.position);
		Assert.True(EngineHost.RunUntil(() => Entered("Back To Turret State"), 5f));
		// Half a second after the boss turns back, the thrown crate must be nearer the player.
		// Another 0.7 s brings the boss to its second attack.
		float before = Vector3.Distance(held.transform.position, boss.target.position);
		EngineHost.RunSeconds(0.5f);
		Assert.True(Vector3.Distance(held.transform.position, boss.target.position) < before, "the thrown object flies at the player");
		EngineHost.RunSeconds(0.7f);
		Assert.Equal(new[] { "Initial Boss State", "Boss Attack State", "Boss Object Pickup State", "Boss Object Hold State",
			"Boss Object Throw State", "Back To Turret State", "Boss Attack State" }, States());
		Assert.True(anim.IsPlaying("attack"));
		// Four more seconds, and the thrown crate has been destroyed.
		EngineHost.RunSeconds(4f);
		Assert.True(held == null);
	}

	[Fact]
	public void AnExplosionWhileHoldingMakesTheBossVulnerableAndBulletsKillIt()
	{
		BossAIController boss = BootIntoBossArena();
		Weapon pistol = GameObject.Find("Pistol").GetComponent<Weapon>();
		Assert.True(EngineHost.RunUntil(() => Entered("Boss Object Hold State"), 25f));
		// A shot while the boss holds the crate leaves its health at 100.
		Assert.True(pistol.Fire());
		EngineHost.RunFrames(1);
		Assert.Equal(100f, boss.currentHealth);

		// A blast on the shield makes the boss vulnerable, shows the snap target and removes the
		// crate.
		Explode();
		EngineHost.RunFrames(1);
		Assert.True(Entered("Boss Vulnerable State"));
		Assert.True(boss.snaptarget.active);
		Assert.True(GameObject.Find("Crate(Clone)") == null);
		for (int i = 0; i < 4; i++)
		{
			// Fire is called inside the wait, so each RunUntil keeps trying for up to a second
			// until a shot goes off.
			Assert.True(EngineHost.RunUntil(() => pistol.Fire(), 1f));
		}
		EngineHost.RunFrames(1);
		Assert.True(boss.animation.IsPlaying("impact"));
		// Each of the four hits leaves one Sparks clone among the boss's children. One second
		// later the boss has died.
		Assert.Equal(4, boss.GetComponentsInChildren<Transform>().Count(t => t.name == "Sparks(Clone)"));
		EngineHost.RunSeconds(1f);
		Assert.Equal("Death State", States().Last());
		Assert.True(boss.animation.IsPlaying("death"));
	}

	[Fact]
	public void AfterAVulnerableSpellAnExplosionDuringTheAttackLeavesTheBossUnhurt()
	{
		BossAIController boss = BootIntoBossArena();
		Assert.True(EngineHost.RunUntil(() => Entered("Boss Object Hold State"), 25f));
		// The first blast, during the hold, makes the boss vulnerable. Once it is attacking again,
		// a second blast followed by a shot leaves its health at 100.
		Explode();
		Assert.True(EngineHost.RunUntil(() => States().Last() == "Boss Attack State", 5f));
		Explode();
		Assert.True(GameObject.Find("Pistol").GetComponent<Weapon>().Fire());
		EngineHost.RunFrames(1);
		Assert.Equal(100f, boss.currentHealth);
	}

	[Fact]
	public void ThePlayerSeenThenOutOfViewIsNoLongerSpottedAndNotAttacked()
	{
		BossAIController boss = BootIntoBossArena();
		// The boss spots the player within 2 s at 10 m. After the player is moved to z 200 it must
		// have lost sight within 5 s and never left its initial state.
		Assert.True(EngineHost.RunUntil(() => boss.IsPlayerSpotted(), 2f));
		GameObject.Find("Player").transform.position = new Vector3(0f, 0f, 200f);
		EngineHost.RunSeconds(5f);
		Assert.False(boss.IsPlayerSpotted());
		Assert.Equal(new[] { "Initial Boss State" }, States());
	}

	static void Explode()
	{
		// Sent to the Shield child, whose ColliderEffects points back at the boss.
		GameObject.Find("Shield").SendMessage("OnExplosionHit", new ExplosionDamage(50f, null, Vector3.zero, 1f, 3f), SendMessageOptions.RequireReceiver);
	}

	static bool Entered(string a_state) { return States().Contains(a_state); }

	/// <summary>
	/// The log's state changes in order, each cut down to the state name; Entered only asks whether
	/// a state came up at all.
	/// </summary>
	static List<string> States()
	{
		const string entered = "Boss has entered ";
		return EngineHost.Log.Where(l => l.StartsWith(entered)).Select(l => l.Substring(entered.Length)).ToList();
	}

	/// <summary>Boots Game1, adds the arena to the scene table and the game's level list, and moves to it.</summary>
	static BossAIController BootIntoBossArena()
	{
		// The arena is registered once Game1 is up and reached like any level. The boss is looked
		// up after the current scene has switched.
		TestGame.BootIntoGame1();
		TestGame.AddLevel(6, "BossArena", BuildBossArena);
		GameManager.gameManager.MoveToLevel("BossArena");
		Assert.True(EngineHost.RunUntil(() => EngineHost.CurrentScene == "BossArena", 5f));
		return GameObject.Find("Boss").GetComponent<BossAIController>();
	}

	/// <summary>The player with a pistol aimed at the boss; the boss with its clips, hand, snap target, shield collider
	/// and the crate it throws.</summary>
	static void BuildBossArena()
	{
		// With no gameplay sequences, only the boss acts in the level.
		ExampleScenes.BuildLevel("BossArena", "MainMenu").m_Sequences = new Sequence[0];
		GameObject player = GameObject.Find("Player");
		player.transform.position = new Vector3(0f, 0f, 10f);
		SphereCollider body = player.AddComponent<SphereCollider>();
		body.center = new Vector3(0f, 1f, 0f);
		body.radius = 0.6f;
		ExampleScenes.Child(player, "TargetPoint").AddComponent<TargetPointBehaviour>().transform.localPosition = new Vector3(0f, 1.5f, 0f);
		Weapon pistol = ExampleScenes.Child(player, "Pistol").AddComponent<Weapon>();
		// A ray from here along -z reaches the boss's capsule, which the physics counts as a
		// sphere of 0.5, at 9 − 0.4 = 8.6 m, because it passes 0.3 from the centre. It also stays
		// below the shield's box, which spans y 2.5 to 5.5.
		pistol.transform.position = new Vector3(0f, 0.3f, 9f);
		pistol.transform.rotation = Quaternion.LookRotation(-Vector3.forward);

		GameObject crate = new GameObject("Crate");
		crate.AddComponent<Rigidbody>();
		// The template is kept at y -100, away from the arena; the tests look for its clone.
		crate.transform.position = new Vector3(0f, -100f, 0f);

		GameObject bossObject = new GameObject("Boss");
		bossObject.layer = BossLayer;
		bossObject.AddComponent<CapsuleCollider>();
		Animation anim = bossObject.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "threaten", "attack", "pickup", "hold", "throw", "vulnerable", "death", "back", "impact" })
		{
			// Every clip lasts 1 s; the impact clip set below lasts 0.3 s.
			EngineHost.AddClip(anim, clip, 1f);
		}
		BossAIController boss = bossObject.AddComponent<BossAIController>();
		boss.idleAnimation = "idle";
		boss.threatenAnimation = "threaten";
		boss.attackAnimation = "attack";
		boss.pickupAnimation = "pickup";
		boss.specialIdleAnimation = "hold";
		boss.throwAnimation = "throw";
		boss.vulnerableAnimation = "vulnerable";
		boss.deathAnimation = "death";
		boss.backToTurretAnimation = "back";
		boss.ImpactAnimations = new List<AnimationClip> { EngineHost.CreateAnimationClip("impact", 0.3f) };
		boss.target = player.transform;
		boss.Player = player;
		boss.maxFieldOfView = 180f;
		boss.collidableLayers = ~(1 << BossLayer);
		boss.throwObject = crate;
		boss.hitParticles = new GameObject("Sparks");
		ExampleScenes.Child(bossObject, "TargetPoint").AddComponent<TargetPointBehaviour>().transform.localPosition = new Vector3(0f, 1.5f, 0f);
		ExampleScenes.Child(bossObject, "SpawnPoint").transform.localPosition = new Vector3(0.5f, 0.5f, 0f);
		boss.throwObjectTransformReference = ExampleScenes.Child(bossObject, "Hand").transform;
		// The held crate is checked against this point, 2 m up and 0.5 m to the side.
		boss.throwObjectTransformReference.localPosition = new Vector3(0.5f, 2f, 0f);
		boss.snaptarget = ExampleScenes.Child(bossObject, "SnapTarget");
		GameObject shield = ExampleScenes.Child(bossObject, "Shield");
		shield.layer = BossLayer;
		shield.transform.localPosition = new Vector3(0f, 4f, 0f);
		// A thin 3 by 3 box 4 m above the boss, on the boss layer, receives the blasts.
		shield.AddComponent<BoxCollider>().size = new Vector3(3f, 3f, 0.1f);
		shield.AddComponent<ColliderEffects>().BossController = boss;
	}
}
