/*
 * Runs a chase step with six cop cars that a car-tagged object ends by entering a sequence
 * trigger. Start hides the waypoints, activates CopCar1, CopCar2 and the four added cars, and
 * shows a tutorial message. It marks the pickup and four of the cars, and turns on EvadeCops and
 * the camera position object. On success the first two cops and EvadeCops are removed and the
 * waypoints come back.
 */
using System;
using UnityEngine;

public class Lvl6_4_Seq7 : GameplaySequence
{
	public PickUpMarker _marker;

	public Transform _PickupObject;

	public TutorialMassageManager tutMgr;

	public GameObject CopCar1;

	public GameObject CopCar2;

	public GameObject CopCarAdded1;

	public GameObject CopCarAdded2;

	public GameObject CopCarAdded3;

	public GameObject CopCarAdded4;

	public GameObject EvadeCops;

	public Transform camPosition;

	public GameObject Waypoints;

	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		// The waypoints stay hidden during the chase and are only re-enabled when the step
		// succeeds.
		Waypoints.SetActiveRecursively(false);
		CopCar1.active = true;
		CopCar2.active = true;
		CopCar1.SetActiveRecursively(true);
		CopCar2.SetActiveRecursively(true);
		CopCarAdded1.active = true;
		CopCarAdded2.active = true;
		CopCarAdded3.active = true;
		CopCarAdded4.active = true;
		CopCarAdded1.SetActiveRecursively(true);
		CopCarAdded2.SetActiveRecursively(true);
		CopCarAdded3.SetActiveRecursively(true);
		CopCarAdded4.SetActiveRecursively(true);
		tutMgr.AddMessage(2);
		_marker.AddMarker(_PickupObject, MarkerType.PICK_UP);
		// Only CopCar1, CopCar2, CopCarAdded1 and CopCarAdded2 get markers; CopCarAdded3 and
		// CopCarAdded4 stay unmarked.
		_marker.AddMarker(CopCar1.transform, MarkerType.THUG_CAR);
		_marker.AddMarker(CopCar2.transform, MarkerType.THUG_CAR);
		_marker.AddMarker(CopCarAdded1.transform, MarkerType.THUG_CAR);
		_marker.AddMarker(CopCarAdded2.transform, MarkerType.THUG_CAR);
		EvadeCops.active = true;
		camPosition.gameObject.active = true;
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
		// This logs for every collider entering, before the tag check.
		Debug.Log("Entered into bridge camera");
		if (a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId, a_collider);
			// Only the two original cops are destroyed; the four added cars stay in the scene.
			Destroy(CopCar1);
			Destroy(CopCar2);
			Destroy(EvadeCops);
			Waypoints.SetActiveRecursively(true);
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
