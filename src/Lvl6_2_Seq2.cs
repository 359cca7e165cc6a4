/*
 * Runs an in-game cut-scene step. On start it hands the camera to a linear iTween path that looks
 * at the player, queues tutorial messages 0 to 4 in order, and reports success after m_timeTillEnd
 * seconds. The camera path time and the wait both use m_timeTillEnd, so the camera move and the
 * step end at the same time.
 */
using UnityEngine;
using System.Collections;

public class Lvl6_2_Seq2 : GameplaySequence {

	public TutorialMassageManager	tutMgr;
	public iTweenPath startCamPath;
	public float m_timeTillEnd = 2;

	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);

		Debug.Log ("In-Game Cut-scene starts");
		iTweenPathCameraProvider camProvider = CameraController.gameCamera.gameObject.AddComponent<iTweenPathCameraProvider>();
		camProvider.m_path = startCamPath;
		camProvider.m_easeType = iTween.EaseType.linear;
		camProvider.m_lookTarget = (GameManager.levelManager as GameLevel).playerRef.transform;
		camProvider.m_pathTime = m_timeTillEnd;
		// The completion callback only logs. The step is ended by the WaitForTime coroutine, not
		// by the path.
		camProvider.m_onPathComplete = onCameraPathComplete;
		ProviderController.providerControl.RequestChangeCameraProvider(camProvider);

		tutMgr.AddMessage(0);
		tutMgr.AddMessage(1);
		tutMgr.AddMessage(2);
		tutMgr.AddMessage(3);
		tutMgr.AddMessage(4);
	
		StartCoroutine (WaitForTime());
	}
	
	public override void SequenceEnd(){ 
		Debug.Log ("In-Game Cut-scene Ends");
	}
	
	public override void SequencePause(){ }
	public override void SequenceResume(){ }
	public override void SequenceStartFromScratch(Object a_gameData){ }
	public override void TriggerSequenceEnd(bool result) { }

	/// <summary>
	/// WaitForSeconds counts scaled time, so any change to timeScale stretches or shortens this
	/// wait.
	/// </summary>
	IEnumerator WaitForTime()
	{
		yield return new WaitForSeconds(m_timeTillEnd);
        m_gmpyManager.SequenceResult(true);

	}

	void onCameraPathComplete()
	{
		Debug.Log("Camera path is complete");
	}
}
