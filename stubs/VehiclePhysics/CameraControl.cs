// Stands in for the vehicle physics package's CameraControl, written from CarInput: a chase camera that follows
// Target from behind and above, looking at Target2 when set, else at Target.
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public Transform Target;
	public Transform Target2;
	public float distance = 8f;
	public float height = 3f;

	void LateUpdate()
	{
		if (Target == null) return;
		transform.position = Target.position - Target.forward * distance + Vector3.up * height;
		transform.LookAt(Target2 != null ? Target2 : Target);
	}
}
