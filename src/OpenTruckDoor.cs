using UnityEngine;

public class OpenTruckDoor : MonoBehaviour 
{
	public GameObject m_door;
	bool isEnter ;
	
	
	// Disable gravity on the truck door.
	void Start () 
	{
		m_door.GetComponent<Rigidbody>().useGravity = false;
	}
	
	/*
	 * Open truck door and destroy the hinge joint that holds the door
	 * after a specified time.
	 * */
	
	void OnTriggerEnter(Collider collision)
	{
		// isEnter lets the door open only on the first car entry.
		if(!isEnter)
		{
			if (collision.gameObject.tag =="car")
			{
				m_door.GetComponent<Rigidbody>().useGravity = true;
				m_door.GetComponent<Rigidbody>().isKinematic = false;
				isEnter = true;
				// Three seconds after opening, the joint and rigidbody are removed from the door.
				Destroy(m_door.GetComponent<HingeJoint>(), 3.0f);
				Destroy(m_door.GetComponent<Rigidbody>(), 3.0f);
			}
		}
	}
}
