/*
 * Base class for every scene's manager. Awake registers with GameManager, resets time, initialises
 * input and shows the level UI camera. Subclasses supply pausing and save data.
 */
using UnityEngine;
using TELSALIA;

public abstract class LevelManager : MonoBehaviour {
	public string levelName;
	public Camera m_levelUICamera;
	public InputManager m_inputManager;
	public HypeSoundManager soundManager;
	
	protected PauseUIPageController m_pauseScreen;
	protected Camera m_currcamera;
	protected LevelData m_lvlData;
	protected GameManager m_gameManager;
	
	#region Unity Level Manager
	public virtual void OnEnable() {
		gameObject.tag = "SceneManager";
	}
	
	/// <summary>
	/// timeScale is reset to 1 because GameLevel sets it to 0 while paused, and a new scene would
	/// otherwise start frozen.
	/// </summary>
	public virtual void Awake() {
		m_gameManager = GameManager.gameManager;
		m_gameManager.RegisterLevelManager(this);
		
		// Logs the message and calls Debug.Break when the camera is missing.
		TELSALIA.Utilities.NullAssertBreak(m_levelUICamera, "UI Camera is not setup for the level : "  + levelName);
		
		if (m_inputManager != null) {
			m_inputManager.Initialize();
		}
		m_pauseScreen = m_gameManager.m_pauseScreen;
		
		Time.timeScale = 1.0f;
		SetUICamera(m_levelUICamera);
	}
	
	public virtual void StartLevel(LevelData a_startData) {
		if (soundManager != null) {
			soundManager.StartLevel();
		}
	}
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
	
	}
	#endregion
	
	/// <summary>
	/// Disables the previous camera and then enables the new one, so passing the current camera
	/// again leaves it on.
	/// </summary>
	protected bool SetUICamera(Camera a_UICamera) {
		// Store current camera and toggle a_UICamera
		Camera prevCamera = m_currcamera;
		m_currcamera = a_UICamera;
		if (prevCamera != null) prevCamera.enabled = false;
		m_currcamera.enabled = true;
		return true;	
	}
	
	public abstract void Pause();
	public abstract void Resume();
	public abstract bool CanPause();
	
	#region Save System
	/// <summary>
	/// By default nothing is saved, and setLoadData accepts any data.
	/// </summary>
	public virtual LevelData getSaveData() {
		return new LevelData();
	}
	
	public virtual bool setLoadData(LevelData a_loadData) {
		return true;
	}
	#endregion
	
}
