/*
 * A gameplay step that gives control back to the player and moves on at once. SequenceStart shows
 * the player's target HUD, turns input and the GUI on, and then reports success in the same call.
 */
using UnityEngine;

public class Lvl6_5_Seq3 : TPSGameplaySequence {
	
	public Lvl6_5_Seq3(){
	}
	
	public override void SequenceStart (SequenceData a_seqData ) {
		base.SequenceStart(a_seqData);
		TPSController._state.m_playerTargetHud.isActive=true;
		GameManager.guiManager.Enabled = true;
		GameManager.inputManager.Enabled = true;
		GameManager.guiManager.Enabled = true;
		// Success is reported at the end of SequenceStart, so the next step begins with HUD, input
		// and GUI already on.
		m_gmpyManager.SequenceResult(true);
		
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
