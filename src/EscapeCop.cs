using System;
using System.Collections;
using UnityEngine;

public class EscapeCop : MonoBehaviour
{
	public GameObject m_CopCar;

	public AIFollowCop aiFollowCop;

	public Cop_Shooting cShooting;

	/// <summary>
	/// Any collider leaving the trigger removes the cop car, along with its shooting.
	/// </summary>
	private void OnTriggerExit(Collider collision)
	{
		Destroy(this.m_CopCar);
	}

	private void OnTriggerEnter(Collider collision)
	{
		this.aiFollowCop._isActive = true;
		StartCoroutine(this.Wait());
	}

	/// <summary>
	/// The cop follows for 8 seconds, then stops following and starts shooting; leaving the trigger
	/// first destroys the car.
	/// </summary>
	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(8f);
		this.aiFollowCop._isActive = false;
		this.cShooting.m_isActive = true;
	}
}
