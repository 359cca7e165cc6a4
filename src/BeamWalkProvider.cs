/*
 * Drives the player across a balance beam as a provider that the provider controller swaps in.
 * BalanceWalkInit stores the start position, waypoints and camera limits, then requests the
 * switch, after which Initialize places the player, holsters weapons and resets the balance
 * values. Each fixed step, FixedUpdate integrates a pendulum angle from steering input and sorts
 * it into walk, lean or fall flags. OnMovementUpdate uses those flags to walk the motor along the
 * waypoints or drop the player, and OnAnimationUpdate crossfades clips from them. ExitBeamWalk
 * hands control back to the default provider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GSLegacy.Gameplay.Core;
using GSLegacy.Gameplay.Audio;

public class BeamWalkProvider : PlayerProvider {
	public GameObject[] mChildrenWalkStart;
	public GameObject[] mChildrenWalkEnd;
	private float yVelocity;
	private int index;

	public PlayerState _state;
	public bool isFiring;
	/// <summary>
	/// Tilt in degrees: within ±10 the player walks, beyond that leans, and past ±20 (±15 once
	/// ChangeSpeed is set) falls.
	/// </summary>
	public float anglePendulum;
	public float smooth = 2;
	// Hack hack
	public float speed = .2f;
	public float radius = 100;
	public float gravitationalConstant = -9;
	public float angularAcceleration = 0.01f;
	public float friction = 0.9f;
	public float inputSpeed = 0.3f;
	public float rotationSpeed = .2f;
	public bool init = false;
	public Transform[] TargetPoint;

	public int TriggerCount = 0;

	public Transform[] playerPosition;

	private float translation;
	/// <summary>
	/// Raw horizontal steering axis, added unchanged to angularAcceleration each fixed step, so
	/// positive input pushes the angle toward the right lean.
	/// </summary>
	private float counteraccel;
	private bool leaningRight;
	private bool leaningLeft;
	private bool leaningRightFall;
	private bool leaningLeftFall;
	private bool balanceWalk;
	private bool balanceIdle;
	private Vector3 forward;
	private BasePlayerProvider2 basePlayerProvider;
	private GameplayManager gameplaymanager;

	public GameObject[] wayPoints1;
	public GameObject[] wayPoints2;

	private Transform[] currentBeamWaypoints; // Front to back
	private Transform currentPlayerPos;
	private Vector2 camMinMaxLimit;

	/// <summary>
	/// Index into currentBeamWaypoints of the waypoint the motor is heading for.
	/// </summary>
	private int currentPoint;
	private Vector3 direction;
	public Vector3 point;
	public float angle;

	public BeamCamProvider m_CamProvider;
	private int leftLeanCount;
	private int rightLeanCount;
	private int count;
	/// <summary>
	/// Gates the pendulum step in FixedUpdate; it is false while the recovery coroutine runs.
	/// </summary>
	private bool isActive;
	/// <summary>
	/// Set on the second and later trigger entries; it switches FixedUpdate to the narrower ±15
	/// lean and fall limits.
	/// </summary>
	public bool ChangeSpeed;



	/// <summary>
	/// Expects the BalanceWalkInit overload with arguments to have run first, since this reads
	/// camMinMaxLimit and dereferences currentPlayerPos.
	/// </summary>
	public override void Initialize(PlayerController a_player, CameraController a_camera) {
		// Call the base.Initialize() to mark controller/camera as initialized.
		base.Initialize(a_player, a_camera);
		m_CamProvider.xMinLimit = camMinMaxLimit.x;
		m_CamProvider.xMaxLimit = camMinMaxLimit.y;

		animation.Stop();
		_state = TPSController._state;

		// Toggle on head look
		_state.m_headLookController.effect = 1;

		// Prevent player movement.
		_state.m_motor.inputMoveDirection = Vector3.zero;

		// Make sure we're at the player's start position.
		_state.m_playerTransform.position = currentPlayerPos.position;

		TPSController._state.m_weaponManager.ToggleHolstering(true);

		m_inputManager = GameManager.inputManager;

		InitAnimations();

		currentPoint = 0;
		m_inputManager = GameManager.inputManager;
		anglePendulum = 0;          //initalize the pendulum to 0

		 // These assignments replace any inspector values each time the provider starts, and
		 // angularAcceleration starts at 1 rather than the field default of 0.01.
		 radius = 100;
		 gravitationalConstant = -9;
		 angularAcceleration = 1f;
		 friction = 0.9f;
		 inputSpeed = 0.3f;
		point = Vector3.zero;
		leftLeanCount = 0;
		rightLeanCount = 0;
		isActive = true;
		TELSALIA.Utilities.Assert("BeamWalk Provider active");
	}

	void Start() {
	}

	/// <summary>
	/// Reuses whatever start position, waypoints and limits an earlier call of the other overload
	/// stored.
	/// </summary>
	public void BalanceWalkInit() {
		_state = TPSController._state;
		ProviderController.providerControl.RequestChangeProvider(this, m_CamProvider);
	}

	public void BalanceWalkInit(Transform a_playerPos, Transform[] a_waypoints, Vector2 a_minMaxLimit) {
		_state = TPSController._state;
		currentPlayerPos = a_playerPos;
		currentBeamWaypoints = a_waypoints;
		camMinMaxLimit = a_minMaxLimit;
		ProviderController.providerControl.RequestChangeProvider(this, m_CamProvider);
	}


	/// <summary>
	/// The first entry after initialization only counts; each later entry sets ChangeSpeed.
	/// </summary>
	void OnTriggerEnter(Collider a_collider) {
		if (m_initialized) {
			if (count > 0) {
				ChangeSpeed = true;
			}
			count++;
		}
	}

	/// <summary>
	/// Lean and fall clips sit on layer 4, above idle (1) and walk (2), so an idle or walk
	/// crossfade in the same frame does not stop them.
	/// </summary>
	private void InitAnimations() {
		// Set up our animation layers
		animation["Don_Balence_Idle"].layer = 1;
		animation["Don_Balence_Idle"].wrapMode = WrapMode.Loop;

		animation["Don_Balence_left"].layer = 4;
		animation["Don_Balence_left"].wrapMode = WrapMode.Once;

		animation["Don_Balence_Right"].layer = 4;
		animation["Don_Balence_Right"].wrapMode = WrapMode.Once;

		animation["Don_Balence_LeftFall"].layer = 4;
		animation["Don_Balence_LeftFall"].wrapMode = WrapMode.Once;

		animation["Don_Balence_RightFall"].layer = 4;
		animation["Don_Balence_RightFall"].wrapMode = WrapMode.Once;

		animation["Don_Balence_WalkTogether_trase"].layer = 2;
		animation["Don_Balence_WalkTogether_trase"].wrapMode = WrapMode.Loop;
	}

	public override void DeInitialize() {
		base.DeInitialize();
		animation.Stop();
		// Restores motor control and clears every pose flag so a later activation starts from
		// idle.
		_state.m_motor.canControl = true;

		leaningRight = false;
		leaningLeft = false;
		leaningRightFall = false;
		leaningLeftFall = false;
		balanceWalk = false;
		balanceIdle = false;
	}

	public override void OnInputUpdate() {
		_state.fire = InputTps.fireOrNotFireNew;

		counteraccel = m_inputManager.getAxis(GameJoystick.Steering).x;

	}

	public override void OnMovementUpdate() {
		if (!leaningLeftFall && !leaningRightFall) {
			if (balanceWalk && !balanceIdle) {
				point = currentBeamWaypoints[currentPoint].position;

				Vector3 playerPos = gameObject.transform.position;
				gameObject.transform.forward.Normalize();
				// Flattens the target to the player's height so the direction and the 0.5 distance
				// check ignore height differences.
				point.y = playerPos.y;

				direction = point - playerPos;
				direction.Normalize();

				// Within 0.5 units the waypoint counts as reached and the next one is targeted;
				// the motor keeps its last direction for that step.
				if (Vector3.Distance(playerPos, point) > 0.5f) {
					_state.m_motor.inputMoveDirection = direction;
					// Dividing the the max forward speed in half is necessary, otherwise the character
					// automatically jumps, forcing our beam walk animations to not be played.
					_state.m_motor.movement.maxForwardSpeed = speed / 2;
				} else {
					UpdateCurrentPoint();
				}
			}
			// Stops the motor whenever balance is lost or the last waypoint has been passed.
			if (!balanceWalk) {
				_state.m_motor.inputMoveDirection = Vector3.zero;
			}
		} else {
			// Affects falling speed.
			if (transform.position.y > -3f) {
				// Translate moves one unit along local down per movement update, so from y 0 the
				// player reaches -3 after three calls and stops there.
				transform.Translate(Vector3.down);
			}
			animation.Stop();
			init = false;
		}
	}

	/// <summary>
	/// With three waypoints the index goes 0, 1, 2. Reaching 2 keeps it there and clears
	/// balanceWalk, but FixedUpdate sets balanceWalk again whenever the angle is within ±10, and
	/// the next movement update clears it once more.
	/// </summary>
	void UpdateCurrentPoint() {
		if (currentPoint < currentBeamWaypoints.Length - 1) {
			currentPoint++;
		} else {
			currentPoint = currentBeamWaypoints.Length - 1;
			balanceWalk = false;

		}
	}

	/// <summary>
	/// Flags are checked independently, so a lean clip and the idle clip can both be crossfaded in
	/// one frame on their separate layers.
	/// </summary>
	public override void OnAnimationUpdate() {
		if (leaningRight)
			animation.CrossFade("Don_Balence_Right", 0.1f);
		if (leaningLeft)
			animation.CrossFade("Don_Balence_left", 0.1f);
		if (leaningRightFall)
			animation.CrossFade("Don_Balence_RightFall", 0.1f);
		if (leaningLeftFall)
			animation.CrossFade("Don_Balence_LeftFall", 0.1f);
		if (balanceWalk)
			animation.CrossFade("Don_Balence_WalkTogether_trase", 0.1f);
		if (!balanceWalk)
			animation.CrossFade("Don_Balence_Idle", 0.1f);
	}

	/// <summary>
	/// Recovery after the player steers against a lean. It clears the leans, waits one second, sets
	/// angularAcceleration to ±1 with the opposite sign, recenters the angle and resumes walking,
	/// then after two more seconds lets FixedUpdate integrate again.
	/// </summary>
	private IEnumerator waitForGetAngle() {
		leaningRight = false;
		leaningLeft = false;
		balanceIdle = false;
		leaningLeftFall = false;
		leaningRightFall = false;
		yield return new WaitForSeconds(1f);
		if (angularAcceleration > 0) {
			angularAcceleration = -1;
		} else {
			angularAcceleration = 1;
		}
		anglePendulum = 0;
		balanceWalk = true;
		yield return new WaitForSeconds(2f);
		isActive = true;
	}

	void FixedUpdate() {
		if (m_initialized) {
			if (isActive) {
				// The step is a damped-free pendulum on angularAcceleration. For example, with the
				// constant -9, radius 100, an angle of 57 degrees (1 rad) and a 0.02 s step, it adds about
				// 0.0015 plus the raw steering value. friction is never applied here.
				angularAcceleration += -gravitationalConstant / radius * Mathf.Sin(anglePendulum * Mathf.Deg2Rad) * Time.deltaTime + counteraccel;
				// The angle is in degrees, as the thresholds below read it; Sin gets it in radians.
				anglePendulum += angularAcceleration / 10;

				// Example: an angle of 12 with steering -0.4 lands in the right lean band and,
				// because the input opposes it, starts recovery, while an angle of 22 is a right
				// fall. At exactly ±20 no band matches and the flags keep their previous values.
				if (!ChangeSpeed) {
					if (anglePendulum <= 10f && anglePendulum >= 0) {
						balanceWalk = true;
						leaningRight = false;
						leaningLeft = false;
						leaningLeftFall = false;
						leaningRightFall = false;

					}
					if (anglePendulum <= 0 && anglePendulum >= -10f) {
						balanceWalk = true;
						leaningRight = false;
						leaningLeft = false;
						leaningLeftFall = false;
						leaningRightFall = false;

					}
					if (balanceWalk) {
						init = false;
					} else {
						init = true;
					}

					if (anglePendulum > -20 && anglePendulum < -10f) {

						balanceWalk = false;
						leaningRight = false;
						leaningLeft = true;
						leaningRightFall = false;
						leaningLeftFall = false;
						balanceIdle = true;
						if (counteraccel > 0) {
							isActive = false;
							StartCoroutine(waitForGetAngle());
						}

					}
					if (anglePendulum < 20 && anglePendulum > 10f) {
						balanceWalk = false;
						leaningLeft = false;
						leaningRight = true;
						leaningRightFall = false;
						leaningLeftFall = false;
						balanceIdle = true;
						if (counteraccel < 0) {
							isActive = false;
							StartCoroutine(waitForGetAngle());
						}

					}
					if (anglePendulum < -20) {
						leaningRight = false;
						leaningLeft = false;
						leaningRightFall = false;
						leaningLeftFall = true;
						balanceWalk = false;
						balanceIdle = true;
					}
					if (anglePendulum > 20) {
						balanceIdle = true;
						leaningLeftFall = false;
						leaningRight = false;
						leaningLeft = false;
						leaningRightFall = true;
						balanceWalk = false;
					}
				} else {
					if (anglePendulum <= 10f && anglePendulum >= 0) {
						balanceWalk = true;
						leaningRight = false;
						leaningLeft = false;
						leaningLeftFall = false;
						leaningRightFall = false;

					}
					if (anglePendulum <= 0 && anglePendulum >= -10f) {
						balanceWalk = true;
						leaningRight = false;
						leaningLeft = false;
						leaningLeftFall = false;
						leaningRightFall = false;

					}
					if (balanceWalk) {
						init = false;
					} else {
						init = true;
					}

					if (anglePendulum > -15 && anglePendulum < -10f) {
						balanceWalk = false;
						leaningRight = false;
						leaningLeft = true;
						leaningRightFall = false;
						leaningLeftFall = false;
						balanceIdle = true;
						if (counteraccel > 0) {
							isActive = false;
							StartCoroutine(waitForGetAngle());
						}

					}
					if (anglePendulum < 15 && anglePendulum > 10f) {
						balanceWalk = false;
						leaningLeft = false;
						leaningRight = true;
						leaningRightFall = false;
						leaningLeftFall = false;
						balanceIdle = true;
						if (counteraccel < 0) {
							isActive = false;
							StartCoroutine(waitForGetAngle());
						}

					}
					if (anglePendulum < -15) {
						leaningRight = false;
						leaningLeft = false;
						leaningRightFall = false;
						leaningLeftFall = true;
						balanceWalk = false;
						balanceIdle = true;
						init = false;
					}
					if (anglePendulum > 15) {
						balanceIdle = true;
						leaningLeftFall = false;
						leaningRight = false;
						leaningLeft = false;
						leaningRightFall = true;
						balanceWalk = false;
						init = false;
					}
				}


			}

			// Runs even while isActive is false, recentering any angle that has swung past ±90
			// degrees.
			if (anglePendulum < -90 || anglePendulum > 90) {
				anglePendulum = 0;
			}
		}
	}

	/// <summary>
	/// Requests only the player provider change; isTriggered is not read.
	/// </summary>
	public void OnTrigger(bool isTriggered) {
		ProviderController.providerControl.RequestChangePlayerProvider(this);
	}

	/// <summary>
	/// TriggerCount grows by one on each exit, and weapons are unholstered after the revert
	/// request.
	/// </summary>
	public void ExitBeamWalk() {
		init = false;
		TriggerCount++;
		ProviderController.providerControl.RequestRevertToDefaultProvider();

		// Once back to default, change weapons back to previous state
		TPSController._state.m_weaponManager.ToggleHolstering(false);

	}
}
