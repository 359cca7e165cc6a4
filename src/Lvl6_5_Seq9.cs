/*
 * A gameplay step that finishes inside its own start. It shows the target HUD, turns on input and
 * the GUI, and then reports success straight away, so the player keeps control as the level moves
 * on.
 */
using UnityEngine;

public class Lvl6_5_Seq9 : TPSGameplaySequence {
	
	public Lvl6_5_Seq9(){
	}
	
	public override void SequenceStart (SequenceData a_seqData ) {
		base.SequenceStart(a_seqData);
		TPSController._state.m_playerTargetHud.isActive=true;
		GameManager.inputManager.Enabled = true;
		GameManager.guiManager.Enabled = true;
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
