/*
 * Picks a waypoint among this object's transforms and sends its pose to a spawner. CarActivate
 * sets m_isActive, and the next Update runs getDistance once and clears the flag. A sender that
 * repeats CarActivate each frame, as CivilianCar does, therefore re-arms it each frame.
 * getDistance sends the chosen position, rotation and index to InstantiateCivilian.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class WaypointLoop : MonoBehaviour 
{
	public Transform[] m_waypointLoopChildren ;
	
	private ArrayList m_waypoints;
	public Vector3[] m_WaypointPosition;
	
	public GameObject PlayerCar;
	


	
	public float m_distancePLayerWaypoint;
	
 	public List<float> listOfDistances;
	public List<float> m_templistOfDistances;
	
	public int m_testValue; 
	
	public float m_anglePlayerWaypoint;
	public Vector3 m_anglecrossPlayerWaypoint;
	public float m_angledotPlayerWaypoint;
	
	public bool m_isActive;
	public string m_nameCollider;
	
	public GameObject InstantiateCivilian;
	int m_InstantiatingCivilainCar;  
	
	
	public int m_startInstantiateRange;
	public int m_endInstantiateRange;
	
	public int i  ;
	void Start () 
	{
		listOfDistances = new List<float>();
		m_templistOfDistances = new List<float>();
		// The spawn band is more than 90 and at most 150 units from the player, replacing
		// inspector values.
		m_startInstantiateRange = 90;
		m_endInstantiateRange = 150; 
	}

	void Update () 
	{	
		
		Debug.Log(m_isActive);
		if(m_isActive)
		{
			getDistance();
			m_isActive = false;

		}

	}

	void getDistance() 
	{	
			m_waypointLoopChildren = this.gameObject.GetComponentsInChildren<Transform>();
			foreach (Transform loop  in m_waypointLoopChildren) 
			{
				float dist = Vector3.Distance( PlayerCar.transform.position , loop.position);
				listOfDistances.Add(dist);
				m_templistOfDistances.Add(dist);
			}
				// Only the copy is sorted, so the first in-band value in it is the nearest
				// qualifying waypoint. IndexOf on the unsorted list then turns that value back
				// into a transform index: distances 10, 95 and 140 pick the 95 one.
				m_templistOfDistances.Sort();
				
			for(int i = 0; i < m_templistOfDistances.Count ; i++)
			{
					if(m_templistOfDistances[i] > m_startInstantiateRange && m_templistOfDistances[i] <= m_endInstantiateRange )
					{
						m_testValue = listOfDistances.IndexOf(m_templistOfDistances[i]);
						break;
					}
			}
			// If no distance falls in the band, m_testValue keeps its last value, which starts at
			// 0, and that transform is sent again.
			AngleCalculate(PlayerCar.transform.position, m_waypointLoopChildren[m_testValue].transform.position , PlayerCar.gameObject.transform.forward);
			InstantiateCivilian.SendMessage("GetPositionOfCivilain",m_waypointLoopChildren[m_testValue].position,SendMessageOptions.RequireReceiver);
			InstantiateCivilian.SendMessage("GetRotationOfCivilain",m_waypointLoopChildren[m_testValue].rotation,SendMessageOptions.RequireReceiver);
			InstantiateCivilian.SendMessage("GetCurrentWaypoint",m_testValue,SendMessageOptions.RequireReceiver);
			listOfDistances.Clear();
			m_templistOfDistances.Clear();

	}
	
	void Calculate(Vector3 source, Vector3 destination)  
	{
		m_distancePLayerWaypoint = Vector3.Distance(destination,source);
	}
	
	void AngleCalculate( Vector3 source,Vector3 destination, Vector3 forwardVec )
	{
		Vector3 normTarget = (destination - source);
		Vector3 forwardVector = forwardVec ;
		m_anglePlayerWaypoint = Vector3.Angle(normTarget,forwardVector);
		
		// The up component of the cross product gives the side of the waypoint relative to the
		// player's heading, which Angle alone, ranging from 0 to 180, cannot.
		m_anglecrossPlayerWaypoint = Vector3.Cross(normTarget,forwardVector);
		m_angledotPlayerWaypoint = Vector3.Dot(m_anglecrossPlayerWaypoint,Vector3.up);
	}
	
	public void CarActivate(bool Active) 
	{
		m_isActive = Active;
	}
	
	public void Carnameofcollider(string name) 
	{
		m_nameCollider = name;
	}
	
}
