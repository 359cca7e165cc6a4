using UnityEngine;

/// <summary>
/// Routes the pause Options page: Sound and Controls flip forward to their own pages, and
/// EndOptions flips back to the pause Main page.
/// </summary>
public class PauseOptionsPage : UIPage {
	public override void OnClicked(int a_Id) {
		switch(a_Id) {
			case (int)PauseOptionsPageButtons.Sound:
				FlipPageForward((int)PauseUIPageIndex.Sound);
				break;
			case (int)PauseOptionsPageButtons.Controls:
				FlipPageForward((int)PauseUIPageIndex.Controls);
				break;
			case (int)PauseOptionsPageButtons.EndOptions:
				FlipPageBack((int)PauseUIPageIndex.Main);
				break;
		}
	}
}
