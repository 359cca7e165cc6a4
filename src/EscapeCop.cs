/*
 * Any collider entering turns the cop's following on for eight seconds, then turns it off and
 * enables Cop_Shooting; any collider leaving destroys the cop car.
 */
using System;
using System.Collections;
using UnityEngine;

public class EscapeCop : MonoBehaviour
{
	public GameObject m_CopCar;

	public AIFollowCop aiFollowCop;

	public Cop_Shooting cShooting;

	private void OnTriggerExit(Collider collision)
	{
		Destroy(m_CopCar);
	}

	private void OnTriggerEnter(Collider collision)
	{
		aiFollowCop._isActive = true;
		StartCoroutine(Wait());
	}

	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(8f);
		aiFollowCop._isActive = false;
		cShooting.m_isActive = true;
	}
}
