/*
 * Drives an enemy car in one of two modes picked each frame by m_chase. With it off, the car moves
 * its transform directly toward the current waypoint and loops the route. With it on, the car
 * takes its speed from m_carControl, derives engine RPM from the front wheels, and shifts gears.
 * It then applies capped torque and steering from inputTorque and inputSteer to the front
 * WheelColliders. Start registers currentThug with _marker as a THUG_CAR.
 */
using UnityEngine;

public class AIthugCar1 : MonoBehaviour {
		
	public PickUpMarker _marker;

	public float velocityMagnitude;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 100.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	
	private float EngineRPM;

	public float speed = 2f;
	public float rotationSpeed = 1f;
	public int accuracy = 10;
	
	public bool m_chase;
	
	public float inputSteer;
	public float inputTorque;
	
	public int currentWP = 0;
	
	public Transform[] waypoints;
	
	public Vector3 curVelocity;
	public Vector3 rotation;
	
	public float currentSpeed;
	
	public Transform currentThug;
	public CarControl m_carControl;
	
	// Use this for initialization
	void Awake () 
	{
	}
	
	void Start () 
	{
		currentSpeed = speed;
		_marker.AddMarker(currentThug, MarkerType.THUG_CAR);

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (m_chase)
		{
			currentSpeed = m_carControl.m_Speed;
			rigidbody.drag = rigidbody.velocity.magnitude / 250;
			// Averages the front wheels' rpm and scales it by the gear ratio; 400 and 600 rpm at
			// ratio 3 give 1500.
			EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
			ShiftGears();
			
			if(EngineTorque > 60)
			{
				EngineTorque = 60;
			}
			
			if(transform.eulerAngles.y > 90)
			{
				speed = 20;	
			}
			
			
			
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
			FrontLeftWheel.steerAngle = 20 * inputSteer;
			FrontRightWheel.steerAngle = 20 * inputSteer;
		}
		else
		{
			// Returning early keeps MoveToWaypoint from indexing an empty array.
			if(waypoints == null || waypoints.Length == 0)
				return;
			
			MoveToWaypoint();
		}
	}

	
	/// <summary>
	/// On an upshift, picks the lowest gear index whose left-wheel rpm times ratio stays under
	/// MaxEngineRPM, and keeps the current gear if none does; 500 rpm with ratios {4, 3, 2} and a
	/// max of 3000 gives 2000 at index 0. On a downshift, scans down from the top ratio for the
	/// first that lifts rpm above MinEngineRPM.
	/// </summary>
	void ShiftGears()
	{
		int index;
		if (EngineRPM >= MaxEngineRPM)
		{
			index = CurrentGear;
			
			for(int i = 0; i < GearRatio.Length; i++)
			{
				if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					index = i;
					break;	
				}
			}
			
			CurrentGear = index;
		}
		
		if (EngineRPM <= MinEngineRPM)
		{
			index = CurrentGear;
			
			for(int i = GearRatio.Length - 1; i >= 0; i--)
			{
				if(FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM)
				{
					index = i;
					break;	
				}
			}
			
			CurrentGear = index;
		}
		
	}
	
	void MoveToWaypoint()
	{
		if (Vector3.Distance(waypoints[currentWP].transform.position, transform.position) < accuracy)
		{
			currentWP++;
			if(currentWP >= waypoints.Length)
			{
				currentWP = 0 ;
			}
		}
		
		// speed only gates movement; the step per frame uses currentSpeed, which Start copies from
		// speed.
		if(speed > 0)
		{
			Vector3 heading = waypoints[currentWP].transform.position - transform.position;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(heading), rotationSpeed * Time.deltaTime);
			rotation = transform.rotation.eulerAngles;
			transform.Translate(0, 0, Time.deltaTime * currentSpeed);
			curVelocity = rigidbody.velocity;
		}
	}
}
