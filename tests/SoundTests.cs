/*
 * Checks the sound code inside a booted level. It covers the listener fade-in at level start, the
 * static SFX_VOLUME and BG_VOLUME as set by drag knobs, OnGUI sliders and main-menu pages,
 * one-shot and reusable sound players, background track mixing and replacement, and the shooting
 * music cue. Both static volumes are reset to 1 around every test. Helpers at the end build a menu
 * camera at z -10, map points on the page plane to screen points, and create knobs, pages with
 * buttons, and audio sources with clips.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Level sound, the volume sliders and the main menu's pages, added to a running level as a scene would.</summary>
public class SoundTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new instance for each test and disposes it afterwards, so calling Dispose
	/// here resets the static volumes both before and after every test and keeps a changed volume
	/// from reaching later tests.
	/// </summary>
	public SoundTests() { Dispose(); }

	public void Dispose()
	{
		HypeSoundManager.SFX_VOLUME = 1f;
		HypeSoundManager.BG_VOLUME = 1f;
	}

	[Fact]
	public void TheLevelSoundFadesInFromSilenceAtTheStart()
	{
		GameLevel level = TestGame.BootIntoGame1();
		// Just after boot the listener is below 0.1. After 1 s it is between 0.2 and 0.3, and it
		// must reach 1 within m_mixTime.
		Assert.True(AudioListener.volume < 0.1f);
		EngineHost.RunSeconds(1f);
		Assert.InRange(AudioListener.volume, 0.2f, 0.3f);
		Assert.True(EngineHost.RunUntil(() => AudioListener.volume == 1f, level.soundManager.m_mixTime));
	}

	[Fact]
	public void WithoutTheFadeInTheLevelSoundStartsAtFullVolume()
	{
		TestGame.Boot();
		TestGame.AddLevel(6, "Level6", () =>
		{
			GameplayManager gameplay = ExampleScenes.BuildLevel("Level6", "MainMenu");
			gameplay.m_Sequences = new Sequence[0];
			// A level with no sequences and m_fadeInAtStart off must have the listener at full
			// volume 1 s after it starts.
			gameplay.GetComponent<GameLevel>().soundManager.m_fadeInAtStart = false;
		});
		GameManager.gameManager.m_StartLevel = 6;
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level.levelName == "Level6", 5f));
		EngineHost.RunSeconds(1f);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void AHitPropWithoutASourceGetsOneWithItsClipSoItSoundsOnTheNextHitToo()
	{
		TestGame.BootIntoGame1();
		Level2SoundOnProps props = new GameObject("Car").AddComponent<Level2SoundOnProps>();
		props.Clip_dustbin = EngineHost.CreateAudioClip("Dustbin", 1f);
		Collider dustbin = new GameObject("Dustbin").AddComponent<BoxCollider>();
		// One contact point whose other collider is the dustbin is enough to describe the hit.
		Collision hit = new Collision(dustbin, new[] { new ContactPoint(Vector3.zero, Vector3.up, null, dustbin) }, Vector3.zero);
		EngineHost.CollisionEnter(props.gameObject, hit);
		EngineHost.RunSeconds(1.1f);
		// By now the first 1 s clip has ended, so the dustbin's AudioSource playing means the
		// second hit started it again.
		EngineHost.CollisionEnter(props.gameObject, hit);
		Assert.True(dustbin.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void AOneShotPlaysWhereAskedAtTheMusicVolumeThenGoesUnlessKeptForReuse()
	{
		GameLevel level = TestGame.BootIntoGame1();
		level.playerRef.transform.position = new Vector3(3f, 0f, 5f);
		// PlayAndDestroy makes an object named PlayAndDestroySoundClip at the given transform's
		// position, which is found by that name below.
		HypeSoundManager.PlayAndDestroy(EngineHost.CreateAudioClip("Crash", 0.5f), level.playerRef.transform);
		GameObject oneShot = GameObject.Find("PlayAndDestroySoundClip");
		AudioSource source = oneShot.GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Equal(new Vector3(3f, 0f, 5f), oneShot.transform.position);

		EngineHost.AddResource("Sfx/Hit", EngineHost.CreateAudioClip("Hit", 0.5f));
		PlaySoundAndDestroy reused = new GameObject("Reused").AddComponent<PlaySoundAndDestroy>();
		AudioSource own = Source("Own", null);
		// ReuseOnEnd with its own source: after its 0.5 s clip both the player and its source must
		// remain, while the one-shot is gone by 0.6 s.
		reused.Initialize(own, "Sfx/Hit", PlaySoundMode.ReuseOnEnd);

		HypeSoundManager.BG_VOLUME = 0.5f;
		// UpdateVolume gives the one-shot's source the music volume of 0.5.
		level.soundManager.UpdateVolume();
		Assert.Equal(0.5f, source.volume);
		EngineHost.RunSeconds(0.6f);
		Assert.True(oneShot == null);
		Assert.True(reused != null && own != null);
	}

	[Fact]
	public void MusicMixesInOverTheMixTimeAndAReplaceSwitchesAtOnce()
	{
		HypeSoundManager sound = TestGame.BootIntoGame1().soundManager;
		// With m_mixTime at 1 s, a first track mixes in from below 0.1 to 1 within 1.1 s. Halfway
		// through a second mix both tracks are between 0.3 and 0.7. When that mix ends the new
		// track is m_bgSource at volume 1 and the old one has stopped.
		sound.m_mixTime = 1f;
		AudioSource calm = Source("Calm"), action = Source("Action"), boss = Source("Boss");

		sound.BG_MixInTrack(calm);
		Assert.True(calm.isPlaying && calm.volume < 0.1f);
		EngineHost.RunSeconds(1.1f);
		Assert.Equal(1f, calm.volume);

		sound.BG_MixInTrack(action);
		EngineHost.RunSeconds(0.5f);
		Assert.InRange(action.volume, 0.3f, 0.7f);
		Assert.InRange(calm.volume, 0.3f, 0.7f);
		Assert.True(EngineHost.RunUntil(() => sound.m_bgSource == action, 0.6f));
		Assert.False(calm.isPlaying);
		Assert.Equal(1f, action.volume);

		// BG_ReplaceTrack does not mix: the new source is current, playing and looping at once,
		// and the previous track has stopped.
		sound.BG_ReplaceTrack(boss);
		Assert.Same(boss, sound.m_bgSource);
		Assert.True(boss.isPlaying && boss.loop);
		Assert.False(action.isPlaying);
	}

	[Fact]
	public void ThePlayerEnteringTheShootingTriggerCuesTheShootingMusic()
	{
		GameLevel level = TestGame.BootIntoGame1();
		BGMManager_L1 music = level.gameObject.AddComponent<BGMManager_L1>();
		music.ShootingCueOpenPath = "Music/CueOpen";
		music.ShootingLoopPath = "Music/Loop";
		music.ShootingCueClosePath = "Music/CueClose";
		music.NonShootingLoopPath = "Music/Calm";
		EngineHost.AddResource("Music/CueOpen", EngineHost.CreateAudioClip("CueOpen", 2f));
		EngineHost.AddResource("Music/Loop", EngineHost.CreateAudioClip("Loop", 10f));
		EngineHost.AddResource("Music/CueClose", EngineHost.CreateAudioClip("CueClose", 2f));
		EngineHost.AddResource("Music/Calm", EngineHost.CreateAudioClip("Calm", 10f));
		// The four sources start without clips, while their clips are registered under the four
		// resource paths set above.
		music.m_ShootingCueOpen = Source("CueOpen", null);
		music.m_ShootingLoop = Source("Loop", null);
		music.m_ShootingCueClose = Source("CueClose", null);
		music.m_NonShootingLoop = Source("Calm", null);
		// One frame runs before the trigger exists.
		EngineHost.RunFrames(1);

		GameObject trigger = new GameObject("L1_ShootingBGTrigger");
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		trigger.AddComponent<L1_ShootingBGTrigger>();
		// A collider that is not the player's leaves m_bgSource null. The player's collider makes
		// the opening cue current and playing at once.
		EngineHost.TriggerEnter(trigger, new GameObject("Thug").AddComponent<CapsuleCollider>());
		Assert.Null(level.soundManager.m_bgSource);
		EngineHost.TriggerEnter(trigger, level.playerRef.AddComponent<CapsuleCollider>());
		Assert.Same(music.m_ShootingCueOpen, level.soundManager.m_bgSource);
		Assert.True(music.m_ShootingCueOpen.isPlaying);

		// Within 1.8 s the trigger object is destroyed, and the 2 s opening cue is still current.
		// Within 0.3 s more the looping shooting track takes over and the cue stops.
		EngineHost.RunSeconds(1.8f);
		Assert.True(trigger == null);
		Assert.Same(music.m_ShootingCueOpen, level.soundManager.m_bgSource);
		Assert.True(EngineHost.RunUntil(() => level.soundManager.m_bgSource == music.m_ShootingLoop, 0.3f));
		Assert.True(music.m_ShootingLoop.isPlaying && music.m_ShootingLoop.loop);
		Assert.False(music.m_ShootingCueOpen.isPlaying);
	}

	[Fact]
	public void DraggingTheEffectsKnobByTouchSetsAndAppliesTheEffectsVolume()
	{
		GameLevel level = TestGame.BootIntoGame1();
		AudioSource effect = Source("Effect");
		level.soundManager.m_sources = new AudioSource[] { effect };
		HypeSoundManager.SFX_VOLUME = 0.5f;
		// The knob travels from x -1 to 1, and the volume follows (x + 1) / 2, so SFX_VOLUME 0.5
		// places it at x 0.
		DragObjectSfx knob = Knob<DragObjectSfx>(new GameObject("SoundPage"), 0f, MenuCamera());
		knob.Enable(true);
		Assert.Equal(0f, knob.transform.localPosition.x);

		// The first hold lands on the knob and picks it up. Moving to x 0.5 gives (0.5 + 1) / 2 =
		// 0.75, applied to the effect source as well.
		Hold(0f, 0f);
		Hold(0.5f, 0f);
		Assert.Equal(0.75f, HypeSoundManager.SFX_VOLUME, 3);
		Assert.Equal(0.75f, effect.volume, 3);
		Assert.Equal(0.5f, knob.transform.localPosition.x, 3);
		// x 3 is past the end of the travel, so the volume stops at 1 and the knob at x 1.
		Hold(3f, 0f);
		Assert.Equal(1f, HypeSoundManager.SFX_VOLUME);

		// Let go, then a touch that starts off the knob does not move it.
		EngineHost.SetTouches();
		// The frame with no touches ends the drag.
		EngineHost.RunFrames(1);
		// Had this touch moved the knob, x -0.5 would give 0.25.
		Hold(-0.5f, 0f);
		Assert.Equal(1f, HypeSoundManager.SFX_VOLUME);
		Assert.Equal(1f, knob.transform.localPosition.x);
	}

	[Fact]
	public void DraggingTheMusicKnobWithTheMouseSetsAndAppliesTheMusicVolume()
	{
		GameLevel level = TestGame.BootIntoGame1();
		AudioSource music = Source("Music");
		level.soundManager.BG_ReplaceTrack(music);
		// BG_VOLUME is 1, so the knob starts at x 1, where the mouse is pressed.
		DragObjectBg knob = Knob<DragObjectBg>(new GameObject("SoundPage"), 0f, MenuCamera());
		knob.Enable(true);

		EngineHost.SetMouseButton(0, true);
		EngineHost.SetMousePosition(ScreenPoint(1f, 0f));
		EngineHost.RunFrames(1);
		// Dragging the mouse to x -0.6 gives (-0.6 + 1) / 2 = 0.2, applied to the current music
		// track.
		EngineHost.SetMousePosition(ScreenPoint(-0.6f, 0f));
		EngineHost.RunFrames(1);
		Assert.Equal(0.2f, HypeSoundManager.BG_VOLUME, 3);
		Assert.Equal(0.2f, music.volume, 3);
	}

	[Fact]
	public void TheOnGUISlidersSetTheVolumesAndLeavingTheScreenAppliesThem()
	{
		GameLevel level = TestGame.BootIntoGame1();
		AudioSource effect = Source("Effect"), music = Source("Music");
		level.soundManager.m_sources = new AudioSource[] { effect };
		level.soundManager.BG_ReplaceTrack(music);
		GameObject screen = new GameObject("SoundScreen");
		// The screen is inactive while its fields are filled, then activated and run for a frame.
		screen.active = false;
		SoundScreenSlider sliders = screen.AddComponent<SoundScreenSlider>();
		sliders.thisOrangeGUISkin = new GUISkin();
		sliders.SfxTexture = new Texture2D(64, 64);
		sliders.FxTexture = new Texture2D(64, 64);
		sliders.sfxTest = Source("SfxTest");
		sliders.bgTest = Source("BgTest");
		screen.active = true;
		EngineHost.RunFrames(1);

		EngineHost.SetMouseButton(0, true);
		// Slider 0 sets the effects volume and slider 1 the music volume. The music track and
		// sfxTest follow at once, but the listed effect source stays at 1 until the screen is
		// deactivated.
		EngineHost.SlideGUI(0, 0.25f);
		EngineHost.SlideGUI(1, 0.5f);
		EngineHost.RunFrames(2);
		Assert.Equal(0.25f, HypeSoundManager.SFX_VOLUME);
		Assert.Equal(0.5f, HypeSoundManager.BG_VOLUME);
		Assert.Equal(0.25f, sliders.sfxTest.volume);
		Assert.Equal(0.5f, music.volume);
		Assert.Equal(1f, effect.volume);

		screen.active = false;
		Assert.Equal(0.25f, effect.volume);
	}

	[Fact]
	public void TheMainMenuSoundPageTakesSliderDragsOnlyWhileShown()
	{
		GameLevel level = TestGame.BootIntoGame1();
		GameObject controllerObject = new GameObject("MainMenuPages");
		controllerObject.active = false;
		UIPageController controller = controllerObject.AddComponent<UIPageController>();
		OptionsPageStandIn options = Page<OptionsPageStandIn>(controller);
		// The sound page gets a single EndSound button. Its effects knob sits at y 0.5 and its
		// music knob at y -0.5.
		MainMenuSoundPage sound = Page<MainMenuSoundPage>(controller, (int)PauseSoundPageButtons.EndSound);
		controller.m_pauseCamera = MenuCamera();
		sound.m_sfxSlider = Knob<DragObjectSfx>(sound.gameObject, 0.5f, controller.m_pauseCamera);
		sound.m_bgSlider = Knob<DragObjectBg>(sound.gameObject, -0.5f, controller.m_pauseCamera);
		controller.m_pages = new UIPageIndex[]
		{
			new UIPageIndex { m_Id = (int)MainMenuUIPageIndex.Options, m_page = options },
			new UIPageIndex { m_Id = (int)MainMenuUIPageIndex.Sound, m_page = sound },
		};
		controller.m_startPage = (int)MainMenuUIPageIndex.Sound;
		controllerObject.active = true;

		controller.DisplayPages(level.gameObject);
		EngineHost.RunSeconds(1.1f);
		// After the pages show and 1.1 s pass, dragging the music knob from x 1 to 0 gives 0.5.
		Hold(1f, -0.5f);
		Hold(0f, -0.5f);
		Assert.Equal(0.5f, HypeSoundManager.BG_VOLUME, 3);

		EngineHost.SetTouches();
		// Pressing EndSound hides the sound page, so the following drag on the effects knob from x
		// 1 to 0 must leave SFX_VOLUME at 1.
		EngineHost.MouseDown(sound.m_pageButtons[0].m_button.gameObject);
		Hold(1f, 0.5f);
		Hold(0f, 0.5f);
		Assert.Equal(1f, HypeSoundManager.SFX_VOLUME);
	}

	[Fact]
	public void AStoryLevelButtonTellsTheControlsObjectThenClosesTheMenu()
	{
		TestGame.BootIntoGame1();
		GameObject controllerObject = new GameObject("MainMenuPages");
		controllerObject.active = false;
		UIPageController controller = controllerObject.AddComponent<UIPageController>();
		// The story page holds a single Level3 button at y -2, on layer 8 to match m_pauseLayer.
		MainMenuStoryPage story = Page<MainMenuStoryPage>(controller, (int)MainMenuStoryPageButtons.Level3);
		controller.m_pages = new UIPageIndex[] { new UIPageIndex { m_Id = (int)MainMenuUIPageIndex.Story, m_page = story } };
		controller.m_startPage = (int)MainMenuUIPageIndex.Story;
		controller.m_pauseCamera = MenuCamera();
		controller.m_pauseLayer = 1 << 8;
		controllerObject.active = true;
		MenuControls controls = new GameObject("MainMenuControls").AddComponent<MenuControls>();

		controller.DisplayPages(controls.gameObject);
		EngineHost.RunSeconds(1.1f);
		// A touch at page point (0, -2) lands on the Level3 button. The controls object must get
		// OnStoryLevel3 and then UIControllerEnd, and the story page must go inactive.
		EngineHost.SetTouches(new Touch(ScreenPoint(0f, -2f), TouchPhase.Began));
		EngineHost.RunFrames(1);
		Assert.Equal(new[] { "OnStoryLevel3", "UIControllerEnd" }, controls.m_messages);
		Assert.False(story.gameObject.active);
	}

	#region scene pieces

	/// <summary>A main-menu page the scene would hold; no such class is in src.</summary>
	public class OptionsPageStandIn : UIPage { }

	public class MenuControls : MonoBehaviour
	{
		public List<string> m_messages = new List<string>();
		/// <summary>
		/// Each message is appended as it arrives, so the test checks both which messages came and
		/// their order.
		/// </summary>
		void OnStoryLevel3() { m_messages.Add("OnStoryLevel3"); }
		void UIControllerEnd() { m_messages.Add("UIControllerEnd"); }
	}

	/// <summary>The menu camera, 10 in front of the pages at the origin, looking at them.</summary>
	private static Camera MenuCamera()
	{
		Camera camera = new GameObject("MenuCamera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 0f, -10f);
		return camera;
	}

	/// <summary>Where a point of the pages' plane (z 0) is seen on the screen through that camera.</summary>
	private static Vector2 ScreenPoint(float a_x, float a_y)
	{
		// The mapping takes a 60 degree vertical field of view (half angle 30) at distance 10, so
		// the page plane's half height is 10 * tan 30, about 5.77, and its half width is that
		// times the aspect. A point at x 0, y 0 maps to the screen centre, and y 5.77 maps to the
		// top edge.
		float tan = (float)Math.Tan(30.0 * Math.PI / 180.0), aspect = (float)Screen.width / Screen.height;
		return new Vector2((a_x / (10f * tan * aspect) + 1f) * Screen.width / 2f, (a_y / (10f * tan) + 1f) * Screen.height / 2f);
	}

	/// <summary>Holds a touch on that point for a frame.</summary>
	private static void Hold(float a_x, float a_y)
	{
		// The touches are not cleared afterwards, so consecutive holds act as one continued drag.
		EngineHost.SetTouches(new Touch(ScreenPoint(a_x, a_y), TouchPhase.Moved));
		EngineHost.RunFrames(1);
	}

	/// <summary>A slider knob on the page at that height, travelling from x -1 to 1, seen through the camera.</summary>
	private static T Knob<T>(GameObject a_page, float a_y, Camera a_camera) where T : DragObject
	{
		GameObject knob = ExampleScenes.Child(a_page, typeof(T).Name);
		knob.transform.localPosition = new Vector3(0f, a_y, 0f);
		// The 0.4 by 0.4 collider is the area a touch must hit to pick up the knob.
		knob.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.1f);
		T slider = knob.AddComponent<T>();
		slider.m_camera = a_camera;
		return slider;
	}

	/// <summary>A page under the controller with buttons of those ids below its middle, on layer 8.</summary>
	private static T Page<T>(UIPageController a_controller, params int[] a_buttonIds) where T : UIPage
	{
		T page = ExampleScenes.Child(a_controller.gameObject, typeof(T).Name).AddComponent<T>();
		page.m_pageButtons = new UIPageButtonHolder[a_buttonIds.Length];
		for (int i = 0; i < a_buttonIds.Length; i++)
		{
			GameObject buttonObject = ExampleScenes.Child(page.gameObject, "Button" + a_buttonIds[i]);
			buttonObject.layer = 8;
			// Buttons are placed at y -2, -3 and onward below the page's middle, one unit apart in
			// the order of the ids.
			buttonObject.transform.localPosition = new Vector3(0f, -2f - i, 0f);
			buttonObject.AddComponent<BoxCollider>();
			UIPageButton button = buttonObject.AddComponent<UIPageButton>();
			button.m_playAnim = false;
			page.m_pageButtons[i] = new UIPageButtonHolder { m_buttonId = a_buttonIds[i], m_button = button };
		}
		return page;
	}

	private static AudioSource Source(string a_name, float a_length = 10f)
	{
		// With no length given, the clip is 10 s long.
		return Source(a_name, EngineHost.CreateAudioClip(a_name, a_length));
	}

	private static AudioSource Source(string a_name, AudioClip a_clip)
	{
		AudioSource source = new GameObject(a_name).AddComponent<AudioSource>();
		source.clip = a_clip;
		return source;
	}

	#endregion
}
