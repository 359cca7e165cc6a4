/*
 * Sets the falling cylinders' active flag when a car-tagged collider enters; nothing here clears
 * it.
 */
using UnityEngine;

public class TriggerActiveForFallingCylinders : MonoBehaviour 
{
	public fallingCylinders fallCylinders;
	bool onTrigger;
	float delaytime;
	
	

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag =="car")
		{
			
			fallCylinders.active = true;
			
		}
	}
}
