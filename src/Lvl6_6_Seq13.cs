/*
 * A gameplay step that sets the player up and ends in one call. After the base start it passes
 * false to the holstering toggle, enables input and the GUI, calls relocatePlayer and then reports
 * success. Saving adds the player position.
 */
using UnityEngine;

public class Lvl6_6_Seq13 : TPSGameplaySequence {

	
	bool movieStarted;
	bool isEnd;
	float timeToWait = 200.0f;
	float timeBeforeMovie = 10;
	public Lvl6_6_Seq13(){
	}
	
	public override void SequenceStart (SequenceData a_seqData ) {
		base.SequenceStart(a_seqData);
		TPSController._state.m_weaponManager.ToggleHolstering(false);
		GameManager.inputManager.Enabled = true;
		GameManager.guiManager.Enabled = true;
		relocatePlayer();
		// Ending here, after relocatePlayer, means the step finishes within SequenceStart once the
		// player has been placed.
		TriggerSequenceEnd(true);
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
	
	public override SequenceData getSaveData()	{
	
		SequenceData _seqData=base.getSaveData();		
		// Saved under "playerpos"; the cast needs a GameLevel as the level manager.
		_seqData.AddData("playerpos",(GameManager.levelManager as GameLevel).playerRef.transform.position);		
		return _seqData;
	}
	public override bool setLoadData(LevelData a_loadData)	{		
		return base.setLoadData(a_loadData);
	}
}
