/*
 * When a car-tagged collider leaves the ramp trigger, time slows to a tenth and Update restores it
 * once 0.4 seconds of game time pass. With showCameraEffect set, a follow camera provider is also
 * added, set for three seconds, and requested.
 */
using UnityEngine;

public class RampTrigger : MonoBehaviour 
{
	public float delaytime;
	bool onTrigger;
	public Transform camPosition;
	public bool showCameraEffect ;
	
	void Update () 
	{
 		if (onTrigger && Time.time > delaytime)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            onTrigger = false;
        }
	}
	void OnTriggerExit(Collider a_collider)
	{
		if(a_collider.gameObject.tag == "car")
		{
			 Time.timeScale = 0.1f;
            // The physics step shrinks with the time scale, 0.02 × 0.1 = 0.002, so physics runs as
            // many steps per game second as before.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            delaytime = Time.time + 0.4f;
            onTrigger = true;
			if(showCameraEffect)
			{
				FollowTargetCameraProvider followCamera = CameraController.gameCamera.gameObject.AddComponent<FollowTargetCameraProvider>();
				
				// This needs the level manager to be a GameLevel, because its player reference is
				// read on the next line.
				GameLevel level = GameManager.levelManager as GameLevel;
				followCamera.m_playerTransform = level.playerRef.transform;
				followCamera.m_time = 3.0f;
				followCamera.m_camPosition = camPosition;
				ProviderController.providerControl.RequestChangeCameraProvider(followCamera);
			}
		}
	}
}
