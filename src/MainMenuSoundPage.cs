/*
 * Main-menu sound page: the back button flips back to Options, and the two sliders are enabled
 * only while this page is shown.
 */
using UnityEngine;

public class MainMenuSoundPage : UIPage {
	public DragObjectSfx m_sfxSlider;
	public DragObjectBg m_bgSlider;

	public override void OnClicked(int a_Id) {
		switch(a_Id) {
			case (int)PauseSoundPageButtons.EndSound:
				FlipPageBack((int)MainMenuUIPageIndex.Options);
				break;
		}
	}
	
	public override void Enabled() {
		base.Enabled();
		m_sfxSlider.Enable(true);
		m_bgSlider.Enable(true);
	}
	
	public override void Disabled() {
		base.Disabled();
		m_sfxSlider.Enable(false);
		m_bgSlider.Enable(false);
	}
}
