/*
 * After the base start, this gameplay step passes false to the holstering toggle, enables input
 * and the GUI and calls relocatePlayer. It waits for TriggerSequenceEnd to send a result. The save
 * data is the base data extended with the player position.
 */
using UnityEngine;

public class Lvl6_6_Seq4 : TPSGameplaySequence {

	bool movieStarted;
	bool isEnd;
	float timeToWait = 200.0f;
	float timeBeforeMovie = 10;
	public Lvl6_6_Seq4(){
	}
	
	public override void SequenceStart (SequenceData a_seqData ) {
		base.SequenceStart(a_seqData);
		TPSController._state.m_weaponManager.ToggleHolstering(false);
		GameManager.inputManager.Enabled = true;
		GameManager.guiManager.Enabled = true;
		relocatePlayer();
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
		// Key "playerpos" holds the player's current position; this works only while the level
		// manager is a GameLevel.
		_seqData.AddData("playerpos",(GameManager.levelManager as GameLevel).playerRef.transform.position);		
		return _seqData;
	}
	public override bool setLoadData(LevelData a_loadData)	{		
		return base.setLoadData(a_loadData);
	}
}
