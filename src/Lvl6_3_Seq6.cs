/*
 * Gameplay sequence that equips the weapon and reports success as soon as it starts, leaving input
 * and the GUI untouched. Saving adds the player's position under "playerpos", and
 * HandlePlayerRelocation moves the player back to such a saved position.
 */
using UnityEngine;
using PowerUI;
public class Lvl6_3_Seq6 : TPSGameplaySequence
{
	bool movieStarted = false;	
	bool isEnd = false;
	public string _movieName = string.Empty;
	private float timeToWait = 200.0f;
	private float timeBeforeMovie = 10.0f;
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);

        TPSController._state.m_weaponManager.ToggleHolstering(true);

        m_gmpyManager.SequenceResult(true);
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
        SequenceData data = base.getSaveData();
        data.AddData("playerpos", (GameManager.levelManager as GameLevel).playerRef.transform.position);
        return data;
    }

    public override bool setLoadData(LevelData a_loadData){
        return base.setLoadData(a_loadData);
    }

    private void HandlePlayerRelocation(SequenceData a_seqData)
    {
        // The cast requires a Vector3 stored under "playerpos"; any other value makes it throw.
        Vector3 playerPos = (Vector3)a_seqData.GetData("playerpos");
        relocatePlayer(playerPos);
    }
}
