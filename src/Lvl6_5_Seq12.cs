/*
 * Runs the base start and does nothing else of its own; TriggerSequenceEnd passes its result
 * straight to the gameplay manager, and pause, resume and end have empty bodies.
 */
using UnityEngine;

public class Lvl6_5_Seq12 : TPSGameplaySequence {
	
	public Lvl6_5_Seq12(){
	}
	
	public override void SequenceStart (SequenceData a_seqData ) {
		base.SequenceStart(a_seqData);
		
	}

	public override void SequenceEnd () 
	{
	
	}
	public override void SequencePause(){
	
	}
	public override void SequenceResume(){
	
	}
	public override void SequenceStartFromScratch(UnityEngine.Object a_gameData){
	
	}
	public override void TriggerSequenceEnd(bool result){
		m_gmpyManager.SequenceResult(result);
	}
}
