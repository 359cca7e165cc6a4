/*
 * Story level picker. Each of the six level buttons sends its matching OnStoryLevel message to the
 * controls object and hides the pages. The back button flips back to the main-menu Main page.
 */
using UnityEngine;

public class MainMenuStoryPage : UIPage {
	
	public override void OnClicked(int a_Id) {
		switch(a_Id) {
			case (int)MainMenuStoryPageButtons.Level1:
				// The message goes out before HidePages, so the receiver gets it before any
				// UIControllerEnd that the hide sends.
				m_pageController.m_controls.SendMessage("OnStoryLevel1", SendMessageOptions.DontRequireReceiver);
				m_pageController.HidePages();
			break;
			case (int)MainMenuStoryPageButtons.Level2:
				m_pageController.m_controls.SendMessage("OnStoryLevel2", SendMessageOptions.DontRequireReceiver);
				m_pageController.HidePages();
			break;
			case (int)MainMenuStoryPageButtons.Level3:
				m_pageController.m_controls.SendMessage("OnStoryLevel3", SendMessageOptions.DontRequireReceiver);
				m_pageController.HidePages();
			break;
			case (int)MainMenuStoryPageButtons.Level4:
				m_pageController.m_controls.SendMessage("OnStoryLevel4", SendMessageOptions.DontRequireReceiver);
				m_pageController.HidePages();
			break;
			case (int)MainMenuStoryPageButtons.Level5:
				m_pageController.m_controls.SendMessage("OnStoryLevel5", SendMessageOptions.DontRequireReceiver);
				m_pageController.HidePages();
			break;
			case (int)MainMenuStoryPageButtons.Level6:
				m_pageController.m_controls.SendMessage("OnStoryLevel6", SendMessageOptions.DontRequireReceiver);
				m_pageController.HidePages();
			break;
			case (int)MainMenuStoryPageButtons.BackButton:
				// Back does not call HidePages, so the controller goes on showing the Main page.
				FlipPageBack((int)MainMenuUIPageIndex.Main);
                break;
		}
	}
}
