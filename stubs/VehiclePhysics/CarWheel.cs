// Stands in for the vehicle physics package's wheel script: the forward and sideways friction curves of one wheel
// (CarFrictionCurve), which CarControl reads for the car's grip and the oil slick swaps.
using UnityEngine;

public class CarWheel : MonoBehaviour
{
	public CarFrictionCurve forwardFriction = new CarFrictionCurve();
	public CarFrictionCurve sidewaysFriction = new CarFrictionCurve();
}
