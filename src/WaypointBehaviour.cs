/*
 * Hides a waypoint marker at startup, also removing its collider and renderer when a collider is
 * present.
 */
using UnityEngine;

public class WaypointBehaviour : MonoBehaviour 
{

	// Use this for initialization
	void Awake () 
	{
		renderer.enabled = false;
		if(gameObject.collider != null)
		{
			Destroy (gameObject.collider);
			Destroy (gameObject.renderer);
		}
	}
	

}
