/*
 * Start hides the waypoints and activates m_roma, its two escort cars and the truck. It shows a
 * tutorial message and marks the pickup and m_roma, the latter as a thug car. It switches on each
 * car's AIFollowCop and makes their rigidbodies non-kinematic. A car-tagged object entering a
 * sequence trigger starts a timer that reports success after m_endWait seconds.
 */
using System;
using System.Collections;
using UnityEngine;

public class Lvl6_4_Seq10 : GameplaySequence
{
	/// <summary>
	/// Seconds between a car entering the trigger and the success report; 4 by default.
	/// </summary>
	public float m_endWait = 4f;

	public PickUpMarker _marker;

	public Transform _PickupObject;

	public TutorialMassageManager tutMgr;

	public Transform m_player;

	public GameObject m_truckObject;

	public GameObject m_roma;

	public GameObject CopWithRoma1;

	public GameObject CopWithRoma2;

	private AIFollowCop aiFollowCop;

	public GameObject Waypoint;

	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		Waypoint.SetActiveRecursively(false);
		m_roma.active = true;
		m_roma.SetActiveRecursively(true);
		CopWithRoma1.active = true;
		CopWithRoma1.SetActiveRecursively(true);
		CopWithRoma2.active = true;
		CopWithRoma2.SetActiveRecursively(true);
		m_truckObject.SetActiveRecursively(true);
		tutMgr.AddMessage(3);
		_marker.AddMarker(_PickupObject, MarkerType.PICK_UP);
		_marker.AddMarker(m_roma.transform, MarkerType.THUG_CAR);
		aiFollowCop = m_roma.GetComponent<AIFollowCop>();
		aiFollowCop._isActive = true;
		CopWithRoma1.GetComponent<AIFollowCop>()._isActive = true;
		CopWithRoma2.GetComponent<AIFollowCop>()._isActive = true;
		// Turning kinematic off hands the three cars to the physics engine; while kinematic,
		// forces and collisions would not move them.
		m_roma.rigidbody.isKinematic = false;
		CopWithRoma1.rigidbody.isKinematic = false;
		CopWithRoma2.rigidbody.isKinematic = false;
	}

	public override void SequenceEnd()
	{
	}

	public override void SequencePause()
	{
	}

	public override void SequenceResume()
	{
	}

	public override void SequenceStartFromScratch(UnityEngine.Object a_gameData)
	{
	}

	public override void TriggerSequenceEnd(bool result)
	{
	}

	public override void OnObjectTriggerEnter(Collider other)
	{
	}

	/// <summary>
	/// Only an object tagged "car" counts. Each entry starts its own timer; the first to run out
	/// reports success, and ending the step (SequenceDestroy) stops the other timers.
	/// </summary>
	public override void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		if (a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId, a_collider);
			StartCoroutine(EndInTime(m_endWait));
		}
	}

	private IEnumerator EndInTime(float time)
	{
		// With the default 4, a car entering at Time.time 10 reports success at about 14.
		yield return new WaitForSeconds(time);
		m_gmpyManager.SequenceResult(true);
	}

	public override SequenceData getSaveData()
	{
		return base.getSaveData();
	}

	public override bool setLoadData(LevelData a_loadData)
	{
		return base.setLoadData(a_loadData);
	}
}
