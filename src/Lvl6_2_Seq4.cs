/*
 * Pickup step that queues message 7 and marks the pickup object on start, then reports success
 * when a car-tagged collider enters one of its triggers. Its Update checks the shared counter
 * every frame with no active-step check: while the counter reports failure, it queues message 12
 * and sends OnTimerOver.
 */
using UnityEngine;

public class Lvl6_2_Seq4 : GameplaySequence {

	public GUICounter txtCounter;
	public GUIEvents txtEvents;
	public GUIMission txtMission;
	public PickUpMarker _marker;
	public Transform _PickupObject;

	public TutorialMassageManager	tutMgr;

	// Use this for initialization
	void Start () {
	
	}
	
	void Update() 
	{
		if (txtCounter.isFailed) 
		{
			tutMgr.AddMessage(12);
			GameManager.levelManager.SendMessage("OnTimerOver",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		tutMgr.AddMessage(7);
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
		// reported.
		if(a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId,a_collider);
			m_gmpyManager.SequenceResult(true);
		}
	}
}
