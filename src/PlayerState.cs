using UnityEngine;

/// <summary>
/// The hero's parts and input state that the control modes share through TPSController._state; a
/// class, so a provider's copy of the reference writes the shared state.
/// </summary>
public class PlayerState
{
	public bool fire;
	public Transform m_playerTransform;
	public CharacterMotor m_motor;
	public HeadLookController m_headLookController;
	public WeaponManager m_weaponManager;
	public PlayerTargetHud m_playerTargetHud;
	public PlayerLocomotion m_locomotion;
}
