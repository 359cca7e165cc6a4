using UnityEngine;

/// <summary>
/// Camera mode for the beam walk: it stays m_distance behind and m_height above the hero and swings
/// round him with the Steering axis, its yaw kept between xMinLimit and xMaxLimit degrees.
/// </summary>
public class BeamCamProvider : CameraProvider
{
	#region members
	public float xMinLimit = -20f;
	public float xMaxLimit = 20f;
	public float m_distance = 5f;
	public float m_height = 2f;
	public float m_swingSpeed = 30f;
	#endregion

	#region private members
	private float m_x;
	#endregion

	public override void Initialize(CameraController a_camera)
	{
		base.Initialize(a_camera);
		m_x = (xMinLimit + xMaxLimit) / 2f;
	}

	public override void OnCameraUpdate()
	{
		m_x = Mathf.Clamp(m_x + GameManager.inputManager.getAxis(GameJoystick.Steering).x * m_swingSpeed * Time.deltaTime, xMinLimit, xMaxLimit);
		Transform player = TPSController._state.m_playerTransform;
		transform.position = player.position + Quaternion.AngleAxis(m_x, Vector3.up) * (player.rotation * new Vector3(0f, m_height, -m_distance));
		transform.LookAt(player);
	}
}
