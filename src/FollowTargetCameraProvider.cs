using UnityEngine;

/// <summary>
/// Camera mode for a moment of slow motion: the game camera stands at m_camPosition looking at
/// m_playerTransform for m_time real seconds, then hands back to the default camera and removes
/// itself.
/// </summary>
public class FollowTargetCameraProvider : CameraProvider
{
	#region members
	public Transform m_playerTransform;
	public float m_time = 1.0f;
	public Transform m_camPosition;
	#endregion

	#region private members
	private float m_endTime;
	#endregion

	public override void Initialize(CameraController a_camera)
	{
		base.Initialize(a_camera);
		m_endTime = Time.realtimeSinceStartup + m_time;
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
		Destroy(this);
	}

	public override void OnCameraUpdate()
	{
		if (!m_initialized)
			return;
		if (m_camPosition != null)
			transform.position = m_camPosition.position;
		if (m_playerTransform != null)
			transform.LookAt(m_playerTransform);
		if (Time.realtimeSinceStartup >= m_endTime)
			ProviderController.providerControl.RequestRevertToDefaultCameraProvider();
	}
}
