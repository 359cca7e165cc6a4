/*
 * Spawns a thug car each time the player car leaves this trigger, while fewer than three children
 * sit under ThugCarSpawned. Each spawn opens a 0.2 s slow-motion window that Update closes. It
 * also wires the new car's AIFollowThug to carControl and the target transforms, and hands the
 * camera to a view that follows the new thug.
 */
using UnityEngine;
using System.Collections;

public class RespawnThug : MonoBehaviour {

	public GameObject m_thugCar;
	public Transform ThugCarLocation;
	public Transform[] target;
	public GameObject ThugCarSpawned;
	public Thug_CarControl carControl;
	GameObject ThugCar;
	private float delaytime;
	private bool onTrigger;

    public Transform camPosition;
    public bool showCameraEffect;

	// Update is called once per frame
	void Update () {
 	    if (onTrigger  && Time.time > delaytime) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			onTrigger = false;
		}
	}
	
	void OnTriggerExit(Collider collider){
		if (collider.gameObject.tag == "car") {
 			// With three thugs already spawned, a further exit only clears showCameraEffect and
 			// spawns nothing.
 			if(ThugCarSpawned.transform.childCount >= 3) {
				showCameraEffect = false;
				return;
			}
			Time.timeScale = 0.1f;
			Time.fixedDeltaTime = 0.02f*Time.timeScale;
			// At timeScale 0.1, these 0.2 scaled seconds last about 2 real seconds.
			delaytime = Time.time + 0.2f;
			onTrigger = true;
            showCameraEffect = true;
			ThugCar = Instantiate(m_thugCar,ThugCarLocation.position,ThugCarLocation.rotation) as GameObject;
			ThugCar.transform.parent = ThugCarSpawned.transform;
			ThugCar.GetComponent<AIFollowThug>().m_carControl = carControl;
			// Targets are copied by index, so the spawned AIFollowThug's target array must be at
			// least as long as this one.
			for(int i=0; i < target.Length; i++)
			{
				ThugCar.GetComponent<AIFollowThug>().target[i] = target[i];	
			}

            if (showCameraEffect)
            {
                FollowTargetCameraProvider camProvider = CameraController.gameCamera.gameObject.AddComponent<FollowTargetCameraProvider>();
                camProvider.m_playerTransform = ThugCar.transform;

                camProvider.m_time = 2;
                camProvider.m_camPosition = camPosition;
                ProviderController.providerControl.RequestChangeCameraProvider(camProvider);
            }
		}
	}
	
	IEnumerator DestroyThugCarTrigger(Collider collider){
		if (collider.gameObject.tag == "car") {
			
			yield return new WaitForSeconds(8);
			Destroy(this.gameObject);
		}
	}
}
