/*
 * Base class for gameplay levels. On Awake it binds to the GameplayManager on the same object, and
 * StartLevel starts gameplay either from supplied sequence data or from sequence 1. Update toggles
 * pause when the Pause button is pressed. Pause state lives in three places, Time.timeScale,
 * GameManager.isPause and the shared pause screen, and handlePause flips all three together. The
 * pause-menu handlers first unpause, then run OnGameLevelEnd, then hand control back to
 * GameManager, and hasEnded makes ExitLevel and application-pause handling ignore the level
 * afterwards.
 */
using UnityEngine;
using System.Collections;
using TELSALIA;

public abstract class GameLevel : LevelManager
,IPauseScreenHandler
{
	#region members
	public GameplayManager m_gameplayMgr;
	public string m_nextLevel;
	
	public GameObject playerRef;
	public bool hasEnded = false;
	public float m_showEndScreenDelay = 3.0f;
	
	#endregion
	
	#region private members
	private float m_timeScaleBeforePause;
	private bool m_inputManagerBeforePause;
	private bool m_guiManagerBeforePause;
	private bool m_exitingLevel;
	#endregion
	
	#region Unity Level Manager
	/// <summary>
	/// base.Awake must run first because it fills m_gameManager and m_pauseScreen. NullAssert only
	/// logs, so a missing GameplayManager is not stopped here.
	/// </summary>
	public override void Awake() {
		base.Awake();
		GameManager.fadeManager.StartFade(FadeType.FadeOut, null);
		m_gameplayMgr = GetComponent<GameplayManager>();
		TELSALIA.Utilities.NullAssert(m_gameplayMgr, "GameLevel : GameplayManager is null");
		m_gameplayMgr.InitializeGameplay(this);
		Debug.Log("GameLevel awake");		
	}
	
	#endregion
	public override void Start() {
		base.Start();
		
	}
	/// <summary>
	/// With no start data, gameplay starts at sequence 1 with null sequence data. Otherwise the
	/// sequence id and data come from a_startData, which has the same shape getSaveData produces.
	/// </summary>
	public override void StartLevel(LevelData a_startData) {
		base.StartLevel(a_startData);
		GameManager.guiManager.StartLevel();
		GameManager.fadeManager.StartFade(FadeType.FadeOut, null);
		
		// Start Gameplay
		if (a_startData != null) {
			m_gameplayMgr.m_StartSequence = a_startData.m_SequenceId;
			m_gameplayMgr.StartGameplay(a_startData.m_seqData);
		} else {
			m_gameplayMgr.m_StartSequence = 1;
			m_gameplayMgr.StartGameplay(null);
		}
	}
	public override void Update() {
		base.Update();
		if (m_inputManager.getButtonDown(GameButton.Pause)) {
			handlePause();	
		}
	}
	
	public virtual void FixedUpdate() {
	
	}
	
	public virtual void EndLevel() {
		m_gameplayMgr.EndGameplay();
		GameManager.guiManager.Enabled = false;
		if (m_inputManager != null) {
			m_inputManager.Enabled = false;
		}
		// GUI and input are off during the wait. WaitForSeconds uses scaled time, so a lowered
		// timeScale lengthens the delay.
		StartCoroutine(ShowGamePlayMenu());
	}
	
	public virtual void ExitLevel() {
		Debug.Log("Exiting level : " + hasEnded);
		// Stops a second ending once quit, restart or an earlier exit has already set hasEnded.
		if (hasEnded == true) {
			return;
		}
		OnGameLevelEnd();
		GameManager.gameManager.OnLevelComplete(m_nextLevel);
	}
	
	public virtual void OnGameLevelEnd() {
		hasEnded = true;
		m_inputManager.Enabled = false;
		if (m_gameManager.m_adAdapter != null) {
			m_gameManager.m_adAdapter.SendMessage("ResumeRefresh", SendMessageOptions.DontRequireReceiver);
		}
		GameManager.fadeManager.CancelAllFades();
		GameManager.guiManager.EndLevel();
		Assets.CoverSystem.CoverSystem.CoverUser.Detection.CoverDetector.ResetCoverObjectsCache();
	}
	
	/// <summary>
	/// This only ever pauses, never resumes. A pause from Unity opens the pause screen unless the
	/// level has ended, the pause screen is showing, the game is already paused or the gameplay
	/// manager disallows it.
	/// </summary>
	public virtual void OnApplicationPause(bool pause) {
		if (hasEnded || m_pauseScreen.isDisplayed == true) {
			return;
		}
		if (pause == true && m_gameManager.isPause == false && m_gameplayMgr.canPauseOnApplicationResume == true) {
			Debug.Log("Can pause on Application Resume");
			handlePause();
		}
	}
	
	IEnumerator ShowGamePlayMenu() {	
		yield return new WaitForSeconds(m_showEndScreenDelay);		
		showEndGamplayMenu();
	}
	
	protected void showEndGamplayMenu() {
		SetUICamera(GameManager.gameManager.m_PauseUICamera);
		if (m_gameManager.m_adAdapter != null) {
			m_gameManager.m_adAdapter.SendMessage("ResumeRefresh", SendMessageOptions.DontRequireReceiver);
		}
		// Unlike handlePause, this does not record m_timeScaleBeforePause, and it passes true to
		// DisplayPages where handlePause passes false.
		if (CanPause() == true) {	
			Time.timeScale = 0f;
			m_pauseScreen.DisplayPages(gameObject, true);
			m_gameManager.isPause = true;
		}
	}
	
	
	#region Pause Screen Interface

	/// <summary>
	/// While the game is paused, the ad adapter is told to resume refreshing; Resume tells it to
	/// pause again. DontRequireReceiver avoids an error when nothing handles the message.
	/// </summary>
	public override void Pause() {
		if (m_gameManager.m_adAdapter != null) {
			m_gameManager.m_adAdapter.SendMessage("ResumeRefresh", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public override void Resume() {
		if (m_gameManager.m_adAdapter != null) {
			m_gameManager.m_adAdapter.SendMessage("PauseRefresh", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public sealed override bool CanPause() {
		return true;
	}
	
	public override LevelData getSaveData() {
		m_lvlData = new LevelData();
		m_lvlData.m_SequenceId = m_gameplayMgr.currentSequenceId;
		m_lvlData.m_seqData = m_gameplayMgr.getSaveData();
		return m_lvlData;
	}
	
	public override bool setLoadData(LevelData a_loadData) {
		return base.setLoadData(a_loadData);
	}
	
	/// <summary>
	/// Toggles on GameManager.isPause. Pausing saves the current timeScale, mutes sound, switches
	/// to the pause camera and freezes time. Resuming restores the level camera, sound and time,
	/// then hides the pages.
	/// </summary>
	private void handlePause() {
		if (m_gameManager.isPause == false) {
			if (CanPause() == true) {
				m_inputManagerBeforePause = m_inputManager.Enabled;
				soundManager.Mute();
				SetUICamera(m_pauseScreen.m_pauseCamera);
				m_pauseScreen.DisplayPages(gameObject, false);
				m_timeScaleBeforePause = Time.timeScale;
				Time.timeScale = 0f;
				m_gameManager.isPause = true;
				Pause();
			}
		} else {
			Debug.Log("Resuming");
			SetUICamera(m_levelUICamera);
			soundManager.Unmute();
			// A saved scale of 0 (the field's default when the end menu paused without recording
			// one) would leave the game frozen, so 1 is used instead. A saved 0.5 comes back as
			// 0.5.
			if (m_timeScaleBeforePause > 0) {
				Time.timeScale = m_timeScaleBeforePause;
			} else {
				Time.timeScale = 1f;
			}
			m_pauseScreen.HidePages();
			m_gameManager.isPause = false;
			Resume();
		}
		
	}
	
	#endregion
	#region PauseScreen Menu Functions
	public void OnLoadGame() {
		TELSALIA.Utilities.Assert("On Pause Load");
	}
	
	public void OnOptions() {
		TELSALIA.Utilities.Assert("OnPauseOption");
	}
	
	/// <summary>
	/// hasEnded is set first so ExitLevel and OnApplicationPause ignore the level from here on. If
	/// the game is paused, handlePause restores sound, time and camera before OnGameLevelEnd runs.
	/// </summary>
	public void OnQuitGame() {
		hasEnded = true;
		TELSALIA.Utilities.Assert("OnPauseQuit");
		if (m_gameManager.isPause == true) {
			handlePause();
		}
		else {
			Time.timeScale = 1.0f;
		}
		OnGameLevelEnd();
		GameManager.gameManager.QuitLevel();
	}
	
	/// <summary>
	/// Same ordering as OnQuitGame, but the restart uses the gameplay manager's checkpoint data.
	/// </summary>
	public void OnRestartCheckpoint() {
		TELSALIA.Utilities.Assert("OnPauseRestartCheckpoint");
		hasEnded = true;
		if (m_gameManager.isPause == true) {
			handlePause();	
		} else {
			Time.timeScale = 1.0f;
		}
		OnGameLevelEnd();
		TELSALIA.Utilities.Assert("Will try to start from Checkpoint : " + m_gameplayMgr.CheckpointSequenceData.m_SequenceId);
		GameManager.gameManager.RestartLevel(m_gameplayMgr.CheckpointSequenceData);
	}
	
	public void OnRestartLevel() {
		hasEnded = true;
		TELSALIA.Utilities.Assert("OnPauseRestartLevel");
		if (m_gameManager.isPause == true) {
			handlePause();
		} else {
			Time.timeScale = 1.0f;
		}
		OnGameLevelEnd();
		// Passes null rather than checkpoint data.
		GameManager.gameManager.RestartLevel(null);	
	}
	
	public void OnResumeGame() {
		TELSALIA.Utilities.Assert("OnPauseResume");
		if (m_gameManager.isPause == true) {
			handlePause();
		} else {
			Time.timeScale = 1.0f;	
		}
	}
	
	private void OnSaveGame() {
		TELSALIA.Utilities.Assert("OnPauseSave");
	}
	
	#endregion
}
