using UnityEngine;

/// <summary>
/// Security camera that sweeps back and forth around its starting yaw and is knocked out by a
/// bullet.
/// </summary>
public class CCTVcamScript : MonoBehaviour 
{
	float startAngle; // start direction in relation to axis x (degrees)

    public float angleSpeed = 5f;
    public bool camInMotion = true;
	public float angleSpan; // Calculated from startTargetPos to endTargetPos (respect to start position), Angle span (degrees)
	public GameObject sparks;
	public GameObject camCollider;
	public GameObject camCone;
	public int camUniqueID = -1;

	float baseAngle; // The base gap between target direction and Vector3.right direction
	float yAngle;
	float localAngle; // Used in update to determine transform rotation amount
	bool isClockWise = true;

	// Use this for initialization
	void Start () 
	{
		startAngle = transform.eulerAngles.y; // or transform.rotation.y;

		//refine the angle
		startAngle = GetPositiveAngle(startAngle);
		
		// Afterwards startAngle is always 180, whatever the initial yaw.
		baseAngle = 180 - startAngle;
		startAngle += baseAngle;

		// Cameras begin switched off until SetCanON is called.
		SetCamOFF();
	}

    
	
	// Update is called once per frame
	void Update () 
	{

        // Pitch and roll are read back each frame so that only yaw changes.
        float x = transform.eulerAngles.x;
		yAngle = transform.eulerAngles.y;
		float localZ = transform.eulerAngles.z;
		
		if(camInMotion)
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
		transform.eulerAngles = new Vector3(x, yAngle, localZ);
	}

	// Returns amount which is positive -- applies to positive degrees, cannot be negative
	float GetPositiveAngle(float angle) // angle contains valid degree range: 0-359
	{
		float positiveAngle = angle;
		if(angle < 0.0f) // higher cost in using else, because the if is normally false
		{ 
			// Only reached for negative input; for example -30 becomes 390, not 330.
			positiveAngle = 360.0f - angle;
		}
		return positiveAngle;
	}
	
	void OnBulletHit(BulletDamage bullet)
	{
		// A stopped camera ignores hits, so it can only be disabled once.
		if(!camInMotion) return;
		camUniqueID = -1;
        sparks.gameObject.SetActiveRecursively(true);
        audio.Play();
        SetCamOFF();
    }

    /// <summary>
    /// Restores motion and the vision collider and cone turned off by SetCamOFF.
    /// </summary>
    public void SetCanON()
    {
        camInMotion = true;
        camCollider.SetActiveRecursively(true);
		camCone.SetActiveRecursively(true);
	}

    public void SetCamOFF()
    {
        camInMotion = false;
        camCollider.SetActiveRecursively(false);
		camCone.SetActiveRecursively(false);
    }
	
	public void DisplayData()
	{
		Debug.Log("Cam Data: " +gameObject.name + " ID: " + camUniqueID);
	}
}
