/*
 * Pause-menu controls page: its camera renders only while the page is shown, and EndControls flips
 * back to the pause Options page.
 */
using UnityEngine;

public class PauseControlsPage : UIPage {
	private bool isActive = false;
	public Texture2D m_controlsTexture;	
	private Rect m_controlsRect;
	public Camera m_controlsCamera;
	public GameObject m_controlsScreen;
	
	void Awake() {
		m_controlsRect = new Rect(0,0,Screen.width,Screen.height);
		m_controlsCamera.enabled = false;
		
		Vector3 ls = m_controlsScreen.transform.localScale;
		// y is copied from the scaled x, so the two end up equal; x 2 with a factor of 0.5 gives 1
		// by 1.
		ls.x *= GameManager.guiManager.UI_ASPECT_XSCALE; ls.y = ls.x;
		m_controlsScreen.transform.localScale = ls;
	}
	
	public override void OnClicked(int a_Id) {
		switch(a_Id) {
			case (int)PauseControlsPageButtons.EndControls:
				FlipPageBack((int)PauseUIPageIndex.Options);
			break;
		}
	}
	
	public override void Enabled() {
		base.Enabled();
		m_controlsCamera.enabled = true;
	}
	
	public override void Disabled() {
		base.Disabled();
		m_controlsCamera.enabled = false;
	}
}
