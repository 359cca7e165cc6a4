using UnityEngine;

/// <summary>
/// A turret the hero mans through TurretPlayerProvider, seated at turretPlayerPosition.
/// </summary>
public class Turret : MonoBehaviour
{
	#region members
	public Transform turretPlayerPosition;
	public GameObject m_BulletTrail;
	#endregion
}
