/*
 * Gameplay sequence that enables input and the GUI, places the player and restores two pieces of
 * level state. These are the red, green, blue and bag values in objectList, and the CCTV camera
 * IDs. On save it writes the player position, objectList and a freshly refreshed camStatus under
 * "playerpos", "prisonObjects" and "prisonCams". It reports no result at start, and pause, resume
 * and scratch starts only log.
 */
using UnityEngine;
using PowerUI;
public class Lvl6_3_Seq8 : TPSGameplaySequence
{
    public ObjectStatusMap objectList;
    public CCTVcamStateManagerScript camManager;
	bool movieStarted = false;	
	bool isEnd = false;
	public string _movieName = string.Empty;
	private float timeToWait = 200.0f;
	private float timeBeforeMovie = 10.0f;
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);

        // Unlike the other sequences here, holstering is toggled with false.
        TPSController._state.m_weaponManager.ToggleHolstering(false);
        GameManager.inputManager.Enabled = true;
        GameManager.guiManager.Enabled = true;

        relocatePlayer();
        
        if (a_seqData != null)
        {
            a_seqData.DeSerializeData();
            Debug.Log("Loaded data : " + a_seqData.GetData("playerpos"));
            //Set saved Object colour
            ObjectStatusMap dataCopy;
            // A missing "prisonObjects" entry leaves objectList as it was.
            object objects = m_loadedData.GetData("prisonObjects");
            if (objects != null) {
                dataCopy = (ObjectStatusMap)objects;
                objectList.red = dataCopy.red;
                objectList.green = dataCopy.green;
                objectList.blue = dataCopy.blue;
                objectList.bag = dataCopy.bag;
                Debug.Log("Loaded Objects: " + dataCopy.red + " || " + dataCopy.green + " || " + dataCopy.blue + " || " + dataCopy.bag);
            }
            
            //Set saved CCTV Cam Positions
            CCTV_StatusMap camsCopy;
            object cam = m_loadedData.GetData("prisonCams"); 
            if (cam != null) {
                camsCopy = ((CCTV_StatusMap)cam);
                // Saved IDs are written to both each camera and camStatus. The loop bound is
                // camStatus.camList.Length, so CamList and the saved list must be at least that
                // long.
                for (int i = 0; i < camManager.camStatus.camList.Length; i++) {
                    Debug.Log("Recall Cam: " + i + " --> " + camsCopy.camList[i]);
                    camManager.CamList[i].camUniqueID = camsCopy.camList[i];
                    camManager.camStatus.camList[i] = camsCopy.camList[i];
                }
            }
        }
        else
        {
            Debug.Log("No load data");
            
            // A fresh start sets every object value to 1 and records the cameras' current IDs as
            // the defaults to save.
            objectList.red = 1;
            objectList.green = 1;
            objectList.blue = 1;
            objectList.bag = 1;
            
            //Save default Cam Positions
            for (int i = 0; i < camManager.CamList.Length; i++) {
                Debug.Log("Cam: " + i + " --> " + camManager.CamList[i].camUniqueID);
                camManager.camStatus.camList[i] = camManager.CamList[i].camUniqueID;
            }
        }
       
	}
	
	public override void SequenceEnd()
	{
        Debug.Log ("Seq 8 End");
	}
	
	public override void SequencePause()
	{
        Debug.Log("Seq 8 Pause");
	}
	
	public override void SequenceResume()
	{
        Debug.Log("Seq 8 Resume");
	}
	
	public override void SequenceStartFromScratch(UnityEngine.Object a_gameData)
	{
        Debug.Log("Seq 8 Start From Scratch");           
        
	}
	
	public override void TriggerSequenceEnd(bool result)
	{
		m_gmpyManager.SequenceResult( result );
	}

    ////////////Save/Load Data Functions//////////////////

    public override SequenceData getSaveData(){
        SequenceData data = base.getSaveData(); 
        Debug.Log("Storing Player position at : " + (GameManager.levelManager as GameLevel).playerRef.transform.position);
        data.AddData("playerpos", (GameManager.levelManager as GameLevel).playerRef.transform.position);
        data.AddData("prisonObjects", objectList);
        // Cameras are refreshed before camStatus is added, so the save holds their current state.
        RequestUpdatedCamData();
        data.AddData("prisonCams", camManager.camStatus);
        return data;
    }

    public override bool setLoadData(LevelData a_loadData){
        return base.setLoadData(a_loadData);
    }
    
    private void HandlePlayerRelocation(SequenceData a_seqData)
    {
        Vector3 playerPos = (Vector3)a_seqData.GetData("playerpos");
        relocatePlayer(playerPos);
    }
    
    private Vector3 GetPlayerPosition(SequenceData a_seqData)
    {
        // The cast needs a Vector3 under "playerpos"; any other value throws.
        Vector3 currentPosition = (Vector3)a_seqData.GetData("playerpos");
        return currentPosition;
    }

    private void SetPlayerToLastPosition(SequenceData a_seqData)
    {
        // Reads from m_loadedData, not from its parameter, and leaves the player in place if no
        // position was saved.
        if(m_loadedData == null){
            return;
        }
        object dataCopy = m_loadedData.GetData("playerpos");
        if (dataCopy != null) {
            relocatePlayer((Vector3)dataCopy);
        } else {
            Debug.Log("No Data Found");
        }
    }
    
    //Save current player position
    private void SavePlayerPosition(){
        SequenceData data = base.getSaveData();
        data.AddData("playerpos", (GameManager.levelManager as GameLevel).playerRef.transform.position);
    }
    
    //Should be called to update all data
    public void SaveLevelData(){
        m_gmpyManager.ResaveCheckpointData();
    }
    
    //Should be called to update values in 'camStatus'
    public void RequestUpdatedCamData(){
        camManager.UpdateValues();
    }
}
