/*
 * Gameplay sequence that equips the weapon, places the player, logs any saved position and then
 * asks the gameplay manager to resave checkpoint data. It reports no result at start. It can also
 * fly the game camera along an iTween path, and it saves the player's position under "playerpos".
 */
using UnityEngine;
using PowerUI;
public class Lvl6_3_Seq5 : TPSGameplaySequence
{
	bool movieStarted = false;	
	bool isEnd = false;
    public GameObject player;
    public Transform m_camViewTarget;
	public Transform m_camPathTarget;
	public iTweenPath m_path;
	public string _movieName = string.Empty;
	private float timeToWait = 200.0f;
	private float timeBeforeMovie = 10.0f;
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
        TPSController._state.m_weaponManager.ToggleHolstering(true);
        // relocatePlayer is called before load data is read, so the logged position is not used
        // for placement here.
        relocatePlayer();

        //Load Data
        if (a_seqData != null) {
            a_seqData.DeSerializeData();
            Debug.Log("Loaded data : " + a_seqData.GetData("playerpos"));
                                    
        } else {
            Debug.Log("No load data");
            
        }

        // The resave runs whether or not load data was present.
        m_gmpyManager.ResaveCheckpointData();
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
    
    void ShowSomePath()
	{
		// Each call adds a new provider component to the game camera. The provider looks at
		// m_camViewTarget while following m_path for 10 seconds with cubic ease-out, once
		// ProviderController accepts the change.
		iTweenPathCameraProvider pathProvider = CameraController.gameCamera.gameObject.AddComponent<iTweenPathCameraProvider>();
		pathProvider.m_lookTarget = m_camViewTarget;
		pathProvider.m_path = m_path;
		pathProvider.m_pathTime = 10.0f;
		pathProvider.m_easeType = iTween.EaseType.easeOutCubic;
		
		ProviderController.providerControl.RequestChangeCameraProvider(pathProvider);
	}
	
    ////////////Save/Load Data Functions//////////////////

    public override SequenceData getSaveData(){
        SequenceData data = base.getSaveData();
        data.AddData("playerpos", (GameManager.levelManager as GameLevel).playerRef.transform.position);
        Debug.Log("Player Position Saved - Seq 5");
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

    //Save current player position
    private void SavePlayerPosition(){
        SequenceData data = base.getSaveData();
        data.AddData("playerpos", (GameManager.levelManager as GameLevel).playerRef.transform.position);
    }
    

}
