/*
 * A gameplay step that shows the player's target HUD and turns input and the GUI on at start, then
 * stays open. When TriggerSequenceEnd is called it logs the result and then passes it to the
 * gameplay manager.
 */
using UnityEngine;

public class Lvl6_5_Seq4 : TPSGameplaySequence {
	
	public Lvl6_5_Seq4(){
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
		Debug.Log("entered into end SEq4:"+result);
		m_gmpyManager.SequenceResult(result);
	}
}
