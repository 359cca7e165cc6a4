using UnityEngine;

/// <summary>
/// Camera mode for a slow-motion reveal: time runs at m_slowScale while the game camera glides
/// to m_cameraTarget in m_pathTime real seconds, looking at m_lookTarget. Then time runs at its
/// former scale, the default camera comes back and this mode removes itself.
/// </summary>
public class LerpToTargetInSlowMotion : CameraProvider
{
	#region members
	public Transform m_cameraTarget;
	public float m_slowScale = 0.3f;
	public float m_pathTime = 2f;
	public Transform m_lookTarget;
	#endregion

	#region private members
	private Vector3 m_startPosition;
	private float m_startTime;
	private float m_previousScale;
	#endregion

	public override void Initialize(CameraController a_camera)
	{
		base.Initialize(a_camera);
		m_startPosition = transform.position;
		m_startTime = Time.realtimeSinceStartup;
		m_previousScale = Time.timeScale;
		Time.timeScale = m_slowScale;
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
		Time.timeScale = m_previousScale;
		Destroy(this);
	}

	public override void OnCameraUpdate()
	{
		if (!m_initialized)
			return;
		float t = Mathf.Clamp01((Time.realtimeSinceStartup - m_startTime) / m_pathTime);
		transform.position = Vector3.Lerp(m_startPosition, m_cameraTarget.position, t);
		if (m_lookTarget != null)
			transform.LookAt(m_lookTarget);
		if (t >= 1f)
		{
			m_initialized = false;
			ProviderController.providerControl.RequestRevertToDefaultCameraProvider();
		}
	}
}
