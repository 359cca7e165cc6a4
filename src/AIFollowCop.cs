/*
 * Steers a car along pathfinding paths toward one of five targets taken from the player. Awake
 * collects the player and its targets. Start randomly picks normal or aggressive chasing, applies
 * a one-off brake or steering limit, and requests a first path. OnPathComplete stores each path,
 * chooses the starting waypoint and schedules WaitToRepath, which calls Repath again, so searches
 * keep cycling. Update advances pathIndex along the stored path and feeds steer and motor values
 * to Cop_CarControl, but only while _isActive and _isGrounded are set and _isCollided is not.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;

[RequireComponent(typeof(Seeker))]
public class AIFollowCop : MonoBehaviour  {

//Enemy Traffic System
    public Transform[] target;
//End Enemy Traffic System		

        public Cop_CarControl m_carControl;
		public	Vector3 m_tempforwardDir;
		public float m_relativeDistance;
		public int currentTargetIndex;
		private bool m_chasingMode;
		private bool m_aggresiveMode;
		private bool m_aggresiveBangMode;
		private float m_anglePlayerWaypoint;
		public	Vector3 m_anglecrossPlayerWaypoint;
		public	float m_angledotPlayerWaypoint;
		private float m_DistancetoCurrentWaypoint;
		public float inputSteer;
    	public float inputTorque;
	
		public Vector3 tempWaypoint;
	
	public Vector3 dir;
	public Quaternion dirNew;
	public Vector3 currentWaypoint;
	private bool delay;
	public float oldSpeed;
	public float newSpeed;
	
	protected Seeker seeker;
	protected NavmeshController navmeshController;
	protected Transform tr;
	
	protected int pathIndex;
	protected Vector3[] path;
	
	public bool _isActive;
	public bool _isGrounded;
	public bool _isCollided;
	
	private int firstindexfromstart;
	private int secondindexfromstart;
	
	public float tempAnglefirst;
	public float tempAngleSecond;
	
	public Vector3 nextPoint;
	
	public AudioSource CopAudio;
	private bool isPlaying;
	
	private Transform player;
	private float m_carSpeed;
	
	private float delayTime = -1f;
	
	public float repathRate = 0.1f; 
	public float pickNextWaypointDistance = 1f;	
    public float speed = 5;
	
	public float rotationSpeed = 3f;
	
	
	protected float lastPathSearch = -9999;	
    //End Following required variables
    
	
	//Run on Initialization
	public void Awake () {
		player = ((GameLevel)GameManager.levelManager).playerRef.transform;
    	// The player's Speedfx must expose at least five targets, and target must hold at least
    	// five slots. Indices 1 and 2 serve normal chasing and 3 and 4 serve aggressive chasing.
    	for(int i =0;i<5;i++)
		{
			target[i] = player.GetComponent<Speedfx>().m_target[i].transform;
		}
        m_carSpeed = player.GetComponent<Speedfx>().carSpeed;

	
	}

	//Perform run initialization
	public void Start () {		
		currentTargetIndex = 0;
		seeker = GetComponent<Seeker>();	

		tr = transform;

		rigidbody.centerOfMass -= new Vector3(0, 1.5f, 0);
		
		// Random.Range with integers excludes its upper bound, so this yields 0 or 1 and picks
		// exactly one mode. Likewise, the ranges below give target 1 or 2, or target 3 or 4.
		int rndChoice = Random.Range(0, 2);
		if(rndChoice == 0)
		{
			m_chasingMode = true;
		}
		if(rndChoice == 1)
		{
			m_aggresiveMode = true;
		}
		
		if(m_chasingMode)
		{
			int rndChaseState = Random.Range(1, 3);
			
			if(rndChaseState == 1)
			{
				currentTargetIndex = rndChaseState;
			}
			
			if(rndChaseState == 2)
			{
				currentTargetIndex = rndChaseState;
			}
			
			NormalChasing();
		}		
		
		
		if(m_aggresiveMode)
		{
			int rndChaseState = Random.Range(3, 5);
			
			if(rndChaseState == 3)
			{
				currentTargetIndex = rndChaseState;
			}
			
			if(rndChaseState == 4)
			{
				currentTargetIndex = rndChaseState;
			}
			
			AggressiveChasing();
		}

        if(_isActive && _isGrounded)
		{
			Repath(); 
		}
        
        
        
	}
	
	/// <summary>
	/// The next repath wait is started before the error check, so a failed search still schedules
	/// another attempt. On success pathIndex is set to the end point of the segment nearest the
	/// car, so following starts ahead of the car rather than at path[0].
	/// </summary>
	public void OnPathComplete (Path p) {
		StartCoroutine(WaitToRepath());
		
		if (p.error) {
			return;
		}
	
		path = p.vectorPath;

		//Initialize values
		float minDist = float.PositiveInfinity;
		int minHalfIndex = 0;

        //Loop through all points in path
        for (int i=0;i<path.Length-1;i++) {

            //Find closest point to seeker on line
            float dist = Mathfx.DistancePointSegmentStrict (path[i], path[i+1], tr.position);
            if (dist < minDist) {
                minHalfIndex = 0;
                minDist = dist;
                pathIndex = i+1;
            } else if (minHalfIndex > 6) {
                break;
            }
        }
		
		
		
	}
	
	//Delay repathing
	public IEnumerator WaitToRepath () {
		
		// Waits only for what remains of repathRate since the last search. For example, with
		// repathRate 0.1 and a search 0.04 s ago, it waits 0.06 s.
		float timeLeft = repathRate - (Time.time-lastPathSearch);
		yield return new WaitForSeconds (timeLeft);
		
		Repath();
	}

	public void Stop () {
	    // A negative index makes Update stop steering until the next completed path resets
	    // pathIndex.
	    pathIndex = -1;
	}
	
	public virtual void Repath () { 
		
		lastPathSearch = Time.time;
			
			// Only the first three targets are checked here. A missing one retries after the
			// repath delay instead of searching.
			if (seeker == null || target[0] == null || target[1] == null || target[2] == null) {
				
			StartCoroutine (WaitToRepath ());
			return;			
			}
			
			if(_isActive && _isGrounded && !_isCollided)
			{
				//					Start a new path to ourselves.					
				seeker.StartPath (transform.position, target[currentTargetIndex].position, OnPathComplete);				
			}
			
		}
		
		
	/// <summary>
	/// Works like Repath but toward any point, and it does not retry when the seeker is missing.
	/// </summary>
	public void PathToTarget(Vector3 targetPoint)
	{
		lastPathSearch = Time.time;
		
		if (seeker == null) {
			
			return;			
		}

		if(_isActive && _isGrounded && !_isCollided)
		{	
			//					Start a new path to ourselves.					
			seeker.StartPath (transform.position, targetPoint, OnPathComplete);				
		}
	}

	//Triggered when reaches end of path
	public virtual void ReachedEndOfPath () {
	}
	
	
	
	//Run every frame
	public void Update () {
		// isPlaying latches, so CopAudio is started only once, on the first active frame.
		if(_isActive && !isPlaying)
		{
			CopAudio.Play();		
			isPlaying = true;
		}

		// An inactive, airborne or collided cop does not steer or turn.
		if(!_isActive || !_isGrounded || _isCollided)
		{			return;
		}

		
		if(_isActive && _isGrounded && !_isCollided)
		{
			// Repath also runs every frame while the car can drive, alongside the timed retries,
			// and each call resets lastPathSearch.
			Repath(); 			
		}
		
		if (path == null) {
			return;
		}
		
		if (pathIndex >= path.Length || pathIndex < 0) {
			return;
		}
		
		
		
		currentWaypoint = path[pathIndex];
		currentWaypoint.y = tr.position.y;

		//Check if we are close enough to the next waypoint
		//If we are, proceed to follow next waypoint
		while ((currentWaypoint - tr.position).sqrMagnitude < pickNextWaypointDistance*pickNextWaypointDistance) {
			pathIndex++;
			if (pathIndex >= path.Length) {
				if ((currentWaypoint - tr.position).sqrMagnitude < (pickNextWaypointDistance*0.2*(pickNextWaypointDistance*0.2))) {
					ReachedEndOfPath ();
					return;
				} else {
					pathIndex--;
					break;
				}
			}
			currentWaypoint = path[pathIndex];
			currentWaypoint.y = tr.position.y;
		}		

		
		
		if(path.Length>2)
		{
			tempAngleSecond = AngleCalculate(currentWaypoint , path[2] , transform.forward );
		}
		else
		{
			tempAnglefirst = AngleCalculate(transform.position , currentWaypoint , transform.forward );
		}

		m_DistancetoCurrentWaypoint = RelativeDistance(transform.position,currentWaypoint);

			Vector3 localTarget = tr.InverseTransformPoint(new Vector3(currentWaypoint.x,tr.position.y ,currentWaypoint.z));
	        // Steer and motor are the local x and z of the unit direction to the waypoint. A
	        // target at local (3, 0, 4) gives steer 0.6 and torque 0.8, and a target behind the
	        // car gives negative torque.
	        inputSteer = localTarget.x / localTarget.magnitude;
	        inputTorque = localTarget.z / localTarget.magnitude;		
			m_carControl.setSteer(inputSteer);
			m_carControl.setMotor(inputTorque);
			
        dir = (currentWaypoint - tr.position);
        // The transform is also turned toward the waypoint directly, then pitch and roll are
        // zeroed so only yaw changes.
        tr.rotation = Quaternion.Slerp (tr.rotation, Quaternion.LookRotation(dir), rotationSpeed * Time.deltaTime);
        tr.eulerAngles = new Vector3(0,tr.eulerAngles.y,0);        
        
		dirNew = Quaternion.LookRotation(dir); 

		// Near a waypoint the steering limit drops to 2 and the turn rate to 0.2, and these values
		// stay in effect on later frames.
		if(m_DistancetoCurrentWaypoint < 20)
		{
			m_carControl.steerMax =2;
			rotationSpeed = 0.2f;
		}
	
	} //end of update
	
	
    
	/// <summary>
	/// Also stores the result in m_relativeDistance, so each call overwrites the value left by the
	/// previous one.
	/// </summary>
	private float RelativeDistance( Vector3 fromPosition, Vector3 toPosition) 
	{  	      
		m_relativeDistance = Vector3.Distance( fromPosition , toPosition );
	  	return m_relativeDistance;
	}
	
	
	/// <summary>
	/// Runs once from Start for target 3 or 4. Within 30 units it brakes at 0.6, beyond 30 it sets
	/// steerMax to 45, and at exactly 30 it does neither.
	/// </summary>
	void AggressiveChasing()
	{
		float tempSpeed = m_carControl.m_Speed;
		float relativeDistanceP2C = RelativeDistance(transform.position ,target[currentTargetIndex].position);
		
		
			if(currentTargetIndex == 3|| currentTargetIndex == 4)
			{
				
				if(relativeDistanceP2C < 30)
				{
					m_carControl.SetBrake(0.6f);
				    
			    }
			}  
			if(currentTargetIndex == 3|| currentTargetIndex == 4)
			{
				
				if(relativeDistanceP2C > 30)
				{ 
				    m_carControl.steerMax =45;			    
			    }
			} 
	}
	
	/// <summary>
	/// Same scheme for target 1 or 2, with a 0.3 brake within 30 units and a steerMax of 10 beyond.
	/// </summary>
	void NormalChasing()
	{
		float tempSpeed = m_carControl.m_Speed;
		float relativeDistanceP2C = RelativeDistance(transform.position ,target[currentTargetIndex].position);
		
			if(currentTargetIndex == 1 || currentTargetIndex == 2)
			{
				
				if(relativeDistanceP2C < 30)
				{
					m_carControl.SetBrake(0.3f);				
				}
			}	
			if(currentTargetIndex == 1 || currentTargetIndex == 2)
			{
				if(relativeDistanceP2C > 30)
				{	
				    m_carControl.steerMax =10;			    
			    }
			}
	}
	
	void Dodging()
	{
		float tempAngle = AngleCalculate(transform.position ,target[0].position, transform.forward);
	
	}

	private float ContAngle(Vector3 fwd , Vector3 targetDir , Vector3 upDir)
	{
		float tempFloat;
		float tempAngle;
		
		tempAngle = Vector3.Angle(fwd , targetDir);
		tempFloat = AngleCalculate(fwd , targetDir ,upDir);
		if(tempFloat == -1)
		{
			tempAngle = 360-tempAngle;
		}

	return tempAngle;
}

	
		

	/// <summary>
	/// Returns the vertical part of the cross product of the direction and forwardVec, whose sign
	/// gives the side. For example, a destination one unit to the right with forward (0,0,1) gives
	/// -1. The unsigned angle is only kept in m_anglePlayerWaypoint.
	/// </summary>
	private float AngleCalculate(Vector3 source , Vector3 destination , Vector3 forwardVec)
	{

		Vector3 direc = destination - source;
		Vector3 dirForward = forwardVec;
		

		m_anglePlayerWaypoint = Vector3.Angle(direc, dirForward);
		
		m_anglecrossPlayerWaypoint =  Vector3.Cross(direc, dirForward);
		
		m_angledotPlayerWaypoint = Vector3.Dot(m_anglecrossPlayerWaypoint , Vector3.up);

		return m_angledotPlayerWaypoint;	
		
	}

  
}
