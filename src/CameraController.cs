using UnityEngine;
using System;

/// <summary>
/// On the game camera: runs the current camera provider (camera mode) after the frame's movement.
/// gameCamera is the camera of the last controller awoken; camera modes are added to its object.
/// ProviderController refuses changes while ProviderLocked is set.
/// </summary>
public class CameraController : MonoBehaviour
{
	#region members
	public bool m_providerLocked = false;
	#endregion

	#region private members
	private static Camera m_gameCamera;
	private CameraProvider m_currentProvider;
	#endregion

	#region Properties
	public static Camera gameCamera {
		get { return m_gameCamera; }
	}

	public bool ProviderLocked {
		get { return m_providerLocked; }
		set { m_providerLocked = value; }
	}

	public CameraProvider currentProvider {
		get { return m_currentProvider; }
	}
	#endregion

	#region Provider change
	public void RequestChangeProvider(CameraProvider a_provider)
	{
		if (m_currentProvider != null)
			m_currentProvider.DeInitialize();
		m_currentProvider = a_provider;
		if (m_currentProvider != null)
			m_currentProvider.Initialize(this);
	}

	/// <summary>
	/// Uses the provider of that type on the game camera, adding one if there is none.
	/// </summary>
	public void RequestChangeProvider(Type a_providerClass)
	{
		CameraProvider provider = m_gameCamera.GetComponent(a_providerClass) as CameraProvider;
		if (provider == null)
			provider = m_gameCamera.gameObject.AddComponent(a_providerClass) as CameraProvider;
		RequestChangeProvider(provider);
	}
	#endregion

	#region Unity
	void Awake()
	{
		m_gameCamera = camera;
	}

	void LateUpdate()
	{
		if (m_currentProvider != null)
			m_currentProvider.OnCameraUpdate();
	}
	#endregion
}
