/*
 * Persistent hub that keeps the shared managers in statics and drives every scene change. Awake
 * creates or finds those managers, and Start initializes saving and loads the first scene, or in
 * debug mode moves straight to a chosen level. MoveToLevel clears the current level and loads the
 * target scene, either directly or through the loading scene. When a scene arrives,
 * OnLevelWasLoaded looks up its Level, attaches the level manager that registered itself, restarts
 * the ad adapter on a change of level type, and starts the level after a delay with the stored
 * LevelData. Quit, restart and completion first fade to black, then move on from the fade
 * callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TELSALIA;

public class GameManager : MonoBehaviour
{
	/* STATICS */
	#region STATICS
	private static GameManager 		m_gameManager = null;
	private static SettingsManager 	m_settingsManager;
	private static UnlocksManager 	m_unlocksManager;
	private static GUIManager		m_guiManager;
	private static FadeManager		m_fadeManager;
	private static LevelManager 	m_levelManager;
	public  static SaveManager 		m_saveManager;
	private static InputManager		m_inputManager;
	#endregion

	/* SERIALGIZABLES */
	#region SERIALIZABLES
	public Level[] 				m_gameLevels;
	/// <summary>
	/// Read only in debug mode, as the sequence id of the LevelData built there.
	/// </summary>
	public int					m_StartSequence = 1;
	public float				m_levelStartDelay = 2;
	/// <summary>
	/// Build index loaded at startup; in debug mode it is the levelId looked up instead.
	/// </summary>
	public int					m_StartLevel = 1;
	public string				m_MainMenuLevelName = "4_MainMenu";
	/// <summary>
	/// A loaded scene with this name receives m_loadingLevelData instead of m_levelData when it
	/// starts.
	/// </summary>
	public string				m_LoadingLevelName = "4_MainMenu";
	public bool					m_DebugMode;
	public bool					m_isEnableAd = true;
	public PauseUIPageController m_pauseScreen;
	public Camera				m_PauseUICamera;
	/// <summary>
	/// Receives PauseRefresh and ResumeRefresh messages; it is deactivated in Awake when ads are
	/// off.
	/// </summary>
	public GameObject			m_adAdapter;
	public bool					m_disableSleep = true;
	#endregion
	
	/* Unserialized */
	#region UNSERIALIZED
	private Level 				m_currentLevel;
	/// <summary>
	/// Level left by the last MoveToLevel; its type decides whether the ad adapter is restarted.
	/// </summary>
	private Level				m_prevLevel;
	private LevelManager 		m_currentLvlMgr;
	private LevelData			m_levelData;
	/// <summary>
	/// Lives for the whole run; its "lvlName" entry carries the target level name into the loading
	/// scene.
	/// </summary>
	private LevelData			m_loadingLevelData;
	/// <summary>
	/// Target stored by QuitLevel, RestartLevel and OnLevelComplete, then loaded once the fade
	/// completes.
	/// </summary>
	private string				m_levelToLoad;
	
	private bool				m_Playable = true;
	#endregion
	
	/* STATIC PROPS */
	#region STATIC-PROPS
	public static GameManager gameManager
	{
		get{return m_gameManager;}
	}
	
	public static SettingsManager settingsManager
	{
		get{return m_settingsManager;}
	}
	
	public static UnlocksManager unlocksManager
	{
		get{return m_unlocksManager;}
	}
	
	public static GUIManager guiManager
	{
		get{return m_guiManager;}
	}
	
	public static FadeManager fadeManager
	{
		get{return m_fadeManager;}
	}
	
	public static LevelManager levelManager
	{
		get{return m_levelManager;}
	}
	
	public static SaveManager saveManager
	{
		get{return m_saveManager;}
	}
	
	public static InputManager inputManager
	{
		get{return m_inputManager;}
	}
	#endregion
	
	public bool isPause{set;get;}
	
	/* METHODS */
	#region METHODS
	
	/* MAIN */
	#region MAIN
	
	void OnEnable()
	{
		// The static instance is taken on enable, so a later-enabled instance replaces it.
		m_gameManager = this;
        Debug.Log("Enabled");
	}
	
	void OnDisable()
	{

	}
	
	void Awake()
	{
		
		DontDestroyOnLoad(this);
		
		//Setup managers
		m_settingsManager = gameObject.AddComponent<SettingsManager>();
		m_unlocksManager = gameObject.AddComponent<UnlocksManager>();
		// These three are looked up among this object and its children, so they must already be
		// there; the settings and unlocks managers are added fresh.
		m_fadeManager = gameObject.GetComponentInChildren<FadeManager>();
		m_saveManager = gameObject.GetComponentInChildren<SaveManager>();
		m_guiManager = gameObject.GetComponentInChildren<GUIManager>();
		gameObject.tag = "GameManager";
		
		//Disable sleeping
		if(m_disableSleep)
		Screen.sleepTimeout = 0;
		
		showDeviceInfo();
		
		//We should try to always set loading level data, that way, we can start loading, and run in DEBUG mode too.
		m_loadingLevelData = new LevelData();
		// "lvlName" stays null until MoveToLevel routes through the loading scene.
		m_loadingLevelData.AddData("lvlName", null);		
		
		Application.backgroundLoadingPriority = ThreadPriority.High;
		
		if(!m_isEnableAd)
		{
			m_adAdapter.SetActiveRecursively(false);
		}
			
	}
	
	/// <summary>
	/// Start runs after Awake, so the save manager exists and is initialized before the first scene
	/// load.
	/// </summary>
	void Start()
	{
		//Initialise managers
		m_saveManager.Initialize();

		//Begin
		StartGame();
	}

	public virtual void Update()
	{

	}
	
	/* !!MAIN!! */
	#endregion

	/* STATE */
	#region STATE-METHODS
	
	void StartGame()
	{
		if(m_Playable)
		{
			// A missing or empty level list stops startup, because every lookup walks this array.
			if(m_gameLevels == null || m_gameLevels.Length < 1)
			{
				Debug.Log("No Levels!");
				return;
			}

			if(!m_DebugMode)
			{
				// Loads by build index, so each levelId in m_gameLevels must equal its scene's
				// build index for OnLevelWasLoaded to find it.
				Application.LoadLevel(m_StartLevel);
			}
			else
			{
				// Debug Mode
				LevelData debug_data = new LevelData();
				debug_data.m_SequenceId = m_StartSequence;
				debug_data.m_seqData = new SequenceData();
				
				// Gives MoveToLevel a current level to clear, because it writes to
				// m_currentLevel.levelManager before loading.
				m_currentLevel = m_gameLevels[0];
				
				MoveToLevel(FindLevelById(m_StartLevel).levelName, debug_data);
			}			
		}
	}
	
	/* !!STATE-METHODS!! */
	#endregion

	/* MESSAGE RECIEVE PROCESSORS */
	#region MESSAGE-PROCESSORS
	void OnLevelWasLoaded(int a_levelIndex)
	{
		Debug.Log("Level loaded : " + a_levelIndex );
		
		/* Level Loaded */
		m_currentLevel = FindLevelById(a_levelIndex);
		Utilities.NullAssert(m_currentLevel, "Level " + a_levelIndex + " is not added to GameManager");
		
		// MoveToLevel cleared the manager, so the new scene's level manager must call
		// RegisterLevelManager before this callback.
		m_currentLevel.levelManager = m_currentLvlMgr;
		m_levelManager = m_currentLvlMgr;
		
			
		if(m_isEnableAd)
		{
			/* PAUSE AND RESUME AD SERVICES */
			if(m_prevLevel == null || m_prevLevel.levelType != m_currentLevel.levelType )
			{
				// Pausing and then resuming rebuilds the banner with m_currentLevel already
				// updated; e.g. going from menu to a Game level moves the AdMob banner from the
				// bottom to the top.
				m_adAdapter.SendMessage("PauseRefresh", SendMessageOptions.DontRequireReceiver);
				m_adAdapter.SendMessage("ResumeRefresh", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if(FindLevelById(a_levelIndex).levelName == m_LoadingLevelName)
		{
			//Loading level started, call start level after a delay
			//after initializing any loading screens
			
			StartCoroutine(startLevelDelayed(m_loadingLevelData));
		}
		else
		{
			//start level after a delay
			StartCoroutine(startLevelDelayed(m_levelData));
		}
		
	}
	
	IEnumerator startLevelDelayed(LevelData a_lvlData)
	{
		// Waits m_levelStartDelay seconds; a MoveToLevel in the meantime cancels this through
		// StopAllCoroutines.
		yield return new WaitForSeconds(m_levelStartDelay);
		m_currentLvlMgr.StartLevel(a_lvlData);
	}
	#endregion
	
	/* LEVEL MANAGER CALLS */
	#region LEVEL-MANAGER
	
	public void RegisterLevelManager(LevelManager a_currentLevelManager)
	{
		Debug.Log("Registered Level Manager : " + a_currentLevelManager.levelName );
		m_currentLvlMgr = a_currentLevelManager;
		// The input manager comes from whichever level manager registered last.
		m_inputManager = a_currentLevelManager.m_inputManager;
	}
	
	#endregion
	
	
	
	/* LEVEL NAVIGATION METHODS */
	#region LEVEL-NAVIGATORS

	public void MoveToLevel(string a_nextLevel, LevelData a_levelData = null)
	{
		// Matched by exact name; null when no level has that name.
		Level nextLevel = FindLevelByName(a_nextLevel);
		Utilities.NullAssert(nextLevel, "Unknown Level : " + a_nextLevel + ". Cannot Move.");
		
		//Prepare current level for next level; a StartLevel still waiting is the left level's
		StopAllCoroutines();
		m_currentLevel.levelManager = null;
		m_prevLevel = m_currentLevel;
		m_currentLevel = null;
		m_currentLvlMgr = null;
		m_levelManager = null;
		
		
		//Set new level data
		m_levelData = a_levelData;
		
		if(nextLevel.requiresLoading)
		{
			// The target name is handed to the loading scene's StartLevel through
			// m_loadingLevelData, while m_levelData waits for the real level.
			m_loadingLevelData.AddData("lvlName", a_nextLevel);
			Application.LoadLevel(m_LoadingLevelName);
		}
		else
		{
			// levelId doubles as the scene build index here.
			Application.LoadLevel(nextLevel.levelId);
		}
	}
	
	public void SetLoadDataLevel(string _nextLevel , LevelData _levelData){
		
		MoveToLevel(_nextLevel , _levelData);
		
	}

	/// <summary>
	/// Must run through StartCoroutine; after time seconds it performs the same move as the plain
	/// overload.
	/// </summary>
	IEnumerator MoveToLevel(float time, string a_nextLevel, LevelData a_levelData = null)
	{	
		yield return new WaitForSeconds(time);
		MoveToLevel(a_nextLevel, a_levelData);
	}
	
	/* !!LEVEL-NAVIGATORS!! */
	#endregion

	/* PAUSE METHODS */
	#region PAUSES
	
	public void TogglePause()
	{
	}
	
	#endregion
	
	/* Level Management */
	#region LEVEL-MANAGEMENT
	
	
	
	//Search
	private Level FindLevelById(int a_lvlId)
	{
		// The first level with a matching index wins; null if none matches.
		foreach(Level lvl in m_gameLevels)
		{
			if(lvl.levelId == a_lvlId)
			{
				return lvl;
			}
		}
		return null;
	}
	private Level FindLevelByName(string a_lvlName)
	{
		foreach(Level lvl in m_gameLevels)
		{
			if(lvl.levelName.Equals(a_lvlName))
			{
				return lvl;
			}
		}
		return null;
	}
	
	//Application State Callbacks
	public void QuitLevel()
	{
		// Cancels running fades, fades to black, and loads the main menu with no level data from
		// OnFadeComplete.
		fadeManager.CancelAllFades();
		fadeManager.m_fadeColor = Color.black;
		fadeManager.StartFade(FadeType.FadeIn, OnFadeComplete, false);
		m_levelToLoad = m_MainMenuLevelName;
		m_levelData = null;
	}
	
	public void RestartLevel(LevelData a_levelData)
	{
		fadeManager.CancelAllFades();
		fadeManager.m_fadeColor = Color.black;
		// Restart uses a 2-second fade and reloads the current level by name with the given data.
		fadeManager.m_fadeLength = 2;
		fadeManager.StartFade(FadeType.FadeIn, OnFadeComplete, false);
		m_levelToLoad = m_currentLevel.levelName;
		m_levelData = a_levelData;
	}
	
	public void OnLevelComplete(string a_nextLevel)
	{
		fadeManager.CancelAllFades();
		fadeManager.m_fadeColor = Color.black;
		fadeManager.StartFade(FadeType.FadeIn, OnFadeComplete, false);
		m_levelToLoad = a_nextLevel;
		m_levelData = null;
	}

	
	//Internal Management
	void OnFadeComplete(FadeType a_type)
	{
		// Runs as the fade callback and loads whatever target and data the last quit, restart or
		// completion stored.
		MoveToLevel(m_levelToLoad, m_levelData);	
	}
	#endregion
	
	/* Save Manager Interfaces */
	#region SAVE-MANAGER
	public SaveData getSaveData()
	{
		// Null while no level manager is registered, for example between MoveToLevel and the next
		// scene's registration.
		if(m_currentLvlMgr == null)
		{
			return null;
		}
		return new SaveData()
		{
			m_levelData = m_currentLvlMgr.getSaveData(),
			m_levelId = m_currentLevel.levelId,
			m_levelName = m_currentLevel.levelName
		};
	}
	public bool setLoadData(SaveData a_loadData)
	{
		// Always reports success without reading the data.
		return true;
	}
	#endregion
    #endregion
	
	public Level	GetCurrentLevel(){
		return m_currentLevel;
	}
	
	
	private void showDeviceInfo()
	{
		// Logs device details once at startup, from Awake.
		Debug.Log("SYS_INFO : OS - " + SystemInfo.operatingSystem);
		Debug.Log("SYS_INFO : CPU Count - " + SystemInfo.processorCount);
		Debug.Log("SYS_INFO : CPU Type - " + SystemInfo.processorType);
		Debug.Log("SYS_INFO : Memory - " + SystemInfo.systemMemorySize);
		Debug.Log("SYS_INFO : Device Model - " + SystemInfo.deviceModel);
		Debug.Log("SYS_INFO : Device Name - " + SystemInfo.deviceName);
		Debug.Log("SYS_INFO : Device UID - " + SystemInfo.deviceUniqueIdentifier);
		Debug.Log("SYS_INFO : GPU Device Id - " + SystemInfo.graphicsDeviceID);
		Debug.Log("SYS_INFO : GPU Device Name - " + SystemInfo.graphicsDeviceName);
		Debug.Log("SYS_INFO : GPU Memory - " + SystemInfo.graphicsMemorySize);
		Debug.Log("SYS_INFO : GPU Fillrate - " + SystemInfo.graphicsPixelFillrate);
		
	}
}
