/*
 * Vision-cone trigger for a CCTV camera. When a Player-tagged object enters, it sends RaiseAlarm
 * with the cone's position to every AlarmSystem object, pans the view once toward
 * camTransformDummy through an added CamMoveOnCaughtbyGuardScript, tints the cone red and stops
 * the camera's sweep. After that, FixedUpdate pulses the cone's alpha.
 */
using UnityEngine;

public class CCTVcolliderScript : MonoBehaviour 
{
	public CCTVcamScript camObject;

	//Vision cone
	public Renderer camFocus;

	Color color = new Color();
	
	bool alphaUp = true;
	float alpha = 20.0f;

	bool playerHit = false;

	public Transform camTransformDummy;
	CamMoveOnCaughtbyGuardScript camComponent;

	bool spanToCam = false;

	// Use this for initialization
	void Start ()
	{
		// The pan helper is added at runtime, so it does not need to be on the prefab.
		gameObject.AddComponent<CamMoveOnCaughtbyGuardScript>();
		camComponent = gameObject.GetComponent<CamMoveOnCaughtbyGuardScript>();
		
		if(camFocus != null)
		{
			color.r = 50.0f / 255;
			color.g = 70.0f / 255;
			color.b = 30.0f / 255;
			color.a = 30.0f / 255;
			camFocus.material.SetColor("_Color",color);
		}


		playerHit = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
        if (playerHit)
        {
            //Color for the CAM
			if(alphaUp)
			{
				alpha += 2;
				// Alpha moves by 2 each physics step: it climbs from 20 to 52, then falls to 18,
				// then climbs again. Each value is divided by 255 before use.
				if(alpha > 50)
				{
					alphaUp = false;
				}
			}
			else
			{
				alpha -= 2;
				if(alpha < 20)
				{
					alphaUp = true;
				}
			}
			
			if(camFocus !=null)
			{
				color.a = alpha/255;
				camFocus.material.SetColor("_Color",color);
			}

        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameObject[] go = GameObject.FindGameObjectsWithTag("AlarmSystem");
            if (go.Length > 0)
            {
                for (int i = 0; i < go.Length; i++)
                {
                    if (go[i] != null)
                    {
	    					go[i].SendMessage("RaiseAlarm", gameObject.transform.position, SendMessageOptions.DontRequireReceiver);

							// spanToCam limits the camera pan to the first alarm found on the
							// first entry.
							if(!spanToCam)
							{
								camComponent.SpanCameraToGuard(camTransformDummy, camObject.transform);
								spanToCam = true;
							}
                    }
                }
            }

            // The colour turns red only on the first entry, and that also starts the pulsing in
            // FixedUpdate.
            if (playerHit == false)
            {
				color.r = 1;
				color.g = 30.0f / 255;
				color.b = 0.0f / 255;
				color.a =  alpha/255;
            
                playerHit = true;
            }

            if (camObject != null)
            {
                camObject.camInMotion = false;
            }
        }
    }
}
