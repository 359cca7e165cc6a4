/*
 * Starts a pickup step with two cop cars that are switched on but held still: Start activates
 * them, marks the pickup and turns their AIFollowCop off. When a car-tagged object enters either
 * sequence trigger, both cops start following and their rigidbodies join the physics simulation.
 * Both triggers and the pickup are then removed and the step reports success.
 */
using System;
using UnityEngine;

public class Lvl6_4_Seq5 : GameplaySequence
{
	public PickUpMarker _marker;

	public Transform _PickupObject;

	public TutorialMassageManager tutMgr;

	public GameObject CopCar1;

	public GameObject CopCar2;

	private AIFollowCop aiFollowCop1;

	private AIFollowCop aiFollowCop2;

	public GameObject Trigger0;

	public GameObject Trigger1;

	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		tutMgr.AddMessage(1);
		CopCar1.active = true;
		CopCar2.active = true;
		CopCar1.SetActiveRecursively(true);
		CopCar2.SetActiveRecursively(true);
		_marker.AddMarker(_PickupObject, MarkerType.PICK_UP);
		aiFollowCop1 = CopCar1.GetComponent<AIFollowCop>();
		aiFollowCop2 = CopCar2.GetComponent<AIFollowCop>();
		// The followers stay off until a trigger is entered, where they are turned on.
		aiFollowCop1._isActive = false;
		aiFollowCop2._isActive = false;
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

	public override void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		if (a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId, a_collider);
			// Trigger id 0 removes Trigger1; any other id removes Trigger0.
			if (a_triggerId == 0)
			{
				Destroy(Trigger1);
			}
			else
			{
				Destroy(Trigger0);
			}
			aiFollowCop1._isActive = true;
			aiFollowCop2._isActive = true;
			// Non-kinematic rigidbodies let physics move the two cars from here on.
			CopCar1.rigidbody.isKinematic = false;
			CopCar2.rigidbody.isKinematic = false;
			Destroy(Trigger0);
			Destroy(Trigger1);
			Destroy(_PickupObject.gameObject);
			m_gmpyManager.SequenceResult(true);
		}
	}

	public override void OnSequenceTriggerStay(int a_triggerId, Collider a_collider)
	{
		base.OnSequenceTriggerStay(a_triggerId, a_collider);
	}

	public override void OnSequenceTriggerExit(int a_triggerId, Collider a_collider)
	{
		base.OnSequenceTriggerExit(a_triggerId, a_collider);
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
