/*
 * Pause-menu sound page: EndSound flips back to the pause Options page, and both sliders are
 * enabled only while this page is shown.
 */
using UnityEngine;

public class PauseSoundPage : UIPage {
	public DragObjectSfx m_sfxSlider;
	public DragObjectBg m_bgSlider;

	public override void OnClicked(int a_Id) {
		switch(a_Id) {
			case (int)PauseSoundPageButtons.EndSound:
				FlipPageBack((int)PauseUIPageIndex.Options);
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
