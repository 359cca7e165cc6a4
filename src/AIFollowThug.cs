using UnityEngine;
using System.Collections;

[RequireComponent (typeof(Seeker))]

public class AIFollowThug : MonoBehaviour {
	public Transform[] target;
	public Thug_CarControl m_carControl;
	public Vector3 m_tempforwardDir;
	public float m_relativeDistance;
	public int currentTargetIndex;
	private bool m_chasingMode;
	private bool m_aggresiveMode;
	private bool m_aggresiveBangMode;
	private float m_anglePlayerWaypoint;
	public Vector3 m_anglecrossPlayerWaypoint;
	public float m_angledotPlayerWaypoint;
	private float m_DistancetoCurrentWaypoint;
	public float inputSteer;
	public float inputTorque;
	public Vector3 dir;
	private bool delay;
	public Thug_CarControl m_ThugCarSUV;
	public float oldSpeed;
	public float newSpeed;
	protected Seeker seeker;
	protected NavmeshController navmeshController;
	protected Transform tr;
	
	//The point to move to
	protected int pathIndex;
	protected Vector3[] path;
	public bool _isActive;
	public bool _isGrounded;
	public bool _isCollided;
	private int firstindexfromstart;
	private int secondindexfromstart;

	public float tempAnglefirst;
	public float tempAngleSecond;

	private float delayTime = -1;
	
	//The max distance from the AI to a waypoint for it to continue to the next waypoint
	public float repathRate = 0.1F;
	public float pickNextWaypointDistance = 1;
	public float speed = 5;
	public float rotationSpeed = 3.0F;
	public Vector3 nextPoint;


	//The time when the last path request was started
	protected float lastPathSearch = -9999;
	
	
	public void Start () {
		currentTargetIndex = 0;

		//Cache the Seeker compoennt. 
		seeker = GetComponent<Seeker> ();
		tr = transform;
		
		Vector3 Center = rigidbody.centerOfMass;
		Center.y -= 1.5f;
		rigidbody.centerOfMass = Center;
				
		// Each car picks one mode at random: chasing aims at target 1 or 2, and aggressive aims at
		// target 3 or 4. The target array therefore needs at least 5 entries.
		int rand = Random.Range (0, 2);
		if (rand == 0) {
			m_chasingMode = true; 
		} 
		if (rand == 1) {
			m_aggresiveMode = true;	  
		} 

		if (m_chasingMode) {
			int chaserand = Random.Range (1, 3);
			if (chaserand == 1) {
				currentTargetIndex = chaserand;
			}
			if (chaserand == 2) {
				currentTargetIndex = chaserand;
			}
		}

		if (m_aggresiveMode) {
			   int aggresrand = Random.Range (3, 5);
				if (aggresrand == 3) {
					currentTargetIndex = aggresrand;
				}
				if (aggresrand == 4) {
					currentTargetIndex = aggresrand;
				}
		}
		//Find a path to the target.
		if (_isActive &&  _isGrounded && !_isCollided) {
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
		
		// Only targets 0 to 2 are checked for null, yet the chosen index can be 3 or 4.
		if (seeker == null || target[0] == null || target[1] == null || target[2] == null) {
			//Cannot search for new path
			StartCoroutine (WaitToRepath());
			return;
		}
		//Find a path to the target.
		//If we were to already be pathfinding somewhere, 
		//then that path request will be canceled, and a new one will be started.
		if (_isActive &&  _isGrounded && !_isCollided) {
			seeker.StartPath (transform.position, target[currentTargetIndex].position,OnPathComplete,-1);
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
		
		
		
		if (_isActive &&  _isGrounded && !_isCollided) {
			seeker.StartPath (transform.position, targetPoint,OnPathComplete,-1);
		}
	}
	
	public virtual void ReachedEndOfPath () {

	}
	

	/** Update is called once per frame */
	public void Update () {
		// An inactive, airborne or collided car gets no new steer or motor input.
		if (!_isActive || !_isGrounded || _isCollided) {
			return;
		}
		// Repath is requested every frame while the car is active, grounded and not collided, on
		// top of the coroutine retry.
		if (_isActive && _isGrounded && !_isCollided) {
			Repath ();
		}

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
	
		Vector3 toWaypoint = dir - transform.position;
		
		
		// The turn to the current waypoint, in degrees.
		tempAnglefirst = Vector3.Angle (toWaypoint, transform.forward);

		// The turn from the current waypoint to the next one, in degrees; it keeps its old value
		// at the last waypoint.
		if (pathIndex + 1 < path.Length) {
			Vector3 dirSecond = path[pathIndex + 1] - dir;
			 tempAngleSecond = Vector3.Angle (dirSecond, transform.forward);
		}



		
		if (m_chasingMode) {
			NormalChasing ();
		} 
		if (m_aggresiveMode) {
			AggressiveChasing ();
		}

		m_DistancetoCurrentWaypoint = RelativeDistance (transform.position, dir);

		Vector3 localTarget = tr.InverseTransformPoint(new Vector3(dir.x,tr.position.y,dir.z));
		inputSteer = localTarget.x / localTarget.magnitude;
		inputTorque = localTarget.z / localTarget.magnitude;
		m_ThugCarSUV.setSteer (inputSteer);
		m_ThugCarSUV.setMotor (inputTorque);

			// The brake is released only when one of the turn values is small and the waypoint is
			// over 20 units away. Otherwise a car faster than 3 brakes at 0.5, which overrides the
			// mode brakes set above.
			if ((tempAnglefirst > -25 && tempAnglefirst < 25) || (tempAngleSecond > -25 && tempAngleSecond < 25)) {
				if (m_DistancetoCurrentWaypoint > 20) {
					m_ThugCarSUV.SetBrake (0);
					return;
				}
			}
			if (m_ThugCarSUV.GetSpeed () > 3) {
				m_ThugCarSUV.SetBrake (0.5f);
			}
	}
	private float RelativeDistance (Vector3 fromPosition, Vector3 toPosition){
		m_relativeDistance = Vector3.Distance (fromPosition, toPosition);
		return m_relativeDistance;
	}
	
	private void AggressiveChasing () {
		float tempSpeed = m_carControl.m_Speed;
		float distanceF = RelativeDistance(transform.position, target [currentTargetIndex].position);	
		// Within 20 units of its target the car brakes lightly when faster than 3. At exactly 20
		// the brake is left as it was.
		if (currentTargetIndex == 3 || currentTargetIndex == 4) {	
			if(distanceF < 20) {
				if (m_ThugCarSUV.GetSpeed () > 3) {
					m_ThugCarSUV.SetBrake (0.3f);
				}
			} else if (distanceF > 20){
						m_ThugCarSUV.SetBrake (0);
			}
		}
	}
	
	private void NormalChasing () {
		float tempSpeed = m_carControl.m_Speed;
		float distanceF = RelativeDistance(transform.position, target [currentTargetIndex].position);
		
		if (currentTargetIndex == 1 || currentTargetIndex == 2) {	
			if(distanceF < 20) {
				if (m_ThugCarSUV.GetSpeed () > 3) {
					m_ThugCarSUV.SetBrake (0.3f);
				}
			} else if (distanceF > 20){
				m_ThugCarSUV.SetBrake (0);
			}
		}
	}

	private void Dodging () {

		float tempAnglefirst = AngleCalculate (transform.position, target [0].position, transform.forward);
		
	}
	
	private float ContAngle (Vector3 fwd, Vector3 targetDir, Vector3 upDir) {
		float angle = Vector3.Angle (fwd, targetDir); 
		
		// This compares with -1 exactly, so in practice it almost always returns the unsigned
		// angle.
		if (AngleCalculate (fwd, targetDir, upDir) == -1) {
			return 360f-angle;
		} else {
			return angle;
		} 
	}
	
	private float AngleCalculate (Vector3 source, Vector3 destination, Vector3 forwardVec) {
		Vector3 relativeDirection = destination - source;
		Vector3 currentDirection = forwardVec;  
		
		m_anglePlayerWaypoint = Vector3.Angle (relativeDirection, currentDirection); // PlayerDirection vs WaypointDirection : return angle
		m_anglecrossPlayerWaypoint = Vector3.Cross (relativeDirection, currentDirection); // PlayerDirection vs WaypointDirection : return Vector3
		m_angledotPlayerWaypoint = Vector3.Dot (m_anglecrossPlayerWaypoint, Vector3.up);	// m_anglecrossPlayerWaypoint (left or right)
		return m_angledotPlayerWaypoint;
	}

}
