/*
 * Pause-menu controller that adds renderer visibility, Pause-button locking and a checkpoint-based
 * button layout to the base page flow. DisplayPages enables the renderers under m_pageParent and
 * disables Pause before the base display runs, then hides Resume for an ended game and places the
 * buttons. OnPagesHidden, reached when the base finishes hiding, hides the renderers and turns
 * Pause back on.
 */
using UnityEngine;

public class PauseUIPageController : UIPageController {
	public GameObject m_pageParent;
	public GameObject m_resumeButton;
	
	public GameObject m_checkpointButton;
	// Positions of the restart buttons
	// x == position when enabled
	// y == position when checkpoint is availble
	public GameObject m_restartLevelButton;
	/// <summary>
	/// Only the y of each local position comes from these: x when a checkpoint is set, y when none
	/// is.
	/// </summary>
	public Vector2 restartButtonState;
	
	public GameObject m_optionsButton;
	public Vector2 optionsButtonState;	
	
	public GameObject m_quitButton;
	public Vector2 quitButtonState;
	private Renderer[] childrenRenderers;
    public AudioSource[] m_menuSources;
	
	private GameObject m_fadeObject;
	private GUITexture m_fadeTexture;
	
	public bool isDisplayed = false;
	
	public override void Awake() {
		base.Awake();
		childrenRenderers = m_pageParent.GetComponentsInChildren<Renderer>();
		foreach(Renderer renderer in childrenRenderers) {
			renderer.enabled = false;
		}
		
		foreach(AudioSource audioSource in m_menuSources) {
			// These sources bypass effects and ignore AudioListener volume, so they play at their
			// own volume.
			audioSource.bypassEffects = true;
			audioSource.ignoreListenerVolume = true;
		}
	}
	
	/// <summary>
	/// Through a PauseUIPageController reference, a one-argument call binds to this overload
	/// because C# prefers the derived class's applicable method. Through a UIPageController
	/// reference, only the base version runs.
	/// </summary>
	public void DisplayPages(GameObject a_controls, bool a_end = false) {
		foreach(Renderer renderer in childrenRenderers) {
			renderer.enabled = true;
		}
		GameManager.inputManager.setButtonState(GameButton.Pause, false);
		Debug.Log("Pause button disabled");
		// The base call switches every page object back on, so the buttons are hidden and laid out after it.
		base.DisplayPages(a_controls);
		// With a_end set, Resume is hidden because the game cannot go on.
		m_resumeButton.SetActiveRecursively(!a_end);
		if(a_end) {
			handleDeadPlayer();
		}
		// Runs after the base call, which reactivates every child, so a checkpoint button hidden
		// here stays hidden.
		checkForCheckpoint();
		isDisplayed = true;
	}
	
	public override void HidePages() {
		base.HidePages();
		// The fade objects exist only after putBlackScreen has run, and DestroyTextures skips them
		// when they are absent.
		DestroyTextures();
	}
	
	public override void OnPagesHidden() {
		foreach(Renderer renderer in childrenRenderers) {
			renderer.enabled = false;
		}
		isDisplayed = false;
		// The base coroutine reaches this after the last page's transition, once the children are
		// deactivated and UIControllerEnd has been sent.
		GameManager.inputManager.setButtonState(GameButton.Pause, true);
		Debug.Log("Pause button enabled");
	}
	
	private void checkForCheckpoint() {
		GameplayManager gameplayManager = (GameManager.levelManager as GameLevel).m_gameplayMgr;		
		// Example: with restartButtonState (120, 80), Restart Level goes to y 80 with no
		// checkpoint and to y 120 with one.
		if (!gameplayManager.isCheckpointSet) {
			m_checkpointButton.SetActiveRecursively(false);
			Vector3 restartLevelPosition = m_restartLevelButton.transform.localPosition;
			restartLevelPosition.y = restartButtonState.y;
			m_restartLevelButton.transform.localPosition = restartLevelPosition;
			
			Vector3 optionsButtonPosition = m_optionsButton.transform.localPosition;
			optionsButtonPosition.y = optionsButtonState.y;
			m_optionsButton.transform.localPosition = optionsButtonPosition;
			
			Vector3 quitButtonPosition = m_quitButton.transform.localPosition;
			quitButtonPosition.y = quitButtonState.y;
			m_quitButton.transform.localPosition = quitButtonPosition;
		} else {
			m_checkpointButton.SetActiveRecursively(true);
			Vector3 restartLevelPosition = m_restartLevelButton.transform.localPosition;
			restartLevelPosition.y = restartButtonState.x;
			m_restartLevelButton.transform.localPosition = restartLevelPosition;
			
			Vector3 optionsButtonPosition = m_optionsButton.transform.localPosition;
			optionsButtonPosition.y = optionsButtonState.x;
			m_optionsButton.transform.localPosition = optionsButtonPosition;
			
			Vector3 quitButtonPosition = m_quitButton.transform.localPosition;
			quitButtonPosition.y = quitButtonState.x;
			m_quitButton.transform.localPosition = quitButtonPosition;
		}
	}
	
	private void handleDeadPlayer() {
		
	}
	
	private void putBlackScreen() {
		// Black Screen Fadeout
		Texture2D blackPixel = new Texture2D(1,1);
		blackPixel.SetPixel(0,0,Color.black);
		blackPixel.Apply();
		
		m_fadeObject =  new GameObject("Seq1_Black");
		m_fadeObject.transform.parent = this.transform;
		m_fadeTexture = m_fadeObject.AddComponent<GUITexture>();
		
		m_fadeObject.transform.position = new Vector3(0.5f,0.5f,1000f);
		m_fadeObject.guiTexture.texture = blackPixel;
	}
	
	private void DestroyTextures() {
		if(m_fadeTexture != null)
			Destroy(m_fadeTexture);
		
		if(m_fadeObject != null)
			Destroy(m_fadeObject);
	}
}
