/*
 * Destroys the parent object of any collider entering this trigger, whatever its tag.
 */
using UnityEngine;

public class CopCarDestroyTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider a_collider)
	{
        Destroy(a_collider.transform.parent.gameObject);
	}
}
