/*
 * Marks a trigger zone that reports entries to a CarManager and owns the cars registered with it
 * through AddCar. Any collider that enters passes this zone's object to the manager. Any collider
 * that leaves destroys every registered car and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Loops : MonoBehaviour {
	
	public CarManager c_manager;
	public Transform[] m_waypoints;
	private List<GameObject> m_spawnedCarList = new List<GameObject>();

	//=====================================================================================================================================================================
	void OnTriggerEnter(Collider collision){
      // The manager receives this zone's GameObject, not the collider that entered.
      c_manager.OnTriggerEnterObject(gameObject);
	}	
	//=====================================================================================================================================================================

	void OnTriggerExit(Collider collision){
		// This runs on every exit, whatever object left, so every car registered so far is removed
		// at once.
		for(int i = 0; i < m_spawnedCarList.Count; i++)
		{
		    Destroy(m_spawnedCarList[i].gameObject);
		}
        // Clearing the list after the loop keeps the same destroyed entries from being destroyed
        // again on a later exit.
        m_spawnedCarList.Clear();
	}
	//=====================================================================================================================================================================
	void OnTriggerStay(Collider collision){
	}
	//=====================================================================================================================================================================	
	
	public void AddCar(GameObject car)
	{
	    m_spawnedCarList.Add(car);
	}	

	//=====================================================================================================================================================================	
	
}
