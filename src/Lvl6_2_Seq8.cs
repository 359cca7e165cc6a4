/*
 * Closing movie step. m_endWait seconds after start (2 by default), it sends OnTimerOver to the
 * level manager instead of reporting a sequence result.
 */
using UnityEngine;
using System.Collections;

public class Lvl6_2_Seq8 : GameplaySequence 
{
	public float m_endWait = 2f;
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		
		Debug.Log("Sequence8 - Movie starts");
		StartCoroutine(EndInTime(m_endWait));
	}
	public override void SequenceEnd(){
		Debug.Log ("Sequence8 - Movie Ends");
	}
	
	public override void SequencePause(){ }
	public override void SequenceResume(){ }
	public override void SequenceStartFromScratch(Object a_gameData){ }
	public override void TriggerSequenceEnd(bool result) { }
	
	IEnumerator EndInTime(float time)
	{
		yield return new WaitForSeconds(time);
		// DontRequireReceiver means no error is raised if nothing handles OnTimerOver.
		GameManager.levelManager.SendMessage("OnTimerOver", SendMessageOptions.DontRequireReceiver);
	}
}
