/*
 * Destroys this object when a collider tagged Player enters its trigger.
 */
using UnityEngine;

public class WeaponCollectTrigger : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnTriggerEnter (Collider player) 
	{
        if (player.gameObject.tag == "Player")
		    Destroy(gameObject);
    }
}
