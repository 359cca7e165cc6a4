/*
 * Applies oil-slick friction to one car at a time. The first tagged collider to enter adds an
 * OilSlickCarBehavior to its rigidbody's object and starts it with the two friction curves. A
 * tagged exit ends it with 3.0 and frees the trigger.
 */
using UnityEngine;

public class OilSlickTrigger : MonoBehaviour {
	public string m_triggerTag;
	public CarFrictionCurve slickForwardFriction;
	public CarFrictionCurve slickSidewaysFriction;
	
	private OilSlickCarBehavior oilSlickBehavior = null;
	private bool slickActive;
	
	void OnTriggerEnter(Collider a_collider) {
		// While a slick is active, further entries are ignored. Any tagged exit, even from a
		// different car, clears the flag.
		if(slickActive)
			return;
		if(a_collider.tag == m_triggerTag) {
			oilSlickBehavior = (a_collider.attachedRigidbody.gameObject.AddComponent<OilSlickCarBehavior>());
			oilSlickBehavior.StartOilSlick(slickForwardFriction, slickSidewaysFriction);
			slickActive = true;
		}
	}
	
	void OnTriggerExit(Collider a_collider) {
		if(a_collider.tag == m_triggerTag) {
			if(oilSlickBehavior != null) {
				oilSlickBehavior.EndOilSlick(3.0f);
			}
			slickActive = false;
		}
	}
}
