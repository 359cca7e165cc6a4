using UnityEngine;
using System;

/// <summary>
/// On the player object: runs the current player provider (control mode) every frame. A change
/// de-initializes the old provider and initializes the new one with this player and the camera.
/// ProviderController refuses changes while ProviderLocked is set.
/// </summary>
public class PlayerController : MonoBehaviour
{
	#region members
	public CameraController m_camera;
	public bool m_providerLocked = false;
	#endregion

	#region private members
	private PlayerProvider m_currentProvider;
	#endregion

	#region Properties
	public bool ProviderLocked {
		get { return m_providerLocked; }
		set { m_providerLocked = value; }
	}

	public PlayerProvider currentProvider {
		get { return m_currentProvider; }
	}
	#endregion

	#region Provider change
	public void RequestChangeProvider(PlayerProvider a_provider)
	{
		if (m_currentProvider != null)
			m_currentProvider.DeInitialize();
		m_currentProvider = a_provider;
		if (m_currentProvider != null)
			m_currentProvider.Initialize(this, m_camera);
	}

	/// <summary>
	/// Uses the provider of that type on the player, adding one if there is none.
	/// </summary>
	public void RequestChangeProvider(Type a_providerClass)
	{
		PlayerProvider provider = GetComponent(a_providerClass) as PlayerProvider;
		if (provider == null)
		{
			provider = gameObject.AddComponent(a_providerClass) as PlayerProvider;
			provider.m_isInstanced = true;
		}
		RequestChangeProvider(provider);
	}
	#endregion

	#region Unity
	void Update()
	{
		if (m_currentProvider == null)
			return;
		m_currentProvider.OnInputUpdate();
		m_currentProvider.OnMovementUpdate();
		m_currentProvider.OnAnimationUpdate();
	}
	#endregion
}
