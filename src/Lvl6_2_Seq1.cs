/*
 * Opening step of the level's sequence chain. On start it enables the GUI and input and reports
 * success to the gameplay manager straight away, so the step completes within the same call.
 */
using UnityEngine;

public class Lvl6_2_Seq1 : GameplaySequence 
{
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		
		GameManager.guiManager.Enabled = true;
		GameManager.inputManager.Enabled = true;
		Debug.Log("Sequence1 - Movie starts");
		m_gmpyManager.SequenceResult(true);
		
	}
	public override void SequenceEnd(){
		Debug.Log ("Sequence1 - Movie End");

	}
	
	public override void SequencePause(){ }
	public override void SequenceResume(){ }
	public override void SequenceStartFromScratch(Object a_gameData){ }
	public override void TriggerSequenceEnd(bool result) { }
}
