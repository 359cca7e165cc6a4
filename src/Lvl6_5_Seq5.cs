/*
 * A gameplay step that shows the player's target HUD and enables input and the GUI when it starts.
 * It then stays open until a call to TriggerSequenceEnd hands the result to the gameplay manager.
 */
using UnityEngine;

public class Lvl6_5_Seq5 : TPSGameplaySequence {
	
	public Lvl6_5_Seq5(){
	}
	
	public override void SequenceStart (SequenceData a_seqData ) {
		base.SequenceStart(a_seqData);
		TPSController._state.m_playerTargetHud.isActive=true;
		GameManager.inputManager.Enabled = true;
		GameManager.guiManager.Enabled = true;
		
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
