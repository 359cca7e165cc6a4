using UnityEngine;

/// <summary>
/// A rocket that flies ahead, turning toward m_target while it has an active one. What it hits is
/// told OnExplosionHit with an ExplosionDamage, and the rocket is gone.
/// </summary>
public class AutoRPG : MonoBehaviour
{
	#region members
	public Transform m_target;
	public float m_speed = 30f;
	public float m_power = 1000f;
	public float m_radius = 10f;
	#endregion

	#region private members
	private Vector3 m_lastPosition;
	#endregion

	void Start()
	{
		m_lastPosition = transform.position;
	}

	/// <summary>
	/// Moves on, then checks the way covered since the last frame (also a push from a rigidbody)
	/// for a hit.
	/// </summary>
	void Update()
	{
		if (m_target != null && m_target.gameObject.active)
		{
			transform.LookAt(m_target);
		}
		transform.position += transform.forward * m_speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Linecast(m_lastPosition, transform.position, out hit, Physics.DefaultRaycastLayers))
		{
			hit.collider.gameObject.SendMessage("OnExplosionHit", new ExplosionDamage(m_power, gameObject, hit.point, m_power, m_radius), SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
		m_lastPosition = transform.position;
	}
}
