using UnityEngine;

/// <summary>
/// A hitscan gun. Fire shoots along the muzzle's forward, at most once per m_fireDelay, and tells the object
/// hit OnBulletHit with a BulletDamage.
/// </summary>
public class Weapon : MonoBehaviour
{
	#region members
	public WeaponName m_weaponName = WeaponName.Pistol;
	public float m_damage = 25.0f;
	public float m_range = 100.0f;
	public float m_fireDelay = 0.3f;
	public LayerMask m_hitLayers = -1;
	public Transform m_muzzle;			// Where shots start; the weapon itself if not set.
	public ShotLight shotLight;
	public GameObject m_BulletTrail;	// Trail prefab, placed from the muzzle to the hit point for each shot.
	#endregion

	float m_lastShotTime = -1000.0f;

	/// <summary>
	/// Fires one shot unless the fire delay has not passed yet; returns whether it fired.
	/// </summary>
	public bool Fire()
	{
		if(Time.time - m_lastShotTime < m_fireDelay)
		{
			return false;
		}
		m_lastShotTime = Time.time;
		Transform muzzle = m_muzzle != null ? m_muzzle : transform;
		Ray ray = new Ray(muzzle.position, muzzle.forward);
		RaycastHit hit;

		if(shotLight != null)
		{
			shotLight.Flash();
		}
		if(audio)
		{
			audio.Play();
		}
		if(Physics.Raycast(ray, out hit, m_range, m_hitLayers))
		{
			if(m_BulletTrail != null)
			{
				Instantiate(m_BulletTrail, muzzle.position, Quaternion.LookRotation(hit.point - muzzle.position));
			}
			hit.collider.gameObject.SendMessage("OnBulletHit", new BulletDamage(m_damage, gameObject, ray, hit, m_weaponName), SendMessageOptions.DontRequireReceiver);
		}
		return true;
	}
}
