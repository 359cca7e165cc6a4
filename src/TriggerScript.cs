/*
 * Forwards enter, stay and exit trigger events from car-tagged colliders to a TriggerObjects,
 * which passes them on to its current gameplay sequence.
 */
using UnityEngine;

public class TriggerScript : MonoBehaviour 
{
	public TriggerObjects obj;
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "car")
		{
			obj.OnObjectTriggerEnter(other);
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "car")
		{
			obj.OnObjectTriggerStay(other);
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "car")
		{
			obj.OnObjectTriggerExit(other);
		}
	}
}
