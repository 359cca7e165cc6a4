/*
 * Tells the linked truck when a car-tagged object enters, then destroys itself once that object
 * leaves.
 */
using UnityEngine;

public class TruckTrigger : MonoBehaviour {

	public QTETruck truck;
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "car")
		{
			truck.OnTruckTrigger(true);
		}
	}
	
	void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.tag == "car")
		{
			Destroy(this.gameObject);
		}
	}
}
