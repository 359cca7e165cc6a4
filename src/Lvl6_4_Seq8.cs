/*
 * Shows a tutorial message and marks a pickup. The step succeeds and destroys the pickup when a
 * car-tagged object enters a sequence trigger. Stay and exit only forward to the base class, and
 * save and load data come unchanged from it.
 */
using System;
using UnityEngine;

public class Lvl6_4_Seq8 : GameplaySequence
{
	public PickUpMarker _marker;

	public Transform _PickupObject;

	public TutorialMassageManager tutMgr;

	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		tutMgr.AddMessage(1);
		_marker.AddMarker(_PickupObject, MarkerType.PICK_UP);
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
		// Any other tag is ignored, so the base handler is not called for it either.
		if (a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId, a_collider);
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
