using UnityEngine;

/// <summary>
/// A mounted gun the player mans: TurretPlayerProvider seats the player at turretPlayerPosition, and it fires
/// like any Weapon (its m_weaponName set to Turret in the inspector).
/// </summary>
public class Turret : Weapon
{
	public Transform turretPlayerPosition;
}
