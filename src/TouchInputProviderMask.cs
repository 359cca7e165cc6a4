/*
 * Sends OnClicked to the collider hit by a ray from m_camera through the first touch as it begins,
 * counting only m_mask layers within 100 units.
 */
using UnityEngine;

public class TouchInputProviderMask : MonoBehaviour {
	public Camera m_camera;
	public LayerMask m_mask;
	private RaycastHit hit;
	
	void Update () {
		if( Input.touchCount == 0) return;
		
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began) {
			Ray ray = m_camera.ScreenPointToRay(touch.position);
			if(Physics.Raycast(ray, out hit, 100f, m_mask)) {
				hit.collider.gameObject.SendMessage("OnClicked", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
