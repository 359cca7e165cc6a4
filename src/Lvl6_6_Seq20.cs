/*
 * A gameplay step that, after the base start, passes false to the holstering toggle, enables input
 * and the GUI, calls relocatePlayer and then moves the camera along camPath. The step stays open
 * until TriggerSequenceEnd reports a result. Saving adds the player position to the base data.
 */
using UnityEngine;

public class Lvl6_6_Seq20 : TPSGameplaySequence {

	bool movieStarted;
	bool isEnd;
	float timeToWait = 200.0f;
	float timeBeforeMovie = 10;
	/// <summary>
	/// Path the camera follows in ShowSomePath. It must be assigned before the step starts.
	/// </summary>
	public iTweenPath camPath;
	public Lvl6_6_Seq20(){
	}
	
	public override void SequenceStart (SequenceData a_seqData ) {
		base.SequenceStart(a_seqData);
		TPSController._state.m_weaponManager.ToggleHolstering(false);
		GameManager.inputManager.Enabled = true;
		GameManager.guiManager.Enabled = true;
		relocatePlayer();
		// The camera move starts after relocatePlayer, so the path plays with the player already
		// in place.
		ShowSomePath();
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
		// Stored as "playerpos"; the level manager must be a GameLevel here.
		_seqData.AddData("playerpos",(GameManager.levelManager as GameLevel).playerRef.transform.position);		
		return _seqData;
	}
	public override bool setLoadData(LevelData a_loadData)	{		
		return base.setLoadData(a_loadData);
	}
	
	void ShowSomePath()	{
	 	// Each call adds a new provider component to the game camera's object and sets it up
	 	// before the request. The path runs for 10 seconds and eases out on a cubic curve.
	 	iTweenPathCameraProvider pathBasedProvider =  CameraController.gameCamera.transform.gameObject.AddComponent<iTweenPathCameraProvider>();
		pathBasedProvider.m_path=camPath;
		pathBasedProvider.m_pathTime=10.0f;
		pathBasedProvider.m_easeType=iTween.EaseType.easeOutCubic;
		// The provider is configured before this request, so it already has its path, timing and
		// easing when the change is asked for.
		ProviderController.providerControl.RequestChangeCameraProvider(pathBasedProvider);
		
	}
}
