/*
 * Spotlight trigger: when a Player-tagged object enters, it sends RaiseAlarm with the light's
 * position through Messenger, stops SystemObject's camera sweep and points spotLight's
 * SmoothLookAt target at the player.
 */
using UnityEngine;

public class SpotLightcolliderScript : MonoBehaviour 
{
	public CCTVcamScript SystemObject;
	public SmoothLookAt spotLight;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
   
            // This goes through Messenger listeners rather than SendMessage to AlarmSystem
            // objects.
            Messenger<Vector3>.Invoke("RaiseAlarm", gameObject.transform.position);
            
            if (SystemObject != null)
            {
    			SystemObject.camInMotion = false;
            }
			
			if(spotLight != null)
			{
				spotLight.target = other.gameObject.transform;
			}
        }
    }
}
