// Stands in for HeadLookController, the engine's standard head-look script, which turns a character's head
// toward a target, blended in by effect (0 off, 1 full). Written from the game's use: the control modes set
// effect. It turns the head bone toward the target when both are given.
using UnityEngine;

public class HeadLookController : MonoBehaviour {
	public Transform head;
	public Transform target;
	public float effect = 1f;

	void LateUpdate() {
		if (head == null || target == null)
			return;
		head.rotation = Quaternion.Slerp(head.rotation, Quaternion.LookRotation(target.position - head.position), effect);
	}
}
