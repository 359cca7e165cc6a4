/*
 * When an object tagged car enters, activates the assigned spawn car and all its children, then
 * destroys this trigger so it acts once.
 */
using UnityEngine;

public class ThugCarSpawnTrigger : MonoBehaviour {
	
	public GameObject m_spawnCar;
	
void OnTriggerEnter(Collider a_collider)
	{
		if (a_collider.gameObject.tag=="car" && m_spawnCar != null)
		{
			m_spawnCar.active = true;
			m_spawnCar.SetActiveRecursively(true);
			Destroy(this.gameObject);
		}
	}
}
