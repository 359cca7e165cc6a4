// Stands in for SmoothLookAt, the Unity standard assets camera script: each frame it turns its
// object smoothly to face target.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
	public Transform target;
	public float damping = 6.0f;

	void LateUpdate() {
		if (target == null) {
			return;
		}
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	}
}
