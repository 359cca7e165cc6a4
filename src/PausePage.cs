/*
 * Main pause page. Continue and the two restart buttons send OnResumeGame, OnRestartCheckpoint or
 * OnRestartLevel to the controls object the controller received. Options and Quit flip forward to
 * their own pages.
 */
using UnityEngine;

public class PausePage : UIPage {
	public override void OnClicked(int a_Id) {
		switch(a_Id) {
			case (int)PausePageButtons.Continue:
			// Only the message is sent here; the pages are not hidden.
			m_pageController.m_controls.SendMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
			break;
			case (int)PausePageButtons.RestrtCheckpoint:
			Debug.Log("Restart Checkpoints");
			m_pageController.m_controls.SendMessage("OnRestartCheckpoint", SendMessageOptions.DontRequireReceiver);
			break;
			case (int)PausePageButtons.RestrtLevel:
			Debug.Log("Restart Level");
			m_pageController.m_controls.SendMessage("OnRestartLevel", SendMessageOptions.DontRequireReceiver);
			break;
			case (int)PausePageButtons.Options:
			FlipPageForward((int)PauseUIPageIndex.Options);
			break;
			case (int)PausePageButtons.QuitLevel:
			Debug.Log("Quit Level");
			FlipPageForward((int)PauseUIPageIndex.Quit);
			break;
		}
	}
}
