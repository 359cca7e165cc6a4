using UnityEngine;

/// <summary>The pause screen of the boot scene: its controller, camera, pages and buttons.</summary>
public static class PauseScreen
{
	public static PauseUIPageController Build(GameObject a_root)
	{
		Camera pauseCamera = ExampleScenes.Child(a_root, "PauseUICamera").AddComponent<Camera>();
		pauseCamera.enabled = false;
		PauseUIPageController pauseScreen = ExampleScenes.Child(a_root, "PauseScreen").AddComponent<PauseUIPageController>();
		pauseScreen.m_pauseCamera = pauseCamera;
		pauseScreen.m_pageParent = ExampleScenes.Child(pauseScreen.gameObject, "Pages");
		pauseScreen.m_pages = new UIPageIndex[0];
		pauseScreen.m_menuSources = new AudioSource[0];
		return pauseScreen;
	}
}
