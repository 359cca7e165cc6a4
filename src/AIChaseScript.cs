using UnityEngine;
using System.Collections;
using Pathfinding.RVO;

[RequireComponent (typeof(Seeker))]

public class AIChaseScript : MonoBehaviour {
	
	public float inputSteer;
	public float inputTorque;
	public Transform target;
	protected Seeker seeker;
	public CarControl car;
	protected Transform tr;

	//The point to move to
	protected int pathIndex;
	protected Vector3[] path;
	
	//The max distance from the AI to a waypoint for it to continue to the next waypoint
	public float repathRate = 0.1F;
	public float pickNextWaypointDistance = 1;
	public float speed = 5;
	public float rotationSpeed = 1.0F;


	//The time when the last path request was started
	protected float lastPathSearch = -9999;

	public bool _isActive = true;


	public void Start () {

		//Cache the Seeker compoennt. 
		seeker = GetComponent<Seeker> ();
		tr = transform;
		
		// Lowering the centre of mass by 1.5 units makes the rigidbody harder to roll over when it
		// turns.
		Vector3 Center = rigidbody.centerOfMass;
		Center.y -= 1.5f;
		rigidbody.centerOfMass = Center;

		if (_isActive) {
		Repath ();
		}
	}
	
	public void ThugOnTriggerEnter()
	{	
	}

	/// <summary>
	/// Leaving the trigger clears the path and destroys the car, so FixedUpdate stops steering it
	/// first.
	/// </summary>
	public void ThugOnTriggerExit()
	{
		_isActive = false;
		path = null;
		
		Destroy(gameObject);
	}

	public void OnPathComplete (Pathfinding.Path p)

	{
		// The next repath is scheduled before the error check, so a failed search still leads to
		// another try.
		StartCoroutine (WaitToRepath ());	//Wait for a while before starting a new path

		//Catch path error
		if (p.error) {
			return;
		}
		
		path = p.vectorPath;
				
		//Skip to the first point in the path which is closer to the AI (spider) than our start position is

		float bestDist = float.PositiveInfinity;
		int segmentsPastNearest = 0;

		// This finds the segment nearest the car and aims at its far end, so the car does not turn
		// back to the first waypoint. The search stops after 8 segments in a row that come no nearer.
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
		
		// The wait is measured from the last search. For example, with repathRate 0.1 and a search
		// 0.03 s ago, it waits 0.07 s. If the search is older than repathRate, the value is
		// negative and the wait ends at once.
		float timeLeft = repathRate-(Time.time-lastPathSearch);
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
		
		// With no seeker or target, the method keeps retrying through the coroutine instead of
		// giving up.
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
			seeker.StartPath (transform.position, targetPoint, OnPathComplete);
		}
	}
	
	public virtual void ReachedEndOfPath () {
		

		Stop ();

	}
	
	public void FixedUpdate () {
		// An inactive car gets no new steer or motor input, so the car keeps its last input.
		if(!_isActive)
		{
			return;
		}

		//This is the position we are currently aiming towards
		if (path == null || pathIndex >= path.Length || pathIndex < 0) {
			Debug.Log ("Path null : " + gameObject.name);
			return;
		}
		
		Vector3 dir = path[pathIndex];

		dir.y = tr.position.y;
		
		//Maximum allowed distance is pickNextWaypointDistance
		//While we have craeter waypoints left, and the distance is too small, move to the next one
		while ((dir-tr.position).sqrMagnitude < pickNextWaypointDistance*pickNextWaypointDistance) {
			
			//Make sure we never go past the last waypoint
			pathIndex++;
			
			if (pathIndex >= path.Length) {
				
				// At the last waypoint the car counts as arrived only within a fifth of
				// pickNextWaypointDistance. For example, with a distance of 1 it must be closer
				// than 0.2 units. Otherwise the index steps back so it keeps aiming at the final
				// point.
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
		// The local target is divided by its length, so steer and motor are the sideways and
		// forward parts of a unit direction, each in -1..1. A target behind the car gives negative
		// motor, so it reverses. A target at the car's own position gives a zero length and a NaN
		// result.
		inputSteer = localTarget.x / localTarget.magnitude;
		inputTorque = localTarget.z / localTarget.magnitude;
		car.steerInput = inputSteer;
		car.motorInput = inputTorque;
		
	}
}
