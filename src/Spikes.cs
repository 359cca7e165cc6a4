/*
 * When the car enters, spawns a spike object at this trigger's pose under the same parent. With
 * panning on, it also makes the player's rigidbody kinematic and plays whichever of two camera
 * paths has its transform nearer the player. Completing the path makes the rigidbody non-kinematic
 * again. When the car exits, the trigger destroys itself, while the spawned spike stays under the
 * parent.
 */
using UnityEngine;

public class Spikes : MonoBehaviour 
{
	public GameObject m_Spike;
	
	public bool m_CameraPan;
	public iTweenPath SpikeCamera1;
	public iTweenPath SpikeCamera2;
	GameObject Spike;
	GameObject m_player;
	void Start () 
	{
		GameLevel level = GameManager.levelManager as GameLevel ;
		m_player = level.playerRef;
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag =="car")
		{
			Spike = Instantiate(m_Spike, transform.position, transform.rotation) as GameObject ;
			Spike.transform.parent = this.transform.parent;
			
			if(m_CameraPan)
			{
				float distance = Vector3.Distance(m_player.transform.position,SpikeCamera1.transform.position);
				float distance2 = Vector3.Distance(m_player.transform.position,SpikeCamera2.transform.position);
				
				// A kinematic body stops physics from moving the car during the pan.
				m_player.rigidbody.isKinematic = true;
				// Ties pick SpikeCamera1; for example, distances 10 and 6 choose SpikeCamera2.
				if(distance > distance2)
				{
					AnimateCameraPanning(SpikeCamera2);
				}
				else
				{
					AnimateCameraPanning(SpikeCamera1);
				}
			}
		}
	}
	
	
	void OnTriggerExit(Collider collider)
	{
		if(collider.gameObject.tag =="car")
		{
			if(m_CameraPan)
				m_CameraPan = false;
		   
			// Removing this trigger means the spikes spawn only once, on the first entry.
			Destroy(this.gameObject);
		}
	}
	
	
	
	//Animate the camera Path
	public void AnimateCameraPanning(iTweenPath startCamPath)
	{
		iTweenPathCameraProvider iTweenPathCamera = CameraController.gameCamera.gameObject.AddComponent<iTweenPathCameraProvider>();
		iTweenPathCamera.m_path = startCamPath;
		iTweenPathCamera.m_easeType = iTween.EaseType.linear;
		iTweenPathCamera.m_pathTime = 5.0f;
		// This is registered as the path-complete callback, and onCameraPathComplete is the only
		// place here that clears the kinematic lock set on entry.
		iTweenPathCamera.m_onPathComplete = (onCameraPathComplete) ;
		iTweenPathCamera.m_lookTarget = this.gameObject.transform;
		ProviderController.providerControl.RequestChangeCameraProvider(iTweenPathCamera);
	}
	void onCameraPathComplete()
	{   
		Debug.Log ("Camera path is complete");
		m_player.rigidbody.isKinematic = false;
	}
}
