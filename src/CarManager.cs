using UnityEngine;
using System.Collections;

public class CarManager : MonoBehaviour {
	public GameObject m_PlayerCar;				//Player Car reference
	public int m_maxCars;						//Max of cars for instantiate
	public int m_carsInViewingRange; 			//max cars visible to player
	public int m_instantiatedCars;				//Cars instantiated 
	public GameObject m_spawnedCars;			//Instantiated cars child stored here	
	public GameObject[] carsArray;				//Global array for storing car prefabs

	[HideInInspector]
	public GameObject m_currentWaypoint;		//referece from CarManagerTriggered script to determine current waypoint (which loop)
	private Transform[] waypointList;			//Local waypoint reference of the current loop
	private Loops currentLoop;					//Local loop reference (WaypointHolders)
	private GameObject carToSpawn;				//Current car to spawn(SUV,taxi,SupraCar)
	//additional flag for AInextspawn 
	private bool spawnPending = false;
	private bool m_Active;						//Determining if the car can be spawned (calculate angle between player n waypoint)

	private float m_anglePlayerWaypoint;
	public Vector3 m_anglecrossPlayerWaypoint;
	public float m_angledotPlayerWaypoint;
	public bool IsLevel4;
	private float delaytime;

	void Start () {
		m_currentWaypoint = null;
		currentLoop = null;
		carToSpawn = carsArray [0];		//default first car spawn at Suv
		m_Active = false;
	}
	
	void Update () {
		//Only call this function when spawnpoint is a waypoint
		if (m_currentWaypoint != null) {
			// m_maxCars is overwritten with the live child count, so the Inspector value is not
			// kept.
			m_maxCars = m_spawnedCars.transform.childCount;
						
			//Additional flag to bypass the timer when AI die (only in level 2)
			if (m_maxCars < 13 && spawnPending == false && IsLevel4 == false) {
					Debug.Log("inside level 2");
					delaytime = Time.time+8;
					spawnPending = true;
			  	}

			if(m_maxCars < 24 && spawnPending == false && IsLevel4 == true){
					Debug.Log("inside level 4");
					delaytime = Time.time+4;
					spawnPending = true;
				}
			
			//Determine when to call the next cars
		if (spawnPending && Time.time > delaytime) 
		{
				StartCoroutine ("CalculatePlayerDistance");
				spawnPending = false;
		}
	  }
	}

	//Use this line of code to determine where to spawn the car with the sepcific waypoint
	IEnumerator CalculatePlayerDistance()
	{
					  		int tempIndex = 0;					//temporary index from current loop to player
							float angle = 0;
							bool IsinView = true;

						currentLoop = m_currentWaypoint.GetComponent<Loops>();
						waypointList = currentLoop.m_waypoints;
						int rand;
						
						// The int range leaves out its upper bound, so Length lets every prefab come.
						rand = Random.Range(0,carsArray.Length);	//Randomize car
						carToSpawn = carsArray[rand];				//temporary storage for econd made car
				
						//check if the current player angle is outside of designed angle
						for (int i = 0; i < waypointList.Length; i++) {
								// Only waypoints that are at least 60 units away and far enough to
								// the side qualify. The side test uses the cross-product value,
								// which is scaled by distance, against 45, or 75 for IsLevel4. The
								// first such waypoint wins.
								angle = AngleCalculate (m_PlayerCar.transform.position, waypointList [i].position, m_PlayerCar.transform.forward);
				                 float distance = Vector3.Distance(m_PlayerCar.transform.position,waypointList[i].position);
								
					if (IsLevel4) {
									if (angle < -75 || angle > 75) {
					                    if(distance >= 60)
					                    {
									tempIndex = i;
									m_Active = true;
								            break;
					                    }
							           } 
					               } else {
									      if (angle < -45 || angle > 45) {
				                                  if(distance >= 60)
				                                   {
									              tempIndex = i;
									              m_Active = true;
								                 break;
									               }
								                }
								         }

						}		
						GameObject spawnedCar;
						//push current index waypoint to current loop
						AI_PlayerScript tempAI = carToSpawn.GetComponent<AI_PlayerScript>();
						
						// currentWP is written on the prefab, so every later instance inherits it.
						tempAI.currentWP = tempIndex;
						waypointList[tempIndex].position = new Vector3(waypointList[tempIndex].position.x,waypointList[tempIndex].position.y,waypointList[tempIndex].position.z);
						//check if the spawn spot is safe ( no collider, once done, break
						Collider[] hitColliders = Physics.OverlapSphere(waypointList[tempIndex].position, 5f);
						foreach (Collider nearby in hitColliders)
						{
								if (nearby.gameObject.tag == "aiCar")
								{
										return null;
								}
						}
						//if the current is active, then car can be spawned
						if (m_Active)
						{
								m_Active = false;
								spawnedCar = (GameObject)Instantiate(carToSpawn, waypointList[tempIndex].position, waypointList[tempIndex].rotation);
							 
								spawnedCar.transform.parent = m_spawnedCars.transform;
								 
								currentLoop.AddCar(spawnedCar);

						}
						return null;

	}

	public void OnTriggerEnterObject(GameObject currentWay)
	{
		m_currentWaypoint = currentWay;
		// Entering a waypoint trigger switches the loop and tries a spawn right away, without the
		// timer.
		StartCoroutine("CalculatePlayerDistance");
	}

	private float AngleCalculate (Vector3 source, Vector3 destination, Vector3 forwardVec) {
		Vector3 relativeDirection = destination - source;
		Vector3 currentDirection = forwardVec;  
		
		m_anglePlayerWaypoint = Vector3.Angle (relativeDirection, currentDirection);		// (x,y,z)	// PlayerDirection vs WaypointDirection : return angle
		m_anglecrossPlayerWaypoint = Vector3.Cross (relativeDirection, currentDirection);	// 			// PlayerDirection vs WaypointDirection : return Vector3
		m_angledotPlayerWaypoint = Vector3.Dot (m_anglecrossPlayerWaypoint, Vector3.up);	// m_anglecrossPlayerWaypoint (left or right)
		return m_angledotPlayerWaypoint;
	}
}
