/*
 * Relays a look-ahead trigger volume to an AI car. Anything entering makes the car brake through
 * GetTriggerEnters, except the Terrain tag and the listed roadside props. Any object leaving
 * clears the flag through OnLookAheadTriggerExit.
 */
using UnityEngine;

public class CollideTrigger : MonoBehaviour {
	
	public AI_PlayerScript aiPlayer;
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnTriggerEnter(Collider trigger)
	{
		if(trigger.collider.tag =="Terrain" ||
			 trigger.collider.name =="Street_light_obj3" ||
			 trigger.collider.name =="Poly_bag" ||
			 trigger.collider.name =="Dustbin" ||
			 trigger.collider.name =="sandbag" ||
		trigger.collider.name =="Wooden_blocker_01"||
		trigger.collider.name =="Dustbin_01" ||
		trigger.collider.name =="street_lights_1")
		{
			return;
		}
		
		aiPlayer.GetTriggerEnters(true);
	}
	
	void OnTriggerExit(Collider trigger)
	{
		
		aiPlayer.OnLookAheadTriggerExit();
	}
	
}
