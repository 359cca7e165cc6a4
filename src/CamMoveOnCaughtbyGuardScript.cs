using UnityEngine;

/// <summary>
/// Pans the game camera to whoever caught the player, for m_time seconds, through a
/// FollowTargetCameraProvider.
/// </summary>
public class CamMoveOnCaughtbyGuardScript : MonoBehaviour
{
	#region members
	public float m_time = 2f;
	#endregion

	/// <summary>
	/// Puts the camera at a_camPos looking at a_lookAt.
	/// </summary>
	public void SpanCameraToGuard(Transform a_camPos, Transform a_lookAt)
	{
		FollowTargetCameraProvider follow = CameraController.gameCamera.gameObject.AddComponent<FollowTargetCameraProvider>();
		follow.m_camPosition = a_camPos;
		follow.m_playerTransform = a_lookAt;
		follow.m_time = m_time;
		ProviderController.providerControl.RequestChangeCameraProvider(follow);
	}
}
