using UnityEngine;

/// <summary>
/// The default third-person camera: it stays at m_offset from the hero, looking at him. On entry
/// m_InitTransform, when set, gives the new offset once, so a cutscene can leave the camera somewhere new.
/// </summary>
public class BaseCameraProvider : CameraProvider
{
	#region members
	public Transform m_InitTransform;
	public Vector3 m_offset = new Vector3(0f, 2f, -5f);
	#endregion

	public override void Initialize(CameraController a_camera)
	{
		base.Initialize(a_camera);
		if (m_InitTransform != null)
		{
			m_offset = m_InitTransform.position - TPSController._state.m_playerTransform.position;
			m_InitTransform = null;
		}
	}

	public override void OnCameraUpdate()
	{
		Transform player = TPSController._state.m_playerTransform;
		transform.position = player.position + m_offset;
		transform.LookAt(player);
	}
}
