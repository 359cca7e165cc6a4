/*
 * Spawns civilian car prefabs as children of this object and destroys those far from PlayerCar.
 * GetCivilianCarName, GetPositionOfCivilain and GetRotationOfCivilain receive the target name and
 * the spawn pose by message. Each Update spawns one car when this object's name equals that name
 * and the child Rigidbody count is within m_fixedNumberOfCivilianCars, then calls
 * destroyingCivilianCar. Start sets the limit to 1 and the removal distance to 250, replacing
 * inspector values.
 */
using UnityEngine;
using System.Collections.Generic;
public class CivilianCarInstan1 : MonoBehaviour 
{
	public string CarName = "CivilainCar1";
	
	public string m_nameOfCivilianCarInstantiate;
	public Rigidbody m_civiliancar;
	
	Vector3 m_position;
	Quaternion m_rotation;
	int m_NuberOfChildrens;
	
	public int m_fixedNumberOfCivilianCars;
	private Rigidbody CivilianCars;
	
	public Rigidbody [] m_CivilianCarChildren ;
	public List<float> listOfDistances;
	public float m_distancePLayerWaypoint;
	
	public List<float> m_templistOfDistances;
	private int m_testValue;
	private int m_temptestValue;
	
	public GameObject PlayerCar;
	
	public int m_FixedDistForDestroyingCivilianCar;
	
	void Start () 
	{
		m_fixedNumberOfCivilianCars = 1;
		listOfDistances = new List<float>();
		m_templistOfDistances = new List<float>();
		m_FixedDistForDestroyingCivilianCar = 250;
	}
	
	void Update () 
	{
		m_NuberOfChildrens = this.gameObject.GetComponentsInChildren<Rigidbody>().Length;
		
		Debug.Log("Number Of Childrens under civiliancarinstance1:"+m_NuberOfChildrens);
		// The count also includes any Rigidbody on this object itself. With none there and a limit
		// of 1, counts 0 and 1 each spawn a car, so spawning stops at two.
		if(this.gameObject.name == m_nameOfCivilianCarInstantiate  && m_NuberOfChildrens <= m_fixedNumberOfCivilianCars)
		{
			
			// Cars are stacked 15 units apart on world z: count 0 uses the received position, and
			// count 1 uses z + 15.
			Vector3 newPosition = new Vector3(m_position.x,m_position.y,m_position.z + (m_NuberOfChildrens*15));
			CivilianCars = Instantiate(m_civiliancar, newPosition, m_rotation) as Rigidbody;
			CivilianCars.transform.parent = this.gameObject.transform;
			CivilianCars.velocity = CivilianCars.transform.TransformDirection(Vector3.forward*5);
			
			Debug.Log(m_nameOfCivilianCarInstantiate);
		}
		destroyingCivilianCar();
	}
	
	void destroyingCivilianCar()
	{
		m_CivilianCarChildren = this.gameObject.GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody c_carchildren  in m_CivilianCarChildren) 
		{
			float dist = Vector3.Distance( PlayerCar.transform.position , c_carchildren.position);
			listOfDistances.Add(dist);
			m_templistOfDistances.Add(dist);
		}
		// Both lists hold the same distances in child order, so IndexOf maps a distance back to
		// the first child with exactly that value.
		for(int i = 0; i <= m_templistOfDistances.Count-1;i++)
		{
			if(m_templistOfDistances[i] >= m_FixedDistForDestroyingCivilianCar)
			{
				m_temptestValue = listOfDistances.IndexOf(m_templistOfDistances[i]);
				Destroy(m_CivilianCarChildren[m_temptestValue].gameObject);
			}
		}
		listOfDistances.Clear();
		m_templistOfDistances.Clear();
	}
	
	void Calculate(Vector3 source, Vector3 destination)  
	{
		m_distancePLayerWaypoint = Vector3.Distance(destination,source);
	}
	
	void GetCivilianCarName( string m_name) 
	{
		m_nameOfCivilianCarInstantiate = m_name;
	}
	
	
	void GetPositionOfCivilain(Vector3 _position)
	{
		m_position = _position;
	}
	void GetRotationOfCivilain(Quaternion _rotation)
	{
		m_rotation = _rotation;
	}
	void GetCurrentWaypoint(int _waypoint)
	{
		m_testValue = _waypoint;
	}
	
	
}
