/*
 * Gameplay sequence that re-enables input and the GUI and equips the weapon, but reports no result
 * when it starts. It ends only when TriggerSequenceEnd forwards a result to the gameplay manager.
 */
using UnityEngine;
using PowerUI;
public class Lvl6_3_Seq3 : TPSGameplaySequence
{
	bool movieStarted = false;	
	bool isEnd = false;
    public GameObject player;
	public string _movieName = string.Empty;
	private float timeToWait = 200.0f;
	private float timeBeforeMovie = 10.0f;
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);

        GameManager.inputManager.Enabled = true;
        GameManager.guiManager.Enabled = true;
        TPSController._state.m_weaponManager.ToggleHolstering(true);

        Debug.Log(name);
	}
	
	public override void SequenceEnd()
	{
	}
	
	public override void SequencePause()
	{
	}
	
	public override void SequenceResume()
	{
	}
	
	public override void SequenceStartFromScratch(UnityEngine.Object a_gameData)
	{
	}    

	public override void TriggerSequenceEnd(bool result)
	{
		m_gmpyManager.SequenceResult( result );
	}
	
    ////////////Save/Load Data Functions//////////////////

    public override SequenceData getSaveData(){
        // Save data is the base data plus the player's current position under "playerpos".
        SequenceData data = base.getSaveData();
        data.AddData("playerpos", (GameManager.levelManager as GameLevel).playerRef.transform.position);
        return data;
    }

    public override bool setLoadData(LevelData a_loadData){
        return base.setLoadData(a_loadData);
    }
}
