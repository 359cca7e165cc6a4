/*
 * Pickup step that hides and pauses the shared counter, queues message 9 and marks the pickup
 * object. A car-tagged collider that enters a sequence trigger reports success.
 */
using UnityEngine;

public class Lvl6_2_Seq6 : GameplaySequence {
	
	public GUICounter txtCounter;
	public GUIEvents txtEvents;
	public GUIMission txtMission;
	public PickUpMarker _marker;
	public Transform _PickupObject;
	public TutorialMassageManager	tutMgr;

	void Update () 
	{
	}
	
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		txtCounter.gameObject.active = false;
		txtCounter.paused = true;
		tutMgr.AddMessage(9);
		_marker.AddMarker (_PickupObject, MarkerType.PICK_UP);
	}
	
	public override void SequenceEnd(){ 
		
	}
	
	public override void SequencePause(){ }
	public override void SequenceResume(){ }
	public override void SequenceStartFromScratch(Object a_gameData){ }
	public override void TriggerSequenceEnd(bool result) { }
	
	public override void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		// The base handler runs only for car-tagged colliders, and it runs before success is
		// reported to the gameplay manager.
		if(a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId,a_collider);
			m_gmpyManager.SequenceResult(true);
		}
	}
}
