/*
 * Spawns one unrotated copy of the carParticle prefab at every contact point of each new
 * collision.
 */
using UnityEngine;

public class CarSpark : MonoBehaviour {
	public GameObject carParticle;
	void OnCollisionEnter(Collision collision) 
	{
		Debug.Log("Collision");
		foreach (ContactPoint contact in collision.contacts) 
		{
			Debug.Log("Going inside collision");
			Instantiate(carParticle, contact.point, Quaternion.identity);
		}
	}	
}
