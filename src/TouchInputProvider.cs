/*
 * When the first touch begins, casts a ray from m_camera through it and sends OnClicked to any
 * collider hit within 100 units.
 */
using UnityEngine;

public class TouchInputProvider : MonoBehaviour {
	public Camera m_camera;
	private RaycastHit hit;
	
	void Update () {
		if( Input.touchCount == 0) return;
		
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began) {
			Ray ray = m_camera.ScreenPointToRay(touch.position);
			if(Physics.Raycast(ray, out hit, 100f)) {
				hit.collider.gameObject.SendMessage("OnClicked", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
