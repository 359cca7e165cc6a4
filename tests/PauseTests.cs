/*
 * Drives the pause screen as a player would. It presses the Pause button, waits for a page to stop
 * turning, projects a button's world position through the pause camera to a screen point and
 * touches it there. The tests then check time scale, audio volume and which camera is on. They
 * also walk the options, checkpoint and quit pages and the end menu shown after a failed step.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests
{
	private static PauseUIPageController PauseScreen { get { return GameManager.gameManager.m_pauseScreen; } }

	/// <summary>
	/// Picks the page whose m_Id equals the enum value and returns the button at that position in
	/// its list; LINQ First throws if no page has that id.
	/// </summary>
	private static GameObject Button(PauseUIPageIndex a_page, int a_button)
	{
		UIPage page = PauseScreen.m_pages.First(p => p.m_Id == (int)a_page).m_page;
		return page.m_pageButtons[a_button].m_button.gameObject;
	}

	/// <summary>Touches the button where the pause camera sees it, once its page has turned open (y 0).</summary>
	private static void Touch(PauseUIPageIndex a_page, int a_button)
	{
		UIPage page = PauseScreen.m_pages.First(p => p.m_Id == (int)a_page).m_page;
		// C# % keeps the sign of its left operand, so Abs lets -360 as well as 720 count as facing
		// the camera.
		Assert.True(EngineHost.RunUntil(() => !page.isInTransition && Math.Abs(page.transform.eulerAngles.y % 360f) < 0.01f, 3f));
		EngineHost.SetTouches(new Touch(ScreenPoint(Button(a_page, a_button).transform.position), TouchPhase.Began));
		EngineHost.RunFrames(1);
		// Clearing the touches after one frame makes this a single tap rather than a held finger.
		EngineHost.SetTouches();
	}

	/// <summary>
	/// Pinhole projection: the point is moved into camera space and divided by its depth. It is
	/// then scaled into -1..1 by the tangent of half the vertical field of view, and by the aspect
	/// ratio as well for x, before being mapped to pixels. With a 60 degree field of view, a point
	/// with y/z = tan 30° lands on the top edge, and one straight ahead lands at the screen centre.
	/// </summary>
	private static Vector2 ScreenPoint(Vector3 a_world)
	{
		Camera camera = PauseScreen.m_pauseCamera;
		Vector3 local = Quaternion.Inverse(camera.transform.rotation) * (a_world - camera.transform.position);
		float tan = (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
		return new Vector2((local.x / local.z / (tan * aspect) + 1f) * 0.5f * Screen.width, (local.y / local.z / tan + 1f) * 0.5f * Screen.height);
	}

	private static void PressPause()
	{
		// One frame with Pause held and one after its release, so the press is seen as a single
		// down and up.
		EngineHost.SetButton("Pause", true);
		EngineHost.RunFrames(1);
		EngineHost.SetButton("Pause", false);
		EngineHost.RunFrames(1);
	}

	[Fact]
	public void PauseStopsTimeMutesAndShowsThePagesAndContinueBringsAllBack()
	{
		GameLevel level = TestGame.BootIntoGame1();
		EngineHost.RunSeconds(4.5f);
		Assert.Equal(1f, AudioListener.volume);
		PressPause();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(PauseScreen.isDisplayed);
		Assert.True(PauseScreen.m_pauseCamera.enabled);
		Assert.False(level.m_levelUICamera.enabled);
		// Scaled time must stand still while paused, so the clock read here must be unchanged
		// after Continue.
		float gameTime = Time.time;

		Touch(PauseUIPageIndex.Main, (int)PausePageButtons.Continue);
		Assert.True(EngineHost.RunUntil(() => !PauseScreen.isDisplayed, 3f));
		Assert.Equal(gameTime, Time.time);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(level.m_levelUICamera.enabled);
		Assert.False(PauseScreen.m_pauseCamera.enabled);

		// The app going to the background pauses too; a mouse click on Continue resumes.
		EngineHost.ApplicationPause(true);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(PauseScreen.isDisplayed);
		Assert.True(EngineHost.RunUntil(() => !PauseScreen.m_pages[0].m_page.isInTransition, 3f));
		EngineHost.MouseDown(Button(PauseUIPageIndex.Main, (int)PausePageButtons.Continue));
		Assert.True(EngineHost.RunUntil(() => !PauseScreen.isDisplayed, 3f));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(level.m_levelUICamera.enabled);
	}

	[Fact]
	public void TheOptionsPagesTurnToTheSoundSlidersAndTheControlsCameraAndBack()
	{
		TestGame.BootIntoGame1();
		PressPause();
		Touch(PauseUIPageIndex.Main, (int)PausePageButtons.Options);
		Touch(PauseUIPageIndex.Options, (int)PauseOptionsPageButtons.Sound);
		PauseSoundPage sound = (PauseSoundPage)PauseScreen.m_pages.First(p => p.m_Id == (int)PauseUIPageIndex.Sound).m_page;
		Assert.True(EngineHost.RunUntil(() => !sound.isInTransition && Math.Abs(sound.transform.eulerAngles.y % 360f) < 0.01f, 3f));
		Transform knob = sound.m_sfxSlider.transform;
		EngineHost.SetTouches(new Touch(ScreenPoint(knob.position), TouchPhase.Began));
		EngineHost.RunFrames(1);
		// The drag ends at the local origin of the knob's parent, which must give an effects
		// volume of 0.5.
		EngineHost.SetTouches(new Touch(ScreenPoint(knob.parent.TransformPoint(new Vector3(0f, 0f, 0f))), TouchPhase.Moved));
		EngineHost.RunFrames(1);
		EngineHost.SetTouches();
		Assert.Equal(0.5f, HypeSoundManager.SFX_VOLUME, 3);
		HypeSoundManager.SFX_VOLUME = 1f;
		Touch(PauseUIPageIndex.Sound, (int)PauseSoundPageButtons.EndSound);
		Touch(PauseUIPageIndex.Options, (int)PauseOptionsPageButtons.Controls);
		PauseControlsPage controls = (PauseControlsPage)PauseScreen.m_pages.First(p => p.m_Id == (int)PauseUIPageIndex.Controls).m_page;
		Assert.True(EngineHost.RunUntil(() => controls.m_controlsCamera.enabled, 2f));
		Touch(PauseUIPageIndex.Controls, (int)PauseControlsPageButtons.EndControls);
		Assert.True(EngineHost.RunUntil(() => !controls.m_controlsCamera.enabled, 2f));
		Touch(PauseUIPageIndex.Options, (int)PauseOptionsPageButtons.EndOptions);
		Touch(PauseUIPageIndex.Main, (int)PausePageButtons.Continue);
		Assert.True(EngineHost.RunUntil(() => !PauseScreen.isDisplayed, 3f));
	}

	[Fact]
	public void RestartFromTheCheckpointShowsOnlyOnceOneIsSetAndStartsAtItsSequence()
	{
		GameLevel level = TestGame.BootIntoGame1();
		PressPause();
		Assert.False(PauseScreen.m_checkpointButton.active);
		// With no checkpoint set, the checkpoint button is hidden and the restart-level button
		// sits at local y 1. Once a checkpoint exists, the checkpoint button shows and the restart
		// button moves to y 0.
		Assert.Equal(1f, PauseScreen.m_restartLevelButton.transform.localPosition.y);
		Touch(PauseUIPageIndex.Main, (int)PausePageButtons.Continue);
		Assert.True(EngineHost.RunUntil(() => level.m_gameplayMgr.isCheckpointSet, 5f));

		PressPause();
		Assert.True(PauseScreen.m_checkpointButton.active);
		Assert.Equal(0f, PauseScreen.m_restartLevelButton.transform.localPosition.y);
		int reload = EngineHost.Log.Count;
		Touch(PauseUIPageIndex.Main, (int)PausePageButtons.RestrtCheckpoint);
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level != level && TestGame.Level.m_gameplayMgr.currentSequenceId == 2, 6f));
		// The scene loads after the first four must be exactly two, both Game1, and nothing logged
		// after the reload may be step 1 starting.
		Assert.Equal(new[] { "Game1", "Game1" }, EngineHost.LoadedScenes.Skip(4));
		Assert.DoesNotContain("Seq 1 start", EngineHost.Log.Skip(reload));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void QuitAsksForConfirmationAndFadesToTheMainMenu()
	{
		TestGame.BootIntoGame1();
		PressPause();
		Touch(PauseUIPageIndex.Main, (int)PausePageButtons.QuitLevel);
		// Cancel on the quit page brings back the main page, which the second QuitLevel touch
		// needs; the scene stays Game1 until Quit itself is touched.
		Touch(PauseUIPageIndex.Quit, (int)PauseQuitPageButtons.Cancel);
		Touch(PauseUIPageIndex.Main, (int)PausePageButtons.QuitLevel);
		Assert.Equal("Game1", EngineHost.CurrentScene);
		Touch(PauseUIPageIndex.Quit, (int)PauseQuitPageButtons.Quit);
		Assert.True(EngineHost.RunUntil(() => EngineHost.CurrentScene == "MainMenu", 4f));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AFailedSequenceShowsTheEndMenuWithoutContinueAndRestartsTheLevel()
	{
		GameLevel level = TestGame.BootIntoGame1();
		level.m_gameplayMgr.SequenceResult(false);
		// Half a second before the end-screen delay the pause screen is still hidden, and it must
		// appear within the next second.
		EngineHost.RunSeconds(level.m_showEndScreenDelay - 0.5f);
		Assert.False(PauseScreen.isDisplayed);
		Assert.True(EngineHost.RunUntil(() => PauseScreen.isDisplayed, 1f));
		Assert.Equal(0f, Time.timeScale);
		// The end menu hides the resume button, and restarting must build a new level at step 1
		// with time running again.
		Assert.False(PauseScreen.m_resumeButton.active);
		Assert.True(PauseScreen.m_pauseCamera.enabled);

		Touch(PauseUIPageIndex.Main, (int)PausePageButtons.RestrtLevel);
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level != level && TestGame.Level.m_gameplayMgr.currentSequenceId == 1, 6f));
		Assert.Equal(1f, Time.timeScale);
	}
}
