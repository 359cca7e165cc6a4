using UnityEngine;

/// <summary>
/// On the third-person hero: gathers its parts into the PlayerState that every control mode reads
/// through _state.
/// </summary>
public class TPSController : MonoBehaviour
{
	public static PlayerState _state;

	#region Unity
	void Awake()
	{
		_state = new PlayerState();
		_state.m_playerTransform = transform;
		_state.m_motor = GetComponent<CharacterMotor>();
		_state.m_headLookController = GetComponent<HeadLookController>();
		_state.m_weaponManager = GetComponent<WeaponManager>();
		_state.m_playerTargetHud = GetComponent<PlayerTargetHud>();
		_state.m_locomotion = GetComponent<PlayerLocomotion>();
	}
	#endregion
}
