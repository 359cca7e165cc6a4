using UnityEngine;

/// <summary>
/// The default third-person camera: it keeps its offset from the hero and looks at him. On entry it
/// first takes m_InitTransform's place when one is set, so a cutscene can leave it somewhere new.
/// </summary>
public class BaseCameraProvider : CameraProvider
{
	#region members
	public Transform m_InitTransform;
	#endregion

	#region private members
	private Vector3 m_offset;
	#endregion

	public override void Initialize(CameraController a_camera)
	{
		base.Initialize(a_camera);
		if (m_InitTransform != null)
		{
			transform.position = m_InitTransform.position;
			transform.rotation = m_InitTransform.rotation;
		}
		m_offset = transform.position - TPSController._state.m_playerTransform.position;
	}

	public override void OnCameraUpdate()
	{
		Transform player = TPSController._state.m_playerTransform;
		transform.position = player.position + m_offset;
		transform.LookAt(player);
	}
}
