using UnityEngine;
using System.Collections;

[RequireComponent (typeof(Seeker))]

public class AIFollowTarget : MonoBehaviour {
	
	public Transform target;
	protected Seeker seeker;
	public Collider controller;
	protected Transform tr;

	//The point to move to
	protected int pathIndex;
	protected Vector3[] path;
	public bool _isActive = false;
	
	//The max distance from the AI to a waypoint for it to continue to the next waypoint
	public float repathRate = 0.1F;
	public float pickNextWaypointDistance = 1;
	public float speed = 20;
	public float tempspeed = 5;
	public float rotationSpeed = 1.0F;

	//The time when the last path request was started
	protected float lastPathSearch = -9999;	
	
	public void Start () {
		
		//Cache the Seeker compoennt. 
		seeker = GetComponent<Seeker> ();
		tr = transform;
		
		//Find a path to the target.
		Repath ();
		
	}
	
	/// <summary>
	/// Entering the trigger activates the follower and caches the seeker again before repathing, so
	/// it works even if Start has not run yet.
	/// </summary>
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
		// Repath still runs after deactivation, but StartPath is skipped, so no new path is
		// started.
		_isActive = false;
		Repath ();
		
	}
	
	public void OnPathComplete (Pathfinding.Path p)

	{
		Debug.Log ("Path Complete");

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

	/** Coroutine for trying to repath */
	public IEnumerator WaitToRepath () {
		
		float timeLeft = repathRate-(Time.time-lastPathSearch);
		Debug.Log ("Wait to Repath : "+ timeLeft);
		yield return new WaitForSeconds (timeLeft);
		Repath ();
	}
	
	/** Stop searching for a path. */
	public void Stop () {
		pathIndex = -1;
	}
	
	/** Find a path to the target */
	public virtual void Repath () {
		
		lastPathSearch = Time.time;
		Debug.Log ("Calling Repath");
		
		if (seeker == null || target == null) {
			//Cannot search for new path
			StartCoroutine (WaitToRepath());
			return;
		}
		//Find a path to the target.
		//If we were to already be pathfinding somewhere, 
		//then that path request will be canceled, and a new one will be started.
		if (_isActive) {
			seeker.StartPath (transform.position, target.position, OnPathComplete);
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
			Debug.Log("_isActive: "+_isActive);
			seeker.StartPath (transform.position, targetPoint, OnPathComplete);
		} else {
			Debug.Log("_isActive: "+_isActive);
		}
	}
	
	public virtual void ReachedEndOfPath () {
	

	}
	
	/** Update is called once per frame */
	public void Update () {

		// This runs every frame, even when inactive, as long as a path is held.
		if (path == null || pathIndex >= path.Length || pathIndex < 0) {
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
		
		Vector3 toWaypoint = dir - tr.position;
		// The car turns toward the waypoint step by step, and pitch and roll are then cleared so
		// it stays upright.
		tr.rotation = Quaternion.Slerp(tr.rotation, Quaternion.LookRotation (toWaypoint),rotationSpeed * Time.deltaTime);

		tr.eulerAngles = new Vector3(0,tr.eulerAngles.y,0);
		// Any yaw over 90 degrees, with the range 0..360, selects the low speed of 5.
		if (tr.eulerAngles.y > 90)
		{
			speed = 5.0f;
		}
		else
		{
			speed = 20f;
		}
		Vector3 velocity = transform.forward;
		
		velocity *= speed;
		// Speed is scaled by how far the waypoint lies ahead, and nothing is moving backward. The
		// result is not applied to any body.
		velocity *= Mathf.Clamp01 (Vector3.Dot (toWaypoint,tr.forward));
		
	}
}
