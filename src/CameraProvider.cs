using UnityEngine;

/// <summary>
/// Base for all camera modes, on the game camera; the controller calls Initialize on entry,
/// OnCameraUpdate each frame after the movement, and DeInitialize on exit.
/// </summary>
public abstract class CameraProvider : MonoBehaviour
{
	protected CameraController m_camera;
	protected bool m_initialized = false;

	/// <summary>
	/// Overrides must call this first, because it sets m_camera.
	/// </summary>
	public virtual void Initialize(CameraController a_camera)
	{
		m_camera = a_camera;
		m_initialized = true;
	}

	public virtual void DeInitialize()
	{
		m_initialized = false;
	}

	public abstract void OnCameraUpdate();
}
