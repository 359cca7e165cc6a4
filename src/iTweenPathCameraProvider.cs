using UnityEngine;

/// <summary>
/// Camera mode that flies the game camera along an iTween path in m_pathTime seconds, looking at
/// m_lookTarget if one is set. At the path's end it calls m_onPathComplete and hands back to the
/// default camera.
/// </summary>
public class iTweenPathCameraProvider : CameraProvider
{
	public delegate void PathCompleteHandler();

	#region members
	public iTweenPath m_path;
	public iTween.EaseType m_easeType = iTween.EaseType.linear;
	public float m_pathTime = 5.0f;
	public Transform m_lookTarget;
	public PathCompleteHandler m_onPathComplete;
	#endregion

	#region private members
	private float m_elapsed;
	#endregion

	public override void Initialize(CameraController a_camera)
	{
		base.Initialize(a_camera);
		m_elapsed = 0f;
	}

	public override void OnCameraUpdate()
	{
		if (!m_initialized)
			return;
		m_elapsed += Time.deltaTime;
		float t = (m_elapsed >= m_pathTime) ? 1f : m_elapsed / m_pathTime;
		transform.position = iTween.PointOnPath(m_path.nodes.ToArray(), iTween.Ease(m_easeType, t));
		if (m_lookTarget != null)
			transform.LookAt(m_lookTarget);
		if (t >= 1f)
		{
			m_initialized = false;
			if (m_onPathComplete != null)
				m_onPathComplete();
			ProviderController.providerControl.RequestRevertToDefaultCameraProvider();
		}
	}
}
