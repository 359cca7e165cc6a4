/*
 * Drives a boss enemy as a state machine stepped from FixedUpdate. Start checks the Inspector
 * settings, prepares the animation clips and enters BossInitialState. Each physics step, AI runs
 * the current state's Execute, refreshes what the boss knows about the target, and switches to
 * BossDeathState once health reaches zero. States change behaviour only by setting flags and the
 * animation state here; PlayAnimations turns these into cross-fades, and FixedUpdate turns them
 * into the throw object's following, launch and cleanup. Damage arrives through OnBulletHit, here
 * or on ColliderEffects, and only counts while isVulnerable is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossAIController : MonoBehaviour {

	private float viewDistance; 				
	private float attakingDistance; 	
	private float minimalDistance;
	private float maximumDistance;

	public Transform target; 			// This should be the Player.
	public Transform spawnPoint;			// Use this as a reference to spawn your Throw Object. If it is not declared in the Inspector, a child named "SpawnPoint" is used
	public float maxFieldOfView; 		// The AI's Field of View. Values below 180 or over 360 are set to 360 automatically.
	[HideInInspector] public float fieldOfView;

	public float maxViewDistance; 		// The maximum view distance for the AI to see the target. If the distance between the target and the AI is bigger than maxViewDistance, it will not be spotted by the AI.
	public float maxAttackingDistance;	// The maximum attack distance the AI will have from its target, set in a smaller value than maxViewDistance
	public float maxMinimalDistance;  	// The minimum distance the AI should have to its target. This can be used as a safe distance check
	public int maxDamageToPlayer;
	public GameObject Player;

	public GameObject throwObject;
	public Transform throwObjectTransformReference;
	public GameObject snaptarget;

	public List<AnimationClip> ImpactAnimations;

	public enum BossAnimationStates{
		Attack,
		Idle,
		SpecalIdle,
		Pickup,
		Throw,
		Vulnerable,
		threaten,
		Death,
		BackToTurret
	};

	/// <summary>
	/// Read by PlayAnimations on every physics step; states change it only through
	/// SetCurrentAnimationState.
	/// </summary>
	private BossAnimationStates currentAnimationState = BossAnimationStates.Idle;
	
	public float maxHealth;
	
	public bool isAlwaysIdle;

	// If you wish to use Particles when this Bot is hit, use the particle prefab below. 
	public GameObject hitParticles;

	[HideInInspector] public Transform myTargetPoint;
	[HideInInspector] public Transform otherTargetPoint;

	[HideInInspector] public Vector3 currentVelocity;
	/// <summary>
	/// Squared copies of the distances are filled in Start, so range checks can compare against
	/// sqrMagnitude without a square root; for example, a view distance of 75 becomes 5625.
	/// </summary>
	[HideInInspector] public float sqrViewDistance;
	[HideInInspector] public float sqrAttakingDistance;
	[HideInInspector] public float sqrMinimalDistance;
	[HideInInspector] public float sqrWaypointModusMinimalDistance;
	[HideInInspector] public float sqrWeaponRange;
	[HideInInspector] public float sqrMaximumDistance;
	/// <summary>
	/// Half of fieldOfView, compared with the angle to the target. With the 360 fallback it is 180,
	/// which Quaternion.Angle never exceeds, so any direction counts as inside.
	/// </summary>
	[HideInInspector] public float halfFieldOfView;
	
	[HideInInspector] public Vector3 myTargetPointPosition = Vector3.zero;
	
	/// <summary>
	/// Filled by SetTargetProperties; lastVisiblePosition keeps following the target between sight
	/// checks.
	/// </summary>
	[HideInInspector] public TargetProperties targetProps = new TargetProperties();
	
	[HideInInspector] public RaycastHit rHit;

	[HideInInspector] public BossAnimationStates newAnimationState;

	private float fightAnimationLength;
	private float fightAltAnimationLength;
	private float hitAnimationLength;

	[HideInInspector]public int currentWaypoint;

	/// <summary>
	/// Seconds between line-of-sight checks in SetTargetProperties.
	/// </summary>
	public float maxCoreRaycastTimer = .5f;

	[HideInInspector] public bool hasRegisteredTarget;
	[HideInInspector] public bool collidedWithObstacle;
	/// <summary>
	/// Gate for all bullet damage. It is set by ColliderEffects.OnExplosionHit and cleared in
	/// BossVulnerableState.Exit.
	/// </summary>
	public bool isVulnerable;

	public float attackTimer = 10f;
	[HideInInspector] public float maxVulnerabilityTimer = 2.6f;
	private bState currentState; // this is the state the ai is currently in

	public float walkSpeed = 1.0f;
	public float runSpeed = 2.0f;
	public float rotationSpeed = 0.2F;
	[HideInInspector] public float waypointModusMinimalDistance = 1.0f;

	private float gravityFactor = 2.0f;
	private float waypointDistance = 5.0f;
	private float obstacleAvoidanceDistance = 1.0f;
	
	private Animation m_animation;
	
	private float coreRaycastTimer=0;
	
	[HideInInspector] public float currentHealth;

	private bool isPlayerSpotted;
	private bool isDead;
	
	public bool isUseless = false;
	[HideInInspector] public bool isFirstTransition;
	
	[HideInInspector] public float currentAnimationLength;
	
	/// <summary>
	/// Set by a damaging bullet. FixedUpdate then plays the impact clip chosen by rIndex and clears
	/// this flag once that clip's length has passed.
	/// </summary>
	[HideInInspector] public bool isHit;
	
	[HideInInspector] public WeaponDamage killingHit;
	[HideInInspector] public bool hasEnteredTurret;
	
	/// <summary>
	/// A mask of -1 has every layer bit set, so by default any collider can block the sight line.
	/// </summary>
	public LayerMask collidableLayers = -1;
	
	[HideInInspector] public bool canBeVulnerable;
	
	/// <summary>
	/// InitBossAnimations skips any clip name that is empty or missing from the Animation
	/// component.
	/// </summary>
	[HideInInspector] public string attackAnimation = string.Empty;
	[HideInInspector] public string idleAnimation = string.Empty;
	[HideInInspector] public string specialIdleAnimation = string.Empty;
	[HideInInspector] public string pickupAnimation = string.Empty;
	[HideInInspector] public string throwAnimation = string.Empty;
	[HideInInspector] public string vulnerableAnimation = string.Empty;
	[HideInInspector] public string threatenAnimation = string.Empty;
	[HideInInspector] public string deathAnimation = string.Empty;
	[HideInInspector] public string backToTurretAnimation = string.Empty;
	
	/// <summary>
	/// While isThrowObjectInstantiated is set, the object follows throwObjectTransformReference
	/// each step. While isThrowObjectLaunched is set, the 5-second destroy countdown in FixedUpdate
	/// runs.
	/// </summary>
	[HideInInspector] public bool isThrowObjectInstantiated;
	[HideInInspector] public bool isThrowObjectLaunched;
	private GameObject tObject;
	[HideInInspector] public Vector3 launchDirection = Vector3.zero;
	
	private float throwObjectDestroyTimer;
	
	[HideInInspector] public CapsuleCollider cCollider;
	private Vector3 resetPosition;
	
	private bState newState;
	
	[HideInInspector] public float shootErrorAngle = 2f;
	
	private float recoverAfterHitTimer;
	
	/// <summary>
	/// Set when BossDeathState is entered, so AI requests the death state only once.
	/// </summary>
	[HideInInspector] public bool isRestingInPeace;
	[HideInInspector] public int rIndex;
	[HideInInspector] public bool isNowHoldingThrowObject;
	[HideInInspector] public bool isGoingToLaunchThrowObject;
	
	[HideInInspector] public bool willUseTurret;
	
	/// <summary>
	/// Set by BossDeathState after 1.5 seconds; PlayAnimations then stops reissuing the death
	/// cross-fade.
	/// </summary>
	[HideInInspector] public bool stopPlayingDeathAnimation;
	[HideInInspector] public bool hasFinishedUsingTurret; 

	[HideInInspector] public float rotationUpdateTimer;

	public AnimationCurve shootCurve = new AnimationCurve(new Keyframe(-1f, -1f), new Keyframe(0f, 0f), new Keyframe(1f, 1f));

	protected void Awake() 
	{
		m_animation = GetComponent<Animation>();
		isVulnerable = false;
		resetPosition = new Vector3(-20.38416f, 2.778415f, -161.3594f);
		cCollider = this.GetComponent<CapsuleCollider>();
		
		// snaptarget starts hidden; BossVulnerableState shows it only during the vulnerable
		// window.
		if(snaptarget)
		{
			snaptarget.SetActiveRecursively(false);
		}
	}

	// Use this for initialization
	void Start() 
	{
		// A field of view outside 180 to 360 falls back to 360; for example, 90 becomes 360, while
		// 240 is kept.
		if(maxFieldOfView >= 180.0f && maxFieldOfView <= 360.0f)
		{
			fieldOfView = maxFieldOfView;
		}
		else
		{
			fieldOfView = 360.0f;	
		}
		
		// Both distances must be positive to be used; if either is zero or less, both fall back to
		// 75 and 65.
		if(maxViewDistance > 0.0f && maxAttackingDistance > 0.0f)
		{
			viewDistance = maxViewDistance; 
			attakingDistance = maxAttackingDistance; 
		}
		else
		{
			viewDistance = 75.0f;
			attakingDistance = 65.0f;
		}
		
		if(maxMinimalDistance > 0.0f)
		{
			minimalDistance = maxMinimalDistance;
		}
		else
		{
			minimalDistance = 5.0f;
		}
		
		// A maxHealth of zero or less falls back to 100.
		if(maxHealth > 0.0f)
		{
			currentHealth = maxHealth;
		}
		else
		{
			currentHealth = 100.0f;
		}
		
		sqrViewDistance = viewDistance * viewDistance;
		sqrMinimalDistance = minimalDistance * minimalDistance;
		sqrAttakingDistance = attakingDistance * attakingDistance;
		sqrWaypointModusMinimalDistance = (waypointModusMinimalDistance * waypointModusMinimalDistance);
		
		halfFieldOfView = fieldOfView / 2.0f;
		
		// Without an assigned spawnPoint, children are searched by name. The loop does not stop at
		// a match, so if several children are named SpawnPoint, the last one visited is used.
		if(spawnPoint == null)
		{
			Transform[] transformsInChildren = GetComponentsInChildren<Transform>();  
			foreach(Transform child in transformsInChildren)
			{
				if(child.gameObject.name == "SpawnPoint")
					spawnPoint = child;
			}
		}

		// Any collider on the spawn point is destroyed before a throw object is ever spawned
		// there.
		if(spawnPoint != null && spawnPoint.collider != null)
		{
			Destroy(spawnPoint.collider);
		}
		
			// Clips are prepared and the first state is entered here, so currentState exists
			// before the first FixedUpdate calls AI.
			InitBossAnimations();
			
			currentState = new BossInitialState();
		currentState.Enter(this);
	}
	
	public void InitializeTargetPoint()
	{
		// The boss's own TargetPointBehaviour child is the origin for sight checks and RotateTo;
		// the target's child is the point being looked at.
		if(GetComponentInChildren<TargetPointBehaviour>() != null)
		{
			TargetPointBehaviour tp = GetComponentInChildren<TargetPointBehaviour>();	
			myTargetPoint = tp.gameObject.transform;
			myTargetPointPosition = myTargetPoint.position;
		}
		else
		{
			Debug.LogError("AI Character has no TargetPoint.");
		}
		
		if(target.gameObject.GetComponentInChildren<TargetPointBehaviour>() != null)
		{
			TargetPointBehaviour tp = target.gameObject.GetComponentInChildren<TargetPointBehaviour>();	
			otherTargetPoint = tp.gameObject.transform;
		}
		else
		{
			Debug.LogError("Target has no TargetPoint.");
		}
		
		// This flag is set even when a point is missing. A missing target point then makes
		// IsTargetAlive return false, so SetTargetProperties does nothing.
		hasRegisteredTarget = true;
	}

	public void InitBossAnimations() 
	{		
		// Each named clip found is put on layer 1 and stopped, so nothing plays until
		// PlayAnimations cross-fades to it. Attack, idle, special idle and vulnerable loop, while
		// pickup, throw, threaten, death and back-to-turret play once.
		m_animation.wrapMode = WrapMode.Loop;
		// The indexer yields null for a name the Animation component lacks, which fails this test,
		// so unknown names are skipped.
		if(attackAnimation != string.Empty && m_animation[attackAnimation])
		{
			m_animation[attackAnimation].wrapMode = WrapMode.Loop;
			m_animation[attackAnimation].layer = 1;
			m_animation.Stop(attackAnimation);
		}
		if(idleAnimation != string.Empty && m_animation[idleAnimation])
		{
			m_animation[idleAnimation].wrapMode = WrapMode.Loop;
			m_animation[idleAnimation].layer = 1;
			m_animation.Stop(idleAnimation);
		}
		if(specialIdleAnimation != string.Empty && m_animation[specialIdleAnimation])
		{
			m_animation[specialIdleAnimation].wrapMode = WrapMode.Loop;
			m_animation[specialIdleAnimation].layer = 1;
			m_animation.Stop(specialIdleAnimation);
		}
		if(pickupAnimation != string.Empty && m_animation[pickupAnimation])
		{
			m_animation[pickupAnimation].wrapMode = WrapMode.Once;
			m_animation[pickupAnimation].layer = 1;
			m_animation.Stop(pickupAnimation);
		}
		if(throwAnimation != string.Empty && m_animation[throwAnimation])
		{
			m_animation[throwAnimation].wrapMode = WrapMode.Once;
			m_animation[throwAnimation].layer = 1;
			m_animation.Stop(throwAnimation);
		}
		if(vulnerableAnimation != string.Empty && m_animation[vulnerableAnimation])
		{
			m_animation[vulnerableAnimation].wrapMode = WrapMode.Loop;
			m_animation[vulnerableAnimation].layer = 1;
			m_animation.Stop(vulnerableAnimation);
		}
		if(threatenAnimation != string.Empty && m_animation[threatenAnimation])
		{
			m_animation[threatenAnimation].wrapMode = WrapMode.Once;
			m_animation[threatenAnimation].layer = 1;
			m_animation.Stop(threatenAnimation);
		}
		if(deathAnimation != string.Empty && m_animation[deathAnimation])
		{
			m_animation[deathAnimation].wrapMode = WrapMode.Once;
			m_animation[deathAnimation].layer = 1;
			m_animation.Stop(deathAnimation);
		}
		if(backToTurretAnimation != string.Empty && m_animation[backToTurretAnimation])
		{
			m_animation[backToTurretAnimation].wrapMode = WrapMode.Once;
			m_animation[backToTurretAnimation].layer = 1;
			m_animation.Stop(backToTurretAnimation);
		}
		// Impact clips keep their own wrap mode; they are only moved to layer 1 and stopped.
		if(ImpactAnimations.Count > 0)
		{
			for(int i=0; i< ImpactAnimations.Count; i++)
			{
				if(ImpactAnimations[i].name != string.Empty && m_animation[ImpactAnimations[i].name] )
				{
					m_animation[ImpactAnimations[i].name].layer = 1;
					m_animation.Stop(ImpactAnimations[i].name);
				}
			}
		}
	}
	
	protected void PlayAnimations() 
	{				
		// This runs on every physics step, so a state only needs to set the animation state once
		// and its clip keeps being cross-faded to.
		switch (currentAnimationState) {
			//IDLE
		case BossAnimationStates.Idle:
			m_animation.CrossFade(idleAnimation);
			currentAnimationLength = idleAnimation.Length;
			break;
			// Special IDLE
		case BossAnimationStates.SpecalIdle:
			m_animation.CrossFade(specialIdleAnimation);
			currentAnimationLength = specialIdleAnimation.Length;
			break;
		// Attack
		case BossAnimationStates.Attack:
			m_animation.CrossFade(attackAnimation);
			currentAnimationLength = attackAnimation.Length;
			break;
		case BossAnimationStates.Pickup:
			m_animation.CrossFade(pickupAnimation);
			currentAnimationLength = pickupAnimation.Length;
			break;
		case BossAnimationStates.Throw:
			m_animation.CrossFade(throwAnimation);
			currentAnimationLength = throwAnimation.Length;
			break;
		case BossAnimationStates.Vulnerable:
			m_animation.CrossFade(vulnerableAnimation);
			currentAnimationLength = vulnerableAnimation.Length;
			break;
		case BossAnimationStates.threaten:
			m_animation.CrossFade(threatenAnimation);
			currentAnimationLength = threatenAnimation.Length;
			break;
		case BossAnimationStates.BackToTurret:
			m_animation.CrossFade(backToTurretAnimation);
			currentAnimationLength = backToTurretAnimation.Length;
			break;
		case BossAnimationStates.Death:
			// Once BossDeathState sets stopPlayingDeathAnimation, no further death cross-fade is
			// issued.
			if(!stopPlayingDeathAnimation)
			{
				m_animation.CrossFade(deathAnimation);
				currentAnimationLength = deathAnimation.Length;
			}
			break;
		}
	}
	
	void FixedUpdate() 
	{
		float hitImpactAnimationLength = 0f;
		// Order per step: state logic, then animation, then the throw object's following, launch
		// and timeout, then hit recovery.
		AI();

		PlayAnimations();
		
		// While held, the object is snapped to throwObjectTransformReference every step.
		if(isThrowObjectInstantiated)
		{
			UpdateThrowObject();	
		}
		
		// Applies the velocity requested by LaunchThrowObject. Gravity was turned off when the
		// object was spawned, so unless something else acts on it, it travels straight at
		// launchDirection's length in units per second. For example, a target 12 units from the
		// spawn point gives 12 units per second.
		if(isGoingToLaunchThrowObject && tObject)
		{
			tObject.rigidbody.velocity = launchDirection;
			isGoingToLaunchThrowObject = false;
		}
		
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so after 5 seconds of physics time
		// the launched object is destroyed and both launch flags are cleared.
		if(isThrowObjectLaunched)
		{
			throwObjectDestroyTimer += Time.deltaTime;	
			
			if(throwObjectDestroyTimer > 5f)
			{
				throwObjectDestroyTimer = 0f;
				if(tObject)
				{
					Destroy(tObject);
				}
				isThrowObjectLaunched = false;
				isGoingToLaunchThrowObject = false;
			}
		}
			
		// While isHit is set, the impact clip picked by rIndex plays, and its length becomes the
		// recovery limit for this step.
		if(isHit)
		{
			recoverAfterHitTimer += Time.deltaTime;
			
			for(int i=0; i<ImpactAnimations.Count; i++)
			{
				m_animation.CrossFade(ImpactAnimations[rIndex].name);
				hitImpactAnimationLength = ImpactAnimations[rIndex].length;
			}
		}
		
		// hitImpactAnimationLength restarts at zero each step, so with an empty ImpactAnimations
		// list, isHit is cleared in the same step it is first seen. With a 0.8-second clip, the
		// flag clears after about 0.8 seconds.
		if(recoverAfterHitTimer > hitImpactAnimationLength)
		{
			recoverAfterHitTimer = 0.0f;
			isHit = false;

		}
	}
		
	private void AI() 
	{	
		// Refreshed first because the sight checks and RotateTo read this position.
		if(myTargetPoint != null)
		{
		 	myTargetPointPosition = myTargetPoint.position;
		}
		
		// Health at or below zero marks the boss dead for good; nothing here clears isDead.
		if(currentHealth <= 0.0f)
		{
			isDead = true;	
		}
		
		// The state executes before the target update, so BossInitialState reads the spotted flag
		// from the previous step. On the step where health drops, the state still runs once more
		// before the death switch.
		currentState.Execute(this);
		
		if(!isDead)
		{
			if( !isUseless && hasRegisteredTarget ) 
			{
				SetTargetProperties();
			}
		}
		else
		{
			// isRestingInPeace, set by BossDeathState.Enter, makes this switch happen only once.
			if(!isRestingInPeace)
			{
				newState = new BossDeathState();
  				ChangeCurrentState(newState);
			}
		} 
	}
		
	private void SetTargetProperties() 
	{
 		targetProps.isAlive = IsTargetAlive();
 			
 		// If the target is alive...
 		if( targetProps.isAlive ) 
 		{
 			// Sight is re-checked only when coreRaycastTimer exceeds maxCoreRaycastTimer, which by
 			// default is every 0.5 seconds plus one step. In between, only lastVisiblePosition is
 			// updated.
 			if(coreRaycastTimer > maxCoreRaycastTimer)
 			{
 				coreRaycastTimer = 0f;
 			
	 			Vector3 opPos = otherTargetPoint.position;
	 			Vector3 direction = (opPos - myTargetPointPosition);
	 			// The squared distance is compared with sqrViewDistance; with a view distance of
	 			// 75, a target 80 units away gives 6400, which is above 5625, so it is out of
	 			// range.
	 			float sqrDistance = direction.sqrMagnitude;
	 			
	 			// If the target is in range...
	 			if( sqrDistance <= sqrViewDistance) 
	 			{
	 				// If there's a free sight to the target...
 					if(Physics.Linecast(myTargetPointPosition, opPos, out rHit, collidableLayers )) 
					{	
						// Linecast reports the first collider on collidableLayers between the two
						// points. Sight is free only when that collider's GameObject is Player
						// itself.
						if(rHit.collider.gameObject == Player)
						{
							targetProps.freeSight = true;
							targetProps.lastVisiblePosition = opPos;	
						}
						else
						{
							// Losing sight clears the spotted flag and freeSight; going out of range
							// (below) clears them too.
							isPlayerSpotted = false;
							targetProps.freeSight = false; 
						}
						
					} 
					else 
					{
						// Nothing on collidableLayers between the points also counts as free
						// sight.
						targetProps.freeSight = true;
					}
	 			}
	 			else
	 			{
	 				isPlayerSpotted = false;
	 				targetProps.freeSight = false;
	 			}
	 			
 				// The angle is tested only with free sight. The player counts as spotted when the
 				// angle is at most halfFieldOfView; for example, 100 degrees off with a 240 field
 				// of view (half is 120) is spotted.
 				if(targetProps.freeSight ) 
 				{
 					targetProps.lastVisiblePosition = opPos;	
	 				// Calculate the angle between AI forward vector and the direction towards target.
	 				Vector3 direction2 = opPos - myTargetPointPosition;
	 				targetProps.sqrDistance = direction2.sqrMagnitude;

	 				Quaternion q = Quaternion.LookRotation( direction2 );
					// Quaternion.Angle compares full rotations, so pitch differences count too,
					// and the result lies between 0 and 180 degrees.
					targetProps.angle = targetProps.angleYNormalized = Quaternion.Angle( myTargetPoint.rotation, q );
					
					if(Mathf.Abs(targetProps.angleYNormalized) <= halfFieldOfView)
					{
						isPlayerSpotted = true;
					}
				}
			}
 			
			else
 			{
 				// Between checks, the timer advances and lastVisiblePosition follows the target
 				// even when it is hidden.
 				coreRaycastTimer += Time.deltaTime;

 				targetProps.lastVisiblePosition = otherTargetPoint.transform.position;
 			}
 		}
	}
	
	public bool IsPlayerSpotted()
	{
		return isPlayerSpotted;	
	}

	private bool IsTargetAlive() 
	{
		// Alive only means otherTargetPoint is set; Unity's null comparison also reports a
		// destroyed target point as null.
		bool alive = false;
		if( otherTargetPoint != null)
		{
			alive = true;	
		}
		
		return alive;
	}
	
	
	
	public void SetCurrentAnimationState(BossAnimationStates nState)
	{
		currentAnimationState = nState;
	}
		
	public void SetVelocityZero()
	{
		currentVelocity = Vector3.zero;
	}
	
	public void SetRigidbodyVelocity(Vector3 vel)
	{
	}

	public void ChangeCurrentState(bState newState)
	{
		// Exit runs on the old state before Enter on the new one, so flags cleared in Exit, such
		// as isVulnerable, are already off when the next state starts.
		currentState.Exit(this);
		currentState = newState;
		currentState.Enter(this);
	}
	
	public void OnBulletHit(BulletDamage bullet) 
	{
		// Bullets do nothing unless isVulnerable is set.
		if(!isVulnerable)
		{
			return;	
		}
		
		isHit = true;
		
		// Random.Range with ints excludes the upper bound, so the index lies in 0 to Count minus
		// 1.
		rIndex = Random.Range(0, ImpactAnimations.Count);
		currentHealth -= bullet.damage;
			
		if(hitParticles) 
		{
				// Hit particles face back along the bullet ray and are parented to the boss, so
				// they move with it.
				GameObject hit = Instantiate(hitParticles, bullet.hit.point, Quaternion.LookRotation(-bullet.ray.direction)) as GameObject;
				hit.transform.parent = transform;
		}
					
		// A hit that takes health to zero or below is stored; the death state starts on the next
		// AI step.
		if( currentHealth <= 0.0f ) 
		{
			killingHit = bullet;
		}
	}
	
	public void InstantiateThrowObject()
	{
		if(throwObject)
		{
			// Nothing is spawned if throwObject is unassigned. Gravity is turned off so the object
			// can be carried, and the launch does not turn it back on.
			tObject = Instantiate(throwObject, spawnPoint.position, Quaternion.LookRotation(spawnPoint.transform.forward)) as GameObject;
			isThrowObjectInstantiated = true;
			tObject.rigidbody.useGravity = false;
		}
	}
	
	public void UpdateThrowObject()
	{
		tObject.transform.position = throwObjectTransformReference.transform.position;
		tObject.transform.rotation = throwObjectTransformReference.transform.rotation;
	}
	
	public void LaunchThrowObject()
	{
		// The next physics step throws the object at the target. Clearing
		// isThrowObjectInstantiated stops the object following the hand.
		launchDirection = target.position-spawnPoint.position;
		isThrowObjectInstantiated = false;
		isGoingToLaunchThrowObject = true;
		isThrowObjectLaunched = true;
	}
	
	public void UseTurret()
	{
		
	}
	
	public void DestroyThrowObject()
	{
		// Only a held object is destroyed here; once launched, isThrowObjectInstantiated is false,
		// and the object is left to the 5-second timeout.
		if(isThrowObjectInstantiated)
		{
			Destroy(tObject);
			isThrowObjectInstantiated = false;
		}
	}
	
	public void RotateTo(Vector3 targetPosition)
	{
		Quaternion rotation;
		Vector3 direction;
		
		Vector3 tPos = targetPosition;  
		Vector3 tPoint = myTargetPointPosition;
         
		// Heights are zeroed, so the boss only turns around the vertical axis.
		tPos.y = 0.0f;
		tPoint.y = 0.0f;
         
		direction = (tPos - tPoint);

		
		// LookRotation needs a non-zero vector, so a target directly above or below leaves the
		// rotation unchanged.
		if( direction != Vector3.zero) 
		{
			rotation = Quaternion.LookRotation(direction);
			
			// Slerp by rotationSpeed turns a fixed fraction of the remaining angle per call; 0.2
			// of 90 degrees is 18 degrees, so repeated calls ease toward the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotationSpeed);
		}
	}	
}
