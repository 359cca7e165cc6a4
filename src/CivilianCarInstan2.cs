/*
 * Keeps a small group of civilian cars spawned under this object and removes them once they are
 * far from PlayerCar. The spawn point, rotation and a target name arrive by message. Update spawns
 * only while this object's name matches that target and the child Rigidbody count is at most
 * m_fixedNumberOfCivilianCars, then runs the distance cleanup. Start sets the limit to 1 and the
 * cleanup distance to 250.
 */
using UnityEngine;
using System.Collections.Generic;
public class CivilianCarInstan2 : MonoBehaviour 
{
	public string m_nameOfCivilianCarInstantiate;
	public Rigidbody m_civiliancar;
	
	Vector3 m_position;
	Quaternion m_rotation;
	int m_NuberOfChildrens;
	
	public int m_fixedNumberOfCivilianCars;
	private Rigidbody CivilianCars;
	
	public List<float> listOfDistances;
	public Rigidbody [] m_CivilianCarChildren;
	
	public GameObject PlayerCar;
	
	public float m_distancePLayerWaypoint;
	private int m_testValue;
	
	public List<float> m_templistOfDistances;
	private int m_temptestValue;
	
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
		
		Debug.Log("Number Of Childrens under civiliancarinstance2:"+m_NuberOfChildrens);
		// Until GetCivilianCarName delivers a matching name, nothing spawns, but the cleanup still
		// runs every frame.
		if(this.gameObject.name == m_nameOfCivilianCarInstantiate  && m_NuberOfChildrens <= m_fixedNumberOfCivilianCars)
		{
			
			// Each new car is offset 15 units on world z per existing child, so a second car sits
			// at z + 15.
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
		for(int i = 0; i <= m_templistOfDistances.Count-1;i++)
		{
			if(m_templistOfDistances[i] >= m_FixedDistForDestroyingCivilianCar)
			{
				// The two lists match, so IndexOf returns the position of the first child at
				// exactly this distance, and that position indexes m_CivilianCarChildren.
				m_temptestValue = listOfDistances.IndexOf(m_templistOfDistances[i]);
				Destroy(m_CivilianCarChildren[m_temptestValue].gameObject);
			}
		}
		listOfDistances.Clear();
		m_templistOfDistances.Clear();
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
