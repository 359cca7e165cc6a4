/*
 * A gameplay step that passes false to the holstering toggle and turns input and the GUI on, but
 * with the movement axis and the Fire1 button switched off. It then calls relocatePlayer and
 * queues tutorial message 0, and waits for TriggerSequenceEnd. Saving adds the player position.
 */
using UnityEngine;

public class Lvl6_6_Seq7 : TPSGameplaySequence {

	bool movieStarted;
	bool isEnd;
	/// <summary>
	/// Public field that must be assigned before start, since SequenceStart calls it without a null
	/// check.
	/// </summary>
	public TutorialMassageManager msgManager;
	float timeToWait = 200.0f;
	float timeBeforeMovie = 10;
	public Lvl6_6_Seq7(){
	}
	
	public override void SequenceStart (SequenceData a_seqData ) {
		base.SequenceStart(a_seqData);
		TPSController._state.m_weaponManager.ToggleHolstering(false);
		GameManager.inputManager.Enabled = true;
		// Input as a whole is enabled first, then movement and Fire1 are turned off one by one, so
		// other controls stay usable.
		GameManager.inputManager.setAxisState(GameJoystick.Movement,false);
		GameManager.inputManager.setButtonState( GameButton.Fire1,false);
		GameManager.guiManager.Enabled = true;
		relocatePlayer();
		msgManager.AddMessage(0);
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
		// Stored under "playerpos"; the cast requires a GameLevel level manager.
		_seqData.AddData("playerpos",(GameManager.levelManager as GameLevel).playerRef.transform.position);		
		return _seqData;
	}
	public override bool setLoadData(LevelData a_loadData)	{		
		return base.setLoadData(a_loadData);
	}
}
