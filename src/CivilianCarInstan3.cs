/*
 * Spawns civilian cars under this object at a received waypoint pose and destroys any child that
 * drifts far from PlayerCar. Position, rotation and the name that enables spawning are set by
 * messages. Each frame Update counts child Rigidbodies, spawns one car offset along z while the
 * count allows it, and then calls destroyingCivilianCar. Start forces a limit of 1 and a removal
 * distance of 250.
 */
using UnityEngine;
using System.Collections.Generic;
public class CivilianCarInstan3 : MonoBehaviour 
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
	
	public List<float> m_templistOfDistances;
	private int m_testValue;
	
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
		
		Debug.Log("Number Of Childrens under civiliancarinstance3:"+m_NuberOfChildrens);
		// A Rigidbody on this object itself would also be counted and would lower how many cars it
		// spawns. With none there and a limit of 1, it spawns cars until it holds two.
		if(this.gameObject.name == m_nameOfCivilianCarInstantiate  && m_NuberOfChildrens <= m_fixedNumberOfCivilianCars)
		{
			
			Vector3 newPosition = new Vector3(m_position.x,m_position.y,m_position.z + (m_NuberOfChildrens*15));
			CivilianCars = Instantiate(m_civiliancar, newPosition, m_rotation) as Rigidbody;
			
			Debug.Log("name :"+this.gameObject.name+"  ' " +this.gameObject.transform.position);
			CivilianCars.transform.parent = this.gameObject.transform;
			// Sets a starting speed of 5 units per second along the car's own forward axis.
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
			// A car exactly 250 units away is removed too. Destroy takes effect at the end of the
			// frame, after these lists are cleared.
			if(m_templistOfDistances[i] >= m_FixedDistForDestroyingCivilianCar)
			{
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
