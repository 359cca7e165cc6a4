using UnityEngine;

/// <summary>
/// Muzzle flash light: lit by Flash for m_duration seconds, then off again.
/// </summary>
public class ShotLight : MonoBehaviour
{
	public float m_duration = 0.05f;
	float m_timer;
	Light m_light;

	void Start()
	{
		m_light = GetComponent<Light>();
		m_light.enabled = false;
	}

	public void Flash()
	{
		m_light.enabled = true;
		m_timer = m_duration;
	}

	void Update()
	{
		m_timer -= Time.deltaTime;
		if(m_timer <= 0.0f)
		{
			m_light.enabled = false;
		}
	}
}
