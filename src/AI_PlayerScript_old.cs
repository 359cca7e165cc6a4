/*
 * Moves an object around a loop of waypoints taken from a Loops component, turning toward the
 * current one and moving straight ahead at a fixed speed.
 */
using UnityEngine;

public class AI_PlayerScript_Old : MonoBehaviour {
	
	public int currentWP;	
	
	private Transform[] waypoints;
	public GameObject m_WaypointToFollow;
	
	public float speed = 2;
	public float rotationSpeed = 1.0F;
	public int accuracy = 5;


	void Awake () {
		waypoints = m_WaypointToFollow.GetComponent<Loops> ().m_waypoints;
	}
	
	void Start () {
	}
	
	void Update () {
		
		if (waypoints.Length == 0) {
			return;
		}
		
		// Within accuracy units, the next waypoint becomes the target, and the index wraps from
		// the last back to 0 so the loop repeats.
		if (Vector3.Distance (waypoints[currentWP].transform.position, transform.position) < accuracy) {
			currentWP++;
			if (currentWP >= waypoints.Length) {
				currentWP = 0;
			}
		}

		//Normal Chasing
		Vector3 dir = waypoints[currentWP].transform.position - transform.position;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), rotationSpeed * Time.deltaTime);
			transform.Translate(0, 0, Time.deltaTime * speed);
		
	}
}
