using UnityEngine;
using System.Collections;

[RequireComponent (typeof(Seeker))]

public class   AIFollowThug1 : MonoBehaviour {

	public float inputSteer;
	public float inputTorque;
	public Vector3 dir;
	private bool delay;
	public Transform target;
	public Thug_CarControl m_ThugCarSUV;
	protected Seeker seeker;
	protected NavmeshController navmeshController;
	protected Transform tr;
	
	//The point to move to
	protected int pathIndex;
	protected Vector3[] path;
	public bool _isActive;
	private float delayTime = -1;
	
	//The max distance from the AI to a waypoint for it to continue to the next waypoint
	public float repathRate = 0.1F;
	public float pickNextWaypointDistance = 1;
	public float speed = 5;
	public float rotationSpeed = 1.0F;
	
	
	//The time when the last path request was started
	protected float lastPathSearch = -9999;
	
	
	public void Start () {
		
		//Cache the Seeker compoennt. 
		seeker = GetComponent<Seeker> ();
		tr = transform;

		Vector3 Center = rigidbody.centerOfMass;
		Center.y -= 1.5f;
		rigidbody.centerOfMass = Center;
		

		//Find a path to the target.
		if (_isActive) {
			Repath ();
		}
	}
	
	public void ThugOnTriggerEnter()
	{
		_isActive = true;
		//Cache the Seeker compoennt. 
		seeker = GetComponent<Seeker> ();
		tr = transform;
		
		//Find a path to the target.
		Repath ();
	}
	
	public void ThugOnTriggerExit()
	{
		_isActive = false;
		path = null;
		
		Destroy(gameObject);
	}
	
	public void OnPathComplete (Pathfinding.Path p)
		
	{

		StartCoroutine (WaitToRepath ());	//Wait for a while before starting a new path
		
		//Catch path error
		if (p.error) {
			return;
		}
		
		path = p.vectorPath;
		
		//Skip to the first point in the path which is closer to the AI (spider) than our start position is
		
		float bestDist = float.PositiveInfinity;
		int segmentsPastNearest = 0;
		
		for (int j=0;j<path.Length-1;j++) {					
			float dist = Pathfinding.Mathfx.DistancePointSegmentStrict (path[j],path[j+1],tr.position);
			if (dist < bestDist) {
				segmentsPastNearest = 0;
				bestDist = dist;
				pathIndex = j+1;
			} else {
				if (segmentsPastNearest > 6) {
					break;
				}
				segmentsPastNearest++;
			}
		}
	}
	
	//Coroutine for trying to repath 
	public IEnumerator WaitToRepath () {
		
		float timeLeft = repathRate-(Time.time-lastPathSearch);
		
		yield return new WaitForSeconds (timeLeft);
	
		Repath ();
	}
	
	//Stop searching for a path.
	public void Stop () {
		pathIndex = -1;
	}
	
	//Find a path to the target
	public virtual void Repath () {
		
		lastPathSearch = Time.time;
		
		if (seeker == null || target == null) {
			//Cannot search for new path
			StartCoroutine (WaitToRepath());
			return;
		}
		//Find a path to the target.
		//If we were to already be pathfinding somewhere, 
		//then that path request will be canceled, and a new one will be started.
		if (_isActive) {
			seeker.StartPath (transform.position, target.position,OnPathComplete, -1);
		}
	}
	
	public void PathToTarget (Vector3 targetPoint) {
		
		lastPathSearch = Time.time;
		
		if (seeker == null) {
			//Cannot search for new path
			return;
		}
		//Find a path to the target.
		//If we were to already be pathfinding somewhere, 
		//then that path request will be canceled, and a new one will be started.
		if (_isActive) {
			seeker.StartPath (transform.position, targetPoint,OnPathComplete, -1);
		}
	}
	
	public virtual void ReachedEndOfPath () {
	}
	
	/** Update is called once per frame */
	public void Update () {
		if (!_isActive)
						return;
				
		//This is the position we are currently aiming towards
		if (path == null || pathIndex >= path.Length || pathIndex < 0) {
			Debug.Log ("Path null : " + gameObject.name);
			return;
		}
		Vector3 dir = path[pathIndex];
		
		dir.y = tr.position.y;
		
		//Maximum allowed distance is pickNextWaypointDistance
		//While we have waypoints left, and the distance is too small, move to the next one
		while ((dir-tr.position).sqrMagnitude < pickNextWaypointDistance*pickNextWaypointDistance) {
			
			//Make sure we never go past the last waypoint
			pathIndex++;
			
			if (pathIndex >= path.Length) {
				
				if ((dir-tr.position).sqrMagnitude < pickNextWaypointDistance*0.2F*(pickNextWaypointDistance*0.2F)) {
					//We reached the end of the path
					ReachedEndOfPath ();
					
					return;
				} else {
					//Otherwise just but back a bit
					pathIndex--;
					break;
				}						
			}
			dir = path[pathIndex];
			
			dir.y = tr.position.y;
		}
		
		Vector3 localTarget = tr.InverseTransformPoint(new Vector3(dir.x,tr.position.y,dir.z));
		inputSteer = localTarget.x / localTarget.magnitude;
		inputTorque = localTarget.z / localTarget.magnitude;
		m_ThugCarSUV.setSteer (inputSteer);
		m_ThugCarSUV.setMotor (inputTorque);
		// The field dir stores the offset from the car to the current waypoint, which other
		// scripts can read.
		this.dir = dir - tr.position;
		
		
	}

}
