/*
 * Destroys the parent object of any aiCar-tagged collider that leaves this trigger.
 */
using UnityEngine;

public class DestroyCivilianTrigger : MonoBehaviour {

	void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "aiCar")
		{
            Destroy(other.transform.parent.gameObject);
		    Debug.Log ("I came inside Civilian OnTriggerExit =========================>" );
		}
    }
}
