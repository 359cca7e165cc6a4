/*
 * Timed pickup step. On start it marks the pickup object, shows and unpauses the counter with 240
 * remaining, and queues messages 5 and 6. While the step is active, a failed counter queues
 * message 12 and sends OnTimerOver to the level manager. A car-tagged collider that enters a
 * sequence trigger reports success.
 */
using UnityEngine;

public class Lvl6_2_Seq3 : GameplaySequence {

	public GUICounter txtCounter;
	public GUIMission txtMission;
	public CarInput carInput;
	public PickUpMarker _marker;
	public Transform _PickupObject;
	public TutorialMassageManager	tutMgr;
	public iTweenPath startCamPath;

	void Update() 
	{
		// Without this guard, the counter check would run even while another step is the current
		// one.
		if (!m_isActive)
			return;

		// The level manager's OnTimerOver fails the step at once, which ends it, so message 12 and
		// OnTimerOver are sent once.
		if (txtCounter.isFailed) 
		{
			tutMgr.AddMessage(12);
			GameManager.levelManager.SendMessage ("OnTimerOver", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		Debug.Log ("Entered sequence 3");
		_marker.AddMarker (_PickupObject, MarkerType.PICK_UP);
		txtCounter.gameObject.active = true;
		txtCounter.paused = false;
		txtCounter.SetTimeRemaining (240);
		tutMgr.AddMessage(5);
		tutMgr.AddMessage(6);
	}
	
	public override void SequenceEnd(){ 
		
	}
	
	public override void SequencePause(){ }
	public override void SequenceResume(){ }
	public override void SequenceStartFromScratch(Object a_gameData){ }
	public override void TriggerSequenceEnd(bool result) { }

	
	public override void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		// Colliders with other tags skip the base handler as well as the success report.
		if(a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId,a_collider);
			m_gmpyManager.SequenceResult(true);
		}
	}
}
