using UnityEngine;

public class StreetLight : MonoBehaviour 
{
	public Transform streetLight;
	Vector3 pos;
	
	void Start ()
	{
	}

	// Instantiate street lights which are break-able by player car. After a collison is triggered between 
	// these gameobjects an effect is enabled making it appear as if light exploded.
	
	void OnTriggerEnter(Collider a_colllider)
	{
		// Any collider entering replaces this light with the breakable prefab at the same pose,
		// then removes this one.
		GameObject sLight =(GameObject) Instantiate(streetLight.gameObject, this.transform.position, this.transform.rotation);
		// A single solver iteration keeps the spawned rigidbody cheap to simulate.
		if(sLight.rigidbody!=null)
		    sLight.rigidbody.solverIterationCount = 1;
		Destroy(this.gameObject);
	}
}
