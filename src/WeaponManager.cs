using UnityEngine;

/// <summary>
/// The hero's weapons: holstering hides the weapon in hand, which fires while the player's fire is
/// on.
/// </summary>
public class WeaponManager : MonoBehaviour
{
	#region members
	public GameObject m_weapon;
	#endregion

	/// <summary>
	/// True puts the weapon away, false draws it.
	/// </summary>
	public void ToggleHolstering(bool a_holster)
	{
		if (m_weapon != null)
			m_weapon.SetActiveRecursively(!a_holster);
	}

	#region Unity
	void Update()
	{
		if (m_weapon != null && m_weapon.active && TPSController._state.fire)
			m_weapon.GetComponent<Weapon>().Fire();
	}
	#endregion
}
