/*
 * A trigger that starts or stops a linked thug's rocket fire when an object with m_triggerTag
 * enters. A Start trigger calls Fire with m_rpgShotType and can zoom the camera onto the thug. An
 * End trigger calls EndFiring. Either one disables itself after acting, so each acts at most once.
 */
using UnityEngine;

public class ThugCar_RPGShootTrigger : MonoBehaviour {

	public ThugCar_ShootingIdle connectedThug;
	public Transform cameraPosition;
	
	public string m_triggerTag;
	
	public ThugCar_RPGTriggerType m_triggerType;	
	
	public bool ZoomIntoThug;
	
	public ThugRPGType m_rpgShotType = ThugRPGType.Follow;
	
	bool isEnabled = true;
	
	void OnTriggerEnter(Collider a_collider)
	{
		if (!isEnabled)
		{
			return;
		}
		if (a_collider.tag == m_triggerTag)
		{
			if (m_triggerType == ThugCar_RPGTriggerType.Start)
			{
				if (connectedThug != null)
				{
					connectedThug.Fire(m_rpgShotType);
					if (ZoomIntoThug)
					{
						ShowThug();
					}
					// Only set when a thug is linked, so a Start trigger with no thug stays armed.
					isEnabled = false;
					
				}
			}
			else if (m_triggerType == ThugCar_RPGTriggerType.End)
			{
				if (connectedThug != null)
				{
					connectedThug.EndFiring();
				}
				isEnabled = false;
			}
		}
	}
	
	void ShowThug()
	{	
		LerpToTargetInSlowMotion lerpCam = 
			CameraController.gameCamera.gameObject.AddComponent<LerpToTargetInSlowMotion>();
		if (cameraPosition != null)
		{
			lerpCam.m_cameraTarget = cameraPosition;
		}
		else
		{
			lerpCam.m_cameraTarget = connectedThug.transform;
		}
		lerpCam.m_slowScale = 0.3f;
		lerpCam.m_pathTime = 4;
		lerpCam.m_lookTarget = connectedThug.transform;
		ProviderController.providerControl.RequestChangeCameraProvider(lerpCam);
		
		
	}
	
}
