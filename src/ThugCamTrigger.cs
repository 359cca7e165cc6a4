/*
 * On any trigger entry, slows the game to a tenth of normal speed and, if showCameraEffect is set,
 * hands the camera to a follow provider aimed at the level's player; Update restores normal time
 * afterwards.
 */
using UnityEngine;

public class ThugCamTrigger : MonoBehaviour {

	float delaytime;
	bool onTrigger;
	public Transform camPosition;
	
	public bool showCameraEffect;
	
	// Update is called once per frame
	void Update () {
		if(onTrigger && Time.time > delaytime)
		{
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			onTrigger = false;
		}
	}
	
	
	void OnTriggerEnter (Collider collision)
	{
		Time.timeScale = 0.1f;
		// The physics step is scaled with timeScale, so at 0.1 physics steps every 0.002 scaled
		// seconds.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		// Time.time is scaled, so at timeScale 0.1 these 0.2 s last about 2 real seconds.
		delaytime = Time.time + 0.2f;
		onTrigger = true;
		if(showCameraEffect)
		{
			FollowTargetCameraProvider camFollowTarget = CameraController.gameCamera.gameObject.AddComponent<FollowTargetCameraProvider>();
			camFollowTarget.m_playerTransform = (GameManager.levelManager as GameLevel).playerRef.transform;
			camFollowTarget.m_time = 2;
			camFollowTarget.m_camPosition = camPosition;
			ProviderController.providerControl.RequestChangeCameraProvider(camFollowTarget);
		}
	}
}
