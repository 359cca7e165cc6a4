// Stands in for the vehicle physics package's CarCameras, written from CarInput: whether the car's own fixed
// cameras show, and the point a camera looks at on this car.
using UnityEngine;

public class CarCameras : MonoBehaviour
{
	public bool showFixedCams;
	public Transform CameraLookAtPoint;
}
