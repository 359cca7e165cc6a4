/*
 * Runs a timed pickup: Start shows a tutorial message, marks the pickup and starts a 200-second
 * counter. While the step is active, Update watches the counter; once it has failed, Update shows
 * another message and sends OnTimerOver to the level manager. A car-tagged object entering a
 * sequence trigger ends the step with success.
 */
using System;
using UnityEngine;

public class Lvl6_4_Seq3 : GameplaySequence
{
	public PickUpMarker _marker;

	public Transform _PickupObject;

	public GUICounter txtCounter;

	public TutorialMassageManager tutMgr;

	private void Update()
	{
		// Nothing is checked while the base class marks the step inactive.
		if (!m_isActive)
		{
			return;
		}
		// This is checked every frame, so while the counter stays failed and the step active, the
		// message and OnTimerOver are sent again each frame.
		if (txtCounter.isFailed)
		{
			tutMgr.AddMessage(4);
			GameManager.levelManager.SendMessage("OnTimerOver", SendMessageOptions.DontRequireReceiver);
		}
	}

	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		tutMgr.AddMessage(0);
		_marker.AddMarker(_PickupObject, MarkerType.PICK_UP);
		txtCounter.gameObject.active = true;
		txtCounter.paused = false;
		// The counter is shown and unpaused before the time is set, so it runs from 200 seconds.
		txtCounter.SetTimeRemaining(200f);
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

	/// <summary>
	/// Only an object tagged "car" completes the pickup. The pickup and the
	/// timer are destroyed before success is reported, so Update will not see the timer fail
	/// afterwards.
	/// </summary>
	public override void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		if (a_collider.gameObject.tag != "car")
		{
			return;
		}
		base.OnSequenceTriggerEnter(a_triggerId, a_collider);
		Destroy(_PickupObject.gameObject);
		Destroy(txtCounter.gameObject);
		m_gmpyManager.SequenceResult(true);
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
