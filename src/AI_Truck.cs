using UnityEngine;

public class AI_Truck : MonoBehaviour 
{
	public int currentWP ;
	Transform[] waypoints ;
	public GameObject m_WaypointToFollow;
	public float speed = 5.0f;
	public float rotationSpeed = 1.0f;
	public int accuracy = 4;
	
	/**
	 * Capture all waypoints attached to a waypoints Gameobject , set a minimum 
	 * acceptable distance between truck and waypoint and then set a direction
	 * path for truck to follow on a specified interval .
	 * ***/
	 
	void Start () 
	{
		// GetComponentsInChildren also returns the parent's own Transform first; the loop shifts
		// every child down one slot to drop it, so the last slot keeps the final child.
		waypoints = GameObject.Find("WaypointTruckNew").GetComponentsInChildren<Transform>() ;
		int z = 0 ;
		foreach(Transform w in waypoints)
		{
			if(z > 0)
			{
				waypoints[z-1] = w;
			}
			z++;
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(waypoints.Length == 0)
		{
			return;
		}
		
		// accuracy is the arrival radius; after the last waypoint the index wraps to 0 so the
		// truck loops the path.
		if(Vector3.Distance(waypoints[currentWP].transform.position, transform.position) < accuracy)
		{
		
			currentWP++;
			
			if(currentWP >= waypoints.Length)
			{
				currentWP = 0;
			}
		}
		
		Vector3 direction = waypoints[currentWP].transform.position - this.transform.position;
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		this.transform.Translate(0f ,0f, Time.deltaTime * speed);
	}
}
