/*
 * Passes a waypoint-zone name on to waypoint and spawner objects. colliderInfo stores the name,
 * which is the message WaypointCollider sends, and each Update compares it with "ThugWaypoints1"
 * to "ThugWaypoints3". A match at slot n sends CarActivate(true) and the name to
 * m_thugwaypoints[n], and sends the name of m_civilianCar[n] to m_Civilian[n] via
 * GetCivilianCarName. The stored name stays until it is replaced, so these messages repeat every
 * frame.
 */
using UnityEngine;

public class CivilianCar : MonoBehaviour 
{
	public GameObject [] m_civilianCar;
	public Transform[] m_childcivilianCar;
	public string m_nameOfCollider;
	public GameObject[] m_Civilian;
	public GameObject[] m_thugwaypoints;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
	
		// Slots are paired by index, so the third branch needs at least three entries in each
		// array.
		if(m_nameOfCollider == "ThugWaypoints1") 
		{	
			m_thugwaypoints[0].SendMessage("CarActivate",true ,SendMessageOptions.RequireReceiver);
			m_thugwaypoints[0].SendMessage("Carnameofcollider",m_nameOfCollider ,SendMessageOptions.RequireReceiver);
			m_Civilian[0].SendMessage("GetCivilianCarName", m_civilianCar[0].name, SendMessageOptions.RequireReceiver);
			Debug.Log(m_civilianCar[0].name);
			Debug.Log(m_nameOfCollider);
			Debug.Log("ThugWaypoints1 is active");
		}
		if(m_nameOfCollider == "ThugWaypoints2") 
		{	
			m_thugwaypoints[1].SendMessage("CarActivate",true ,SendMessageOptions.RequireReceiver);
			m_thugwaypoints[1].SendMessage("Carnameofcollider",m_nameOfCollider ,SendMessageOptions.RequireReceiver);		
			m_Civilian[1].SendMessage("GetCivilianCarName", m_civilianCar[1].name, SendMessageOptions.RequireReceiver);
			Debug.Log("ThugWaypoints2 is active");
		}
		if(m_nameOfCollider == "ThugWaypoints3") 
		{	
			m_thugwaypoints[2].SendMessage("CarActivate",true ,SendMessageOptions.RequireReceiver);
			m_thugwaypoints[2].SendMessage("Carnameofcollider",m_nameOfCollider ,SendMessageOptions.RequireReceiver);		
			m_Civilian[2].SendMessage("GetCivilianCarName", m_civilianCar[2].name, SendMessageOptions.RequireReceiver);
			Debug.Log(m_civilianCar[2].name);
			Debug.Log(m_nameOfCollider);
			Debug.Log("ThugWaypoints3 is active");
		}
	}
	
	void colliderInfo(string _value) 
	{
		m_nameOfCollider = _value;
	}
	
	void check(string m_name, int i)
	{
		if (m_civilianCar != null) 
		{
			foreach(GameObject m_civilian in m_civilianCar ) 
			{
				m_civilian.active = true; //activate all the array  gameobjects
			}
		}
	}
}
