using UnityEngine;

public class SphereTrigger : MonoBehaviour 
{
	public AIChaseCar chaseCar;
	
	void Start () 
	{
	}
	
	
	void Update () 
	{
		
	}
	/*
	 * If player car is inside sphere trigger collider , car speed is decreased to simulate car traffic
	 * while player car is in that range .If player car exits the trigger area ,car is back to normal speed.
	 * ***/
	 
	void OnTriggerEnter(Collider colliderObj)
	{
		// Torque is 50 while the player is inside and is set to 500 on exit, overwriting
		// chaseCar's previous value.
		if(colliderObj.tag =="car")
		{
			chaseCar.EngineTorque = 50f;
		}
	}
	
	
	
	void OnTriggerExit(Collider colliderObj)
	{
		if(colliderObj.tag =="car")
		{
			chaseCar.EngineTorque = 500f;
		}
	}
	void OnTriggerStay()
	{
		
	}
}
