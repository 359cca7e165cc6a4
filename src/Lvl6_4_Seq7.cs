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

	/// <summary>
	/// Hides the waypoints and activates both original cops and four added cops.
	/// </summary>
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		this.Waypoints.SetActiveRecursively(false);
		this.CopCar1.active = true;
		this.CopCar2.active = true;
		this.CopCar1.SetActiveRecursively(true);
		this.CopCar2.SetActiveRecursively(true);
		this.CopCarAdded1.active = true;
		this.CopCarAdded2.active = true;
		this.CopCarAdded3.active = true;
		this.CopCarAdded4.active = true;
		this.CopCarAdded1.SetActiveRecursively(true);
		this.CopCarAdded2.SetActiveRecursively(true);
		this.CopCarAdded3.SetActiveRecursively(true);
		this.CopCarAdded4.SetActiveRecursively(true);
		this.tutMgr.AddMessage(2);
		this._marker.AddMarker(this._PickupObject, MarkerType.PICK_UP);
		// Only four of the six cars get a THUG_CAR marker; CopCarAdded3 and CopCarAdded4 get none.
		this._marker.AddMarker(this.CopCar1.transform, MarkerType.THUG_CAR);
		this._marker.AddMarker(this.CopCar2.transform, MarkerType.THUG_CAR);
		this._marker.AddMarker(this.CopCarAdded1.transform, MarkerType.THUG_CAR);
		this._marker.AddMarker(this.CopCarAdded2.transform, MarkerType.THUG_CAR);
		this.EvadeCops.active = true;
		this.camPosition.gameObject.active = true;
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
	/// Any collider writes the log line, but only an object tagged "car" ends the step.
	/// </summary>
	public override void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		Debug.Log("Entered into bridge camera");
		if (a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId, a_collider);
			// The two original cops and EvadeCops are destroyed, the waypoints come back, and the
			// step succeeds. The added cops are left in place.
			Destroy(this.CopCar1);
			Destroy(this.CopCar2);
			Destroy(this.EvadeCops);
			this.Waypoints.SetActiveRecursively(true);
			this.m_gmpyManager.SequenceResult(true);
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
