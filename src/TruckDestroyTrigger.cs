/*
 * Destroys the parent object once an object tagged car leaves this trigger.
 */
using UnityEngine;

public class TruckDestroyTrigger : MonoBehaviour {

	
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "car")
		{
			Destroy (this.gameObject.transform.parent.gameObject);
		}
	}
}
