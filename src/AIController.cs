using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives an enemy soldier through State objects: it sees the target by linecast within its field of view,
/// moves, shoots, reloads, throws grenades and dies from bullets. It starts in WaypointShootState when
/// willWaypointRun is set, else in ScoutState.
/// </summary>
public class AIController : MonoBehaviour {

	public enum WeaponType { Pistol, RPG };
	public enum AI_Type { SOLDIER, SNIPER };

	// Shared by every soldier: the last place any of them saw the player.
	public static Vector3 gPlayerLastPosition;
	public static bool sentPlayerPos;

	#region members
	public Transform target; 			// This should be the Player.
	public GameObject Player;
	public float maxFieldOfView; 		// Values below 180 or over 360 are set to 360, as for the boss.
	public float maxViewDistance;
	public float maxAttackingDistance;
	public float maxMinimalDistance;
	public float maxHealth;
	public LayerMask collidableLayers = -1;
	public float maxCoreRaycastTimer = .5f;

	public AI_Type AI_type;
	public WeaponType m_currentWeapon;
	public float bulletDamage = 10.0f;
	public int pistolMagazineSize = 6;
	public int pistolBulletCount = 6;
	public float pistolShootDelay = 1.0f;
	public float pistolReloadTime = 2.0f;
	public GameObject rocket;			// Spawned at the target point for each RPG shot.
	public GameObject grenade;			// Spawned and thrown at the target for each grenade.
	public int currentGrenadeCount;
	public float maxGrenadeThrowDelay = 10.0f;
	public float blindShootingDelay = 2.0f;

	public bool isGuard;
	public bool isAlwaysIdle;
	public bool willChasePlayer;
	public bool canTakeCover;
	public bool willWaypointRun;
	public bool startIdle;
	public List<Transform> waypoints = new List<Transform>();
	public float walkSpeed = 1.0f;
	public float runSpeed = 2.0f;
	public float rotationSpeed = 0.2f;
	public float rotationUpdateTimer = 0.1f;
	public float waypointModusMinimalDistance = 1.0f;
	public float coverSearchRadius = 15.0f;	// Objects tagged "Cover" within this distance can be taken as cover.
	public float targetPointHeight = 1.5f;

	public string idleAnimation = string.Empty;
	public string walkAnimation = string.Empty;
	public string runAnimation = string.Empty;
	public string shootAnimation = string.Empty;
	public string deathAnimation = string.Empty;
	#endregion

	#region state members
	[HideInInspector] public Transform myTargetPoint;
	[HideInInspector] public Transform otherTargetPoint;
	[HideInInspector] public TargetProperties targetProps = new TargetProperties();
	[HideInInspector] public Vector3 targetLastPosition;
	[HideInInspector] public float sqrViewDistance;
	[HideInInspector] public float sqrAttakingDistance;
	[HideInInspector] public float sqrMinimalDistance;
	[HideInInspector] public float halfFieldOfView;
	[HideInInspector] public float shootTimer;
	[HideInInspector] public float shootCounter;
	[HideInInspector] public float pistolReloadTimer;
	[HideInInspector] public float grenadeThrowTimer;
	[HideInInspector] public bool willThrowGrenade;
	[HideInInspector] public bool hasRegisteredTarget;
	[HideInInspector] public bool isTargetAcquired;
	[HideInInspector] public bool isFirstTransition = true;
	[HideInInspector] public bool reachedLastWaypoint;
	[HideInInspector] public bool collidedWithObstacle;
	[HideInInspector] public float currentHealth;
	[HideInInspector] public int currentWaypoint;
	[HideInInspector] public RaycastHit rHit;
	#endregion

	private State currentState;
	private Animation m_animation;
	private float coreRaycastTimer;
	private bool isPlayerSpotted;
	private bool isDead;

	void Start()
	{
		m_animation = GetComponent<Animation>();
		float fieldOfView = (maxFieldOfView >= 180.0f && maxFieldOfView <= 360.0f) ? maxFieldOfView : 360.0f;
		float viewDistance = (maxViewDistance > 0.0f && maxAttackingDistance > 0.0f) ? maxViewDistance : 75.0f;
		float attakingDistance = (maxViewDistance > 0.0f && maxAttackingDistance > 0.0f) ? maxAttackingDistance : 65.0f;
		float minimalDistance = maxMinimalDistance > 0.0f ? maxMinimalDistance : 5.0f;
		currentHealth = maxHealth > 0.0f ? maxHealth : 100.0f;

		sqrViewDistance = viewDistance * viewDistance;
		sqrAttakingDistance = attakingDistance * attakingDistance;
		sqrMinimalDistance = minimalDistance * minimalDistance;
		halfFieldOfView = fieldOfView / 2.0f;

		if(willWaypointRun)
		{
			currentState = new WaypointShootState();
		}
		else
		{
			currentState = new ScoutState();
		}
		currentState.Enter(this);
	}

	/// <summary>
	/// Finds this soldier's and the target's TargetPointBehaviour; from then on the target is watched.
	/// </summary>
	public void InitializeTargetPoint()
	{
		TargetPointBehaviour tp = GetComponentInChildren<TargetPointBehaviour>();
		if(tp != null)
		{
			myTargetPoint = tp.transform;
		}
		else
		{
			Debug.LogError("AI Character has no TargetPoint.");
		}

		tp = target.gameObject.GetComponentInChildren<TargetPointBehaviour>();
		if(tp != null)
		{
			otherTargetPoint = tp.transform;
		}
		else
		{
			Debug.LogError("Target has no TargetPoint.");
		}
		hasRegisteredTarget = true;
	}

	void Update()
	{
		if(isDead)
		{
			return;
		}
		if(currentHealth <= 0.0f)
		{
			isDead = true;
			PlayAnimation(deathAnimation);
			if(collider != null)
			{
				collider.enabled = false;
			}
			SendMessage("Die", SendMessageOptions.DontRequireReceiver);
			return;
		}
		currentState.Execute(this);
		if(hasRegisteredTarget)
		{
			SetTargetProperties();
		}
	}

	/// <summary>
	/// As in the boss: line of sight is tested every maxCoreRaycastTimer seconds; sight is free when the
	/// linecast hits the Player or nothing, and the player is spotted when also inside the field of view.
	/// Out of view distance, sight is lost and the player is no longer spotted.
	/// </summary>
	private void SetTargetProperties()
	{
		targetProps.isAlive = otherTargetPoint != null;
		if(!targetProps.isAlive)
		{
			return;
		}
		Vector3 opPos = otherTargetPoint.position;
		if(coreRaycastTimer > maxCoreRaycastTimer)
		{
			coreRaycastTimer = 0f;
			Vector3 direction = opPos - myTargetPoint.position;
			if(direction.sqrMagnitude <= sqrViewDistance)
			{
				if(Physics.Linecast(myTargetPoint.position, opPos, out rHit, collidableLayers))
				{
					targetProps.freeSight = rHit.collider.gameObject == Player;
					if(!targetProps.freeSight)
					{
						isPlayerSpotted = false;
					}
				}
				else
				{
					targetProps.freeSight = true;
				}
			}
			else
			{
				isPlayerSpotted = false;
				targetProps.freeSight = false;
			}
			if(targetProps.freeSight)
			{
				targetProps.lastVisiblePosition = opPos;
				targetProps.sqrDistance = direction.sqrMagnitude;
				targetProps.angle = targetProps.angleYNormalized = Quaternion.Angle(myTargetPoint.rotation, Quaternion.LookRotation(direction));
				if(Mathf.Abs(targetProps.angleYNormalized) <= halfFieldOfView)
				{
					isPlayerSpotted = true;
				}
			}
		}
		else
		{
			coreRaycastTimer += Time.deltaTime;
			targetProps.lastVisiblePosition = opPos;
		}
	}

	public bool IsPlayerSpotted()
	{
		return isPlayerSpotted;
	}

	public bool GetIsDead()
	{
		return isDead;
	}

	public void ChangeCurrentState(State newState)
	{
		currentState.Exit(this);
		currentState = newState;
		currentState.Enter(this);
	}

	/// <summary>
	/// Told by a PlayerPositionProviderTrigger where the player is now.
	/// </summary>
	public void ChangeTargetLastVisiblePosition(Vector3 a_position)
	{
		targetProps.lastVisiblePosition = a_position;
		targetLastPosition = a_position;
	}

	#region movement
	public void Idle()
	{
		PlayAnimation(idleAnimation);
	}

	public void Stop()
	{
		PlayAnimation(idleAnimation);
	}

	/// <summary>
	/// Stands still facing the target's last visible position.
	/// </summary>
	public void StayAlert()
	{
		PlayAnimation(idleAnimation);
		RotateTo(targetProps.lastVisiblePosition);
	}

	public void WalkForward()
	{
		PlayAnimation(walkAnimation);
		transform.position = transform.position + transform.forward * walkSpeed * Time.deltaTime;
	}

	public void RunToTarget()
	{
		MoveTo(targetProps.lastVisiblePosition, runSpeed);
	}

	public void RunToLastKnownPosition()
	{
		MoveTo(targetLastPosition, runSpeed);
	}

	/// <summary>
	/// Walks (runs if willWaypointRun) to the current waypoint, then on to the next; past the last one
	/// reachedLastWaypoint is set and the patrol starts over.
	/// </summary>
	public void WayPointTraverse()
	{
		if(waypoints.Count == 0)
		{
			return;
		}
		if(MoveTo(waypoints[currentWaypoint].position, willWaypointRun ? runSpeed : walkSpeed))
		{
			currentWaypoint++;
			if(currentWaypoint >= waypoints.Count)
			{
				reachedLastWaypoint = true;
				currentWaypoint = 0;
			}
		}
	}

	/// <summary>
	/// Turns to and moves toward a point on the ground; returns true once within waypointModusMinimalDistance.
	/// </summary>
	public bool MoveTo(Vector3 a_position, float a_speed)
	{
		Vector3 direction = a_position - transform.position;
		direction.y = 0.0f;
		if(direction.magnitude <= waypointModusMinimalDistance)
		{
			Stop();
			return true;
		}
		PlayAnimation(a_speed > walkSpeed ? runAnimation : walkAnimation);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed);
		transform.position = transform.position + direction.normalized * Mathf.Clamp(a_speed * Time.deltaTime, 0.0f, direction.magnitude);
		return false;
	}

	public void RotateTo(Vector3 targetPosition)
	{
		Vector3 direction = targetPosition - transform.position;
		direction.y = 0.0f;
		if(direction != Vector3.zero)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed);
		}
	}
	#endregion

	#region weapons
	/// <summary>
	/// Fires at the target's last visible position and restarts the shot timer. A pistol shot uses a
	/// bullet and tells what it hits OnBulletHit; an RPG shot launches the rocket prefab. An empty
	/// pistol fires nothing, so the magazine stays at 0 until it is reloaded.
	/// </summary>
	public void Shoot(WeaponType a_weapon)
	{
		if(a_weapon == WeaponType.Pistol && pistolBulletCount <= 0)
		{
			return;
		}
		shootTimer = 0.0f;
		PlayAnimation(shootAnimation);
		if(audio)
		{
			audio.Play();
		}
		Vector3 origin = myTargetPoint.position;
		Vector3 aim = targetProps.lastVisiblePosition - origin;
		if(a_weapon == WeaponType.RPG)
		{
			if(rocket != null)
			{
				Instantiate(rocket, origin, Quaternion.LookRotation(aim));
			}
			return;
		}
		pistolBulletCount--;
		Ray ray = new Ray(origin, aim);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, aim.magnitude + 1.0f, collidableLayers))
		{
			hit.collider.gameObject.SendMessage("OnBulletHit", new BulletDamage(bulletDamage, gameObject, ray, hit, WeaponName.EnemyPistol), SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Refills the magazine once pistolReloadTimer has reached pistolReloadTime.
	/// </summary>
	public void ReloadPistol()
	{
		if(pistolReloadTimer >= pistolReloadTime)
		{
			pistolReloadTimer = 0.0f;
			pistolBulletCount = pistolMagazineSize;
		}
	}

	public void ThrowGrenade()
	{
		willThrowGrenade = false;
		currentGrenadeCount--;
		if(grenade != null)
		{
			GameObject thrown = Instantiate(grenade, myTargetPoint.position, transform.rotation) as GameObject;
			if(thrown.rigidbody != null)
			{
				thrown.rigidbody.velocity = targetProps.lastVisiblePosition - myTargetPoint.position;
			}
		}
	}

	public void OnBulletHit(BulletDamage bullet)
	{
		currentHealth -= bullet.damage;
	}
	#endregion

	void OnCollisionEnter(Collision a_collision)
	{
		collidedWithObstacle = true;
	}

	void OnCollisionExit(Collision a_collision)
	{
		collidedWithObstacle = false;
	}

	private void PlayAnimation(string a_name)
	{
		if(m_animation != null && a_name != string.Empty && m_animation[a_name])
		{
			m_animation.CrossFade(a_name);
		}
	}
}
