/*
 * Drives an AI car around a looping list of waypoints taken from the CarManager object's Loops
 * component. A look-ahead trigger sets m_CollisionAhead through GetTriggerEnters and clears it
 * through OnLookAheadTriggerExit, while this body's own collision callbacks set m_Collided. Each
 * frame UpdateSpeed turns these flags into currentSpeed, then Update steers toward the current
 * waypoint and moves forward.
 */
using UnityEngine;

public class AI_PlayerScript : MonoBehaviour 
{
	public float speed = 5.0f;
	public float reactionTime = 1.0f;
	public float startAgainDelay = 4.0f;
	public float rotationSpeed = 2.0f;	
	public int accuracy = 8;
	public int currentWP = 0;
	public bool m_CollisionAhead = false;
	public bool m_Collided = false;
	private Transform[] waypoints;
	private float currentSpeed = 0.0f;
	private float stopTime = 0.0f;
	private float startTime = 0.0f;
	private float startDelayTimer = 0.0f;
	
	private CarManager m_CarManager;
	public float curVelocity;
	public Vector3 rotation;
	
	void Awake()
	{
		// Needs a scene object named exactly CarManager; Awake runs before Start, so waypoints is
		// filled before the first Update.
		m_CarManager = GameObject.Find("CarManager").GetComponent<CarManager>();
		waypoints = m_CarManager.m_currentWaypoint.GetComponent<Loops>().m_waypoints;
	}	
	
	void Start()
	{
		currentSpeed = speed;
		rigidbody.maxAngularVelocity = 10f;
		rigidbody.useConeFriction = false;
	}
	
	void OnDrawGizmos()
	{ 		
		
	}
	
	void Update()
	{
		if(waypoints.Length ==0)
		{
			return;
		}
		
		UpdateSpeed();
 		// Within accuracy units of the target, switch to the next waypoint, wrapping to 0 after
 		// the last so the route loops.
 		if(Vector3.Distance(waypoints[currentWP].transform.position, transform.position) < accuracy){	
			currentWP ++;
			if(currentWP >= waypoints.Length){
					currentWP = 0;
			}
		}
		// Tests the configured speed, not currentSpeed, so a stopped car keeps turning toward the
		// waypoint while moving zero distance.
		if(speed>0)
		{
			Vector3 lookDir = waypoints[currentWP].transform.position - transform.position;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lookDir), rotationSpeed * Time.deltaTime);
			rotation =  transform.rotation.eulerAngles; 
			transform.Translate(0,0 , Time.deltaTime * currentSpeed);
			
			curVelocity = rigidbody.velocity.magnitude;
		}
	}
		
	void UpdateSpeed()
	{
		if(m_Collided)
		{
			currentSpeed = 0f;
			startTime = 0.0f;
			startDelayTimer = 0.0f;
			return;
		}
		
		if(m_CollisionAhead && currentSpeed > 0)
		{
			stopTime += Time.deltaTime;
			// Ramps down from full speed, not from the current value: with speed 5 and
			// reactionTime 1, 0.5 s after the trigger gives 2.5, and 0 at 1 s.
			currentSpeed = Mathf.Lerp(speed, 0, stopTime/reactionTime);
		} 
		if(!m_CollisionAhead && currentSpeed < speed)
		{
			startDelayTimer+=Time.deltaTime;
			// Waits startAgainDelay seconds after the path clears, then ramps from 0 back to speed
			// over reactionTime.
			if(startDelayTimer>startAgainDelay){
				startTime += Time.deltaTime;
				currentSpeed = Mathf.Lerp(0, speed, startTime/reactionTime);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.collider.tag=="Terrain" ||
			collision.collider.name =="Street_light_obj3"||
			collision.collider.name =="Poly_bag"||
			collision.collider.name =="Dustbin"||
			collision.collider.name =="sandbag"||
		collision.collider.name =="Wooden_blocker_01" ||
		collision.collider.name =="Dustbin_01" ||
		collision.collider.name =="street_lights_1" )
		{
			m_Collided = false;
			return;
		} 
		
		m_Collided = true;
	}
		
		/// <summary>
		/// Either later callback clears the flag, so m_Collided stays true only until the next Stay
		/// or Exit message for this body.
		/// </summary>
		void OnCollisionStay ()
		{	
			m_Collided = false;
		}
		
		void OnCollisionExit ()
		{
			m_Collided = false;
		}
		
		
		
		
		
		public void GetTriggerEnters (bool entered)
		{	
			if (entered) 
			{
				m_CollisionAhead = true;
				stopTime = 0.0f;
			}
		}
		
		public void OnLookAheadTriggerExit ()
		{
			m_CollisionAhead = false;
			startTime = 0.0f;
			startDelayTimer = 0.0f;
		}
	}
