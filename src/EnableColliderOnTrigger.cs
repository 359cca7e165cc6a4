/*
 * Enables m_collider when a collider tagged m_triggerTag enters this trigger.
 */
using UnityEngine;

public class EnableColliderOnTrigger : MonoBehaviour {
	public string m_triggerTag;
	public Collider m_collider;
	
	void OnTriggerEnter(Collider a_collider) {
		if(a_collider.tag == m_triggerTag) {
			m_collider.enabled = true;
		}
	}
}
