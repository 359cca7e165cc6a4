/*
 * Gameplay sequence that restores CCTV camera IDs from saved data and writes them out again when
 * the game saves. It reports no result at start and ignores pause and resume, so completion comes
 * only through TriggerSequenceEnd.
 */
using UnityEngine;
using PowerUI;
public class Lvl6_3_Seq10 : TPSGameplaySequence
{
    public CCTVcamStateManagerScript camManager;
	bool movieStarted = false;	
	bool isEnd = false;
	public string _movieName = string.Empty;
	private float timeToWait = 200.0f;
	private float timeBeforeMovie = 10.0f;
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);

        if (a_seqData != null)
        {
            a_seqData.DeSerializeData();
            
            //Set saved CCTV Cam Positions
            CCTV_StatusMap dataCopy;
            // Saved IDs are copied into both each camera's camUniqueID and camStatus. The loop
            // runs over camStatus.camList, so CamList and the saved list need at least that many
            // entries.
            object cam = m_loadedData.GetData("prisonCams"); 
            if (cam != null) {
                dataCopy = ((CCTV_StatusMap)cam);
                for (int i = 0; i < camManager.camStatus.camList.Length; i++) {
                    camManager.CamList[i].camUniqueID = dataCopy.camList[i];
                    camManager.camStatus.camList[i] = dataCopy.camList[i];
                }
            }
        }
        else
        {
            //Save default Cam Positions
            for (int i = 0; i < camManager.CamList.Length; i++) {
                // With no saved data, camStatus is filled from the cameras' current IDs, so the
                // next save has values to write.
                camManager.camStatus.camList[i] = camManager.CamList[i].camUniqueID;
            }
        }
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
        // The cameras are refreshed first, so the stored camStatus reflects their current state.
        RequestUpdatedCamData();
        data.AddData("prisonCams", camManager.camStatus);
        return data;
    }

    public override bool setLoadData(LevelData a_loadData){
        return base.setLoadData(a_loadData);
    }
    
    //Should be called to update values in 'camStatus'
    public void RequestUpdatedCamData(){
        camManager.UpdateValues();
    }
}
