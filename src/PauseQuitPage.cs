using UnityEngine;

/// <summary>
/// Cancel flips back to the pause Main page; Quit sends OnQuitGame to the controls object.
/// </summary>
public class PauseQuitPage : UIPage {
	public override void OnClicked(int a_Id) {
		switch(a_Id) {
			case (int)PauseQuitPageButtons.Cancel:
				FlipPageBack((int)PauseUIPageIndex.Main);
				break;
			case (int)PauseQuitPageButtons.Quit:
				Debug.Log("Quit Level");
				m_pageController.m_controls.SendMessage("OnQuitGame", SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
}
