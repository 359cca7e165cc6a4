using UnityEngine;

public class ApplyDamageWithCylinders : MonoBehaviour 
{
	public GUIDamageLevel4 guiDamage;
	
		
	//Set the player car's damage value to zero while it touches this object
	void OnCollisionStay(Collision collision)
	{
		
		// Runs every physics step of contact, so damage stays zero until the car separates.
		if (collision.gameObject.tag =="car")
		{
			guiDamage.DamageValue = 0;
		}
	}
}
