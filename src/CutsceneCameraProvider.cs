using UnityEngine;

/// <summary>
/// Camera mode for a cutscene: the game camera follows the cutscene's animated camera object csObject
/// with the field of view FOV, restored on exit.
/// </summary>
public class CutsceneCameraProvider : CameraProvider
{
	#region members
	public GameObject csObject;
	public float FOV = 60f;
	#endregion

	#region private members
	private float m_previousFOV;
	#endregion

	public override void Initialize(CameraController a_camera)
	{
		base.Initialize(a_camera);
		m_previousFOV = camera.fieldOfView;
		camera.fieldOfView = FOV;
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
		camera.fieldOfView = m_previousFOV;
	}

	public override void OnCameraUpdate()
	{
		if (csObject == null)
			return;
		transform.position = csObject.transform.position;
		transform.rotation = csObject.transform.rotation;
	}
}
