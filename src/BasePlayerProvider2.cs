using UnityEngine;

/// <summary>
/// The default third-person mode: the Movement stick walks the hero forward or back at
/// m_walkSpeed, and the fire button sets the state's fire.
/// </summary>
public class BasePlayerProvider2 : PlayerProvider
{
	#region members
	public float m_walkSpeed = 3f;
	#endregion

	#region private members
	private PlayerState _state;
	#endregion

	public override void Initialize(PlayerController a_player, CameraController a_camera)
	{
		base.Initialize(a_player, a_camera);
		_state = TPSController._state;
		// Other modes slow or stop the motor; the walk is restored here.
		_state.m_motor.canControl = true;
		_state.m_motor.movement.maxForwardSpeed = m_walkSpeed;
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
		_state.m_motor.inputMoveDirection = Vector3.zero;
		_state.fire = false;
	}

	public override void OnInputUpdate()
	{
		_state.fire = InputTps.fireOrNotFireNew;
	}

	public override void OnMovementUpdate()
	{
		_state.m_motor.inputMoveDirection = _state.m_playerTransform.forward * m_inputManager.getAxis(GameJoystick.Movement).x;
	}

	public override void OnAnimationUpdate()
	{
	}
}
