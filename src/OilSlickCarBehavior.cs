using UnityEngine;
using System.Collections;

/// <summary>
/// Added to a car on an oil slick: the wheels take the slick's friction curves, and get their own
/// back a while after the car leaves, when this component removes itself.
/// </summary>
public class OilSlickCarBehavior : MonoBehaviour
{
	#region private members
	private CarWheel[] m_wheels;
	private CarFrictionCurve[] m_forwardFrictions;
	private CarFrictionCurve[] m_sidewaysFrictions;
	#endregion

	public void StartOilSlick(CarFrictionCurve a_forward, CarFrictionCurve a_sideways) {
		m_wheels = GetComponentsInChildren<CarWheel>();
		m_forwardFrictions = new CarFrictionCurve[m_wheels.Length];
		m_sidewaysFrictions = new CarFrictionCurve[m_wheels.Length];
		for (int i = 0; i < m_wheels.Length; i++) {
			m_forwardFrictions[i] = m_wheels[i].forwardFriction;
			m_sidewaysFrictions[i] = m_wheels[i].sidewaysFriction;
			m_wheels[i].forwardFriction = a_forward;
			m_wheels[i].sidewaysFriction = a_sideways;
		}
	}

	/// <summary>
	/// The grip comes back after a_time seconds.
	/// </summary>
	public void EndOilSlick(float a_time) {
		StartCoroutine(RestoreFriction(a_time));
	}

	IEnumerator RestoreFriction(float a_time) {
		yield return new WaitForSeconds(a_time);
		for (int i = 0; i < m_wheels.Length; i++) {
			m_wheels[i].forwardFriction = m_forwardFrictions[i];
			m_wheels[i].sidewaysFriction = m_sidewaysFrictions[i];
		}
		Destroy(this);
	}
}
