using UnityEngine;
using System.Collections;

/// <summary>
/// Turret that sweeps like the camera and fires every waitTime seconds once started.
/// </summary>
public class FixedTurretControllerScript : MonoBehaviour 
{
	public float angleSpan; // Calculated from startTargetPos to endTargetPos (respect to start position), Angle span (degrees)
	public float range;
	public float waitTime;

	public GameObject gunObject;


    public float angleSpeed = 5f;
    public bool gunInMotion = true;

	public LayerMask visibleLayers = -1;
	
	public string message = string.Empty;
	
	float startAngle; // start direction in relation to axis x (degrees)

	float baseAngle; // The base gap between target direction and Vector3.right direction
	float yAngle;
	float localAngle; // Used in update to determine transform rotation amount
	bool isClockWise = true;
	bool canShootUpdate = true;
	
	AudioSource myAudio;

	// Use this for initialization
	void Start () 
	{
		startAngle = transform.eulerAngles.y; // or transform.rotation.y;

		//refine the angle
		startAngle = GetPositiveAngle(startAngle);
		
		baseAngle = 180 - startAngle;
		startAngle += baseAngle;
		
		// Listens on the named message; an empty message name means it listens on that event.
		Messenger<Vector3>.AddListener(message,StartTurret);
	}
	
	public void StartTurret(Vector3 pos)
	{
		gunInMotion = true;
	}

	// Update is called once per frame
	void Update () 
	{
		// The turret stays still until something turns gunInMotion on.
		if(!gunInMotion) return;

		Debug.Log("Start: " +startAngle+" + Base: " + baseAngle);

        float x = transform.eulerAngles.x;
		yAngle = transform.eulerAngles.y;
		float z = transform.eulerAngles.z;
		
        if (gunInMotion)
		{
			if(isClockWise)
			{
				//if not met, turn more cw
				if(localAngle < angleSpan)
				{		
					localAngle += angleSpeed;
					yAngle += angleSpeed;
				}
	
				//met, stop this movement and force turn to counter-cw
				else
				{ 
					isClockWise = false;
				}
			}
			else
			{
				//if not met, turn more counter-cw
				if(localAngle > -angleSpan)
				{		
					localAngle -= angleSpeed;
					yAngle -= angleSpeed;
				}
				
				//met, stop this movement and force turn to cw
				else
				{ 
					isClockWise = true;
				}
			}
		}


		//apply the result to the transform considering the original input orientation
		transform.eulerAngles = new Vector3(x, yAngle, z);
		
		//Start shooting with delay
		if(canShootUpdate)
		{
			canShootUpdate = false;
			StartCoroutine(Shoot());
		}
	}

	// Returns amount which is positive -- applies to positive degrees, cannot be negative
	float GetPositiveAngle(float angle) // angle contains valid degree range: 0-359
	{
		float positiveAngle = angle;
		if(angle < 0.0f) // higher cost in using else, because the if is normally false
		{ 
			positiveAngle = 360.0f - angle;
		}
		return positiveAngle;
	}
	
	IEnumerator Shoot()
	{
		yield return new WaitForSeconds(waitTime);
		// Raycast result is unused: the shoot sound plays on each cycle whether or not anything is
		// hit.
		if(Physics.Raycast(gunObject.transform.position,gunObject.transform.forward,range))
		{
		}
			ExecuteShootProcedure();
		
		canShootUpdate = true;
	}
	
	void ExecuteShootProcedure()
	{
		audio.Play();
	}
}
