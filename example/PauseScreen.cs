using UnityEngine;

/// <summary>
/// The pause screen of the boot scene, as its prefab would hold it: the controller with its camera and pages, each
/// page a leaf turning about its left edge, its buttons on the pause layer in front of the camera when the page is open.
/// </summary>
public static class PauseScreen
{
	public const int PAUSE_LAYER = 8;

	public static PauseUIPageController Build(GameObject a_root)
	{
		Camera pauseCamera = ExampleScenes.Child(a_root, "PauseUICamera").AddComponent<Camera>();
		pauseCamera.transform.position = new Vector3(0f, 0f, -10f);
		pauseCamera.enabled = false;
		GameObject backdrop = ExampleScenes.Child(a_root, "PauseBackdrop");
		backdrop.AddComponent<MeshRenderer>();

		PauseUIPageController controller = ExampleScenes.Child(a_root, "PauseScreen").AddComponent<PauseUIPageController>();
		controller.m_pauseCamera = pauseCamera;
		controller.m_pauseLayer = 1 << PAUSE_LAYER;
		controller.m_pageParent = backdrop;
		AudioSource clickSound = controller.gameObject.AddComponent<AudioSource>();
		clickSound.clip = EngineHost.CreateAudioClip("Click", 0.2f);
		controller.m_menuSources = new AudioSource[] { clickSound };

		// Buttons from the top: without a checkpoint the ones below it move up a row (the states' y).
		PausePage main = Page<PausePage>(controller, clickSound, "Continue", "RestartCheckpoint", "RestartLevel", "Options", "Quit");
		controller.m_resumeButton = main.m_pageButtons[(int)PausePageButtons.Continue].m_button.gameObject;
		controller.m_checkpointButton = main.m_pageButtons[(int)PausePageButtons.RestrtCheckpoint].m_button.gameObject;
		controller.m_restartLevelButton = main.m_pageButtons[(int)PausePageButtons.RestrtLevel].m_button.gameObject;
		controller.m_optionsButton = main.m_pageButtons[(int)PausePageButtons.Options].m_button.gameObject;
		controller.m_quitButton = main.m_pageButtons[(int)PausePageButtons.QuitLevel].m_button.gameObject;
		controller.restartButtonState = new Vector2(0f, 1f);
		controller.optionsButtonState = new Vector2(-1f, 0f);
		controller.quitButtonState = new Vector2(-2f, -1f);

		PauseOptionsPage options = Page<PauseOptionsPage>(controller, clickSound, "Sound", "Controls", "Back");
		PauseQuitPage quit = Page<PauseQuitPage>(controller, clickSound, "Cancel", "QuitGame");
		PauseSoundPage sound = Page<PauseSoundPage>(controller, clickSound, "SoundBack");
		sound.m_sfxSlider = Slider<DragObjectSfx>(sound, pauseCamera, 1f);
		sound.m_bgSlider = Slider<DragObjectBg>(sound, pauseCamera, 0f);
		PauseControlsPage controls = Page<PauseControlsPage>(controller, clickSound, "ControlsBack");
		controls.m_controlsCamera = ExampleScenes.Child(controls.gameObject, "ControlsCamera").AddComponent<Camera>();
		controls.m_controlsScreen = ExampleScenes.Child(controls.gameObject, "ControlsScreen");

		controller.m_pages = new UIPageIndex[]
		{
			new UIPageIndex { m_Id = (int)PauseUIPageIndex.Main, m_page = main },
			new UIPageIndex { m_Id = (int)PauseUIPageIndex.Options, m_page = options },
			new UIPageIndex { m_Id = (int)PauseUIPageIndex.Quit, m_page = quit },
			new UIPageIndex { m_Id = (int)PauseUIPageIndex.Sound, m_page = sound },
			new UIPageIndex { m_Id = (int)PauseUIPageIndex.Controls, m_page = controls },
		};
		return controller;
	}

	/// <summary>A slider's knob on its track, a row of the page below its button.</summary>
	private static T Slider<T>(UIPage a_page, Camera a_camera, float a_y) where T : DragObject
	{
		GameObject track = ExampleScenes.Child(a_page.gameObject, typeof(T).Name + "Track");
		track.transform.localPosition = new Vector3(2f, a_y, 0f);
		T knob = ExampleScenes.Child(track, "Knob").AddComponent<T>();
		knob.transform.localPosition = Vector3.zero;
		knob.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.6f, 0.2f);
		knob.m_camera = a_camera;
		return knob;
	}

	/// <summary>A page whose buttons, with ids in order, stand in a column at x 0 and y 2, 1, 0...</summary>
	private static T Page<T>(PauseUIPageController a_controller, AudioSource a_clickSound, params string[] a_buttons) where T : UIPage
	{
		T page = ExampleScenes.Child(a_controller.gameObject, typeof(T).Name).AddComponent<T>();
		page.transform.localPosition = new Vector3(-2f, 0f, 0f);
		page.gameObject.AddComponent<MeshRenderer>();
		page.m_pageButtons = new UIPageButtonHolder[a_buttons.Length];
		for (int i = 0; i < a_buttons.Length; i++)
		{
			GameObject buttonObject = ExampleScenes.Child(page.gameObject, a_buttons[i]);
			buttonObject.layer = PAUSE_LAYER;
			buttonObject.transform.localPosition = new Vector3(2f, 2f - i, 0f);
			buttonObject.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.6f, 0.2f);
			buttonObject.AddComponent<MeshRenderer>();
			Animation animation = buttonObject.AddComponent<Animation>();
			EngineHost.AddClip(animation, "Idle", 1f);
			EngineHost.AddClip(animation, "Click", 0.3f);
			UIPageButton button = buttonObject.AddComponent<UIPageButton>();
			button.m_clickSound = a_clickSound;
			page.m_pageButtons[i] = new UIPageButtonHolder { m_buttonId = i, m_button = button };
		}
		return page;
	}
}
