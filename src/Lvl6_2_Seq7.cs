/*
 * Chase step. On start it destroys the counter object, activates the chase object, queues messages
 * 10 and 11, and marks both the pickup and the thug car. On a fresh start, but not a continued
 * one, it moves the player car to playerLoc. A car-tagged collider that enters a sequence trigger
 * reports success.
 */
using UnityEngine;

public class Lvl6_2_Seq7 : GameplaySequence {
	
	public GUICounter txtCounter;
	public GUIEvents txtEvents;
	public GUIMission txtMission;
	public PickUpMarker _marker;
	public Transform _PickupObject;
	public Transform _ThugCarObject;
	public GameObject chase;
	public Transform[] _thug;

	public TutorialMassageManager	tutMgr;
	public Transform playerLoc;

	public override void SequenceStart(SequenceData a_seqData)
	{
		// The counter is destroyed before the base start runs, so this step never reads it.
		Destroy(txtCounter.gameObject);
		
		base.SequenceStart(a_seqData);
		tutMgr.AddMessage(10);
		tutMgr.AddMessage(11);
		chase.active = true;
		_marker.AddMarker (_PickupObject, MarkerType.PICK_UP);
		_marker.AddMarker (_ThugCarObject, MarkerType.THUG_CAR);
		
		if(!m_isContinuedSequence)
			RelocateCar();
	}
	
	public override void SequenceEnd(){ 
		
	}
	
	public override void SequencePause(){ }
	public override void SequenceResume(){ }
	public override void SequenceStartFromScratch(Object a_gameData){ }
	public override void TriggerSequenceEnd(bool result) { }
	
	public override void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		if(a_collider.gameObject.tag == "car")
		{
			base.OnSequenceTriggerEnter(a_triggerId,a_collider);
			m_gmpyManager.SequenceResult(true);
		}
	}

	/// <summary>
	/// Only position and rotation are copied; the car's rigidbody velocity is left unchanged.
	/// </summary>
	void RelocateCar()
	{
		Transform _playerTransform = (GameManager.levelManager as GameLevel).playerRef.transform;
		
		_playerTransform.position = playerLoc.position;
		_playerTransform.rotation = playerLoc.rotation;			
		
	}
}
