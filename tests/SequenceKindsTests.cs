/*
 * Runs each special sequence kind as the first sequence of a level built in code, then steps the
 * engine clock and input to check timing and callbacks. BootIntoLevel registers scene 6, makes it
 * the start level and waits until its sequence 1 is current. The nested Comic and Walk subclasses
 * record the callbacks their base classes make in m_events, so the tests can compare the exact
 * order. Tap sends one touch for a single frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Comic panels, quick-time steps, the intro movie and scripted fades, each run as a level's sequence 1 (or on
/// the boot path) in a level scene added beside the example's scene table.</summary>
public class SequenceKindsTests
{
	private const string c_movie = "Don_Starting_Video_with_audio.mov";

	/// <summary>Boots with scene 6, "Level6" (its sequences from a_sequences, then a_next), as the level the boot starts.</summary>
	private static GameplayManager BootIntoLevel(string a_next, Func<GameSequence[]> a_sequences)
	{
		TestGame.Boot();
		// Each GameSequence is wrapped as a Sequence whose id is its array index plus one, so the
		// first entry becomes the sequence 1 that the wait below expects.
		TestGame.AddLevel(6, "Level6", () => ExampleScenes.BuildLevel("Level6", a_next).m_Sequences =
			a_sequences().Select((s, i) => new Sequence { m_SequenceId = i + 1, m_Sequence = s, m_SequenceObj = s.gameObject }).ToArray());
		GameManager.gameManager.m_StartLevel = 6;
		Assert.True(EngineHost.RunUntil(() => TestGame.Level != null && TestGame.Level.m_gameplayMgr.currentSequenceId == 1, 5f));
		return TestGame.Level.m_gameplayMgr;
	}

	private static T NewSequence<T>() where T : GameSequence { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	private static void Tap()
	{
		EngineHost.SetTouches(new Touch(new Vector2(10f, 10f), TouchPhase.Began));
		EngineHost.RunFrames(1);
		// Clearing the touches after one frame keeps the tap from reading as a touch held on later
		// frames.
		EngineHost.SetTouches();
	}

	private class Comic : ComicPanelSequence
	{
		public readonly List<string> m_events = new List<string>();
		public override void SequencePause() { }
		public override void SequenceResume() { }
		public override void SequenceStartFromScratch(UnityEngine.Object a_gameData) { }
		/// <summary>
		/// Forwards the result to the gameplay manager, which lets the level go on to sequence 2
		/// once the comic ends.
		/// </summary>
		public override void TriggerSequenceEnd(bool a_result) { m_gmpyManager.SequenceResult(a_result); }
		protected override void OnComicPanelEvent(int a_eventId) { m_events.Add("panel " + a_eventId); }
		protected override void OnComicPanelEnd() { m_events.Add("end"); TriggerSequenceEnd(true); }
	}

	[Fact]
	public void AComicStepShowsEachPanelOnATapOrInTimeAndEndsAfterTheLast()
	{
		Comic comic = null;
		GameplayManager gameplay = BootIntoLevel("MainMenu", () =>
		{
			comic = NewSequence<Comic>();
			comic.m_panelTime = 1f;
			comic.m_panels = new[] { "A", "B", "C" }.Select(n => ExampleScenes.Child(comic.gameObject, n)).ToArray();
			return new GameSequence[] { comic, NewSequence<Lvl1_Seq2>() };
		});
		// At the start only the first of the three panels is active.
		Assert.Equal(new[] { true, false, false }, comic.m_panels.Select(p => p.active));
		Tap();
		// After one tap the events hold panel 0 and panel 1, and only the second panel is active.
		Assert.Equal(new[] { "panel 0", "panel 1" }, comic.m_events);
		Assert.Equal(new[] { false, true, false }, comic.m_panels.Select(p => p.active));
		// With m_panelTime at 1 s, 1.5 s without input moves on to panel 2 by time alone. The
		// level stays on sequence 1 until the last panel's time runs out within the next second,
		// when "end" is recorded and every panel is hidden.
		EngineHost.RunSeconds(1.5f);
		Assert.Equal(new[] { "panel 0", "panel 1", "panel 2" }, comic.m_events);
		Assert.Equal(1, gameplay.currentSequenceId);
		Assert.True(EngineHost.RunUntil(() => gameplay.currentSequenceId == 2, 1f));
		Assert.Equal("end", comic.m_events.Last());
		Assert.DoesNotContain(comic.m_panels, p => p.active);
	}

	private class Walk : QuicktimeSequence
	{
		public readonly List<string> m_events = new List<string>();
		/// <summary>
		/// m_active is set after the base SequenceStart, so the walk is active from the moment it
		/// starts.
		/// </summary>
		public override void SequenceStart(SequenceData a_seqData) { base.SequenceStart(a_seqData); m_active = true; }
		public override void SequencePause() { }
		public override void SequenceResume() { }
		public override void SequenceStartFromScratch(UnityEngine.Object a_gameData) { }
		public override void TriggerSequenceEnd(bool a_result) { m_events.Add("end " + a_result); m_gmpyManager.SequenceResult(a_result); }
		public override void OnEnterState(int a_stateId) { m_events.Add("enter state " + a_stateId); }
		public override void OnUpdateState(int a_stateId, float a_time) { Updated("state " + a_stateId); }
		public override void OnExitState(int a_stateId) { m_events.Add("exit state " + a_stateId); }
		public override void OnEnterTransition(int a_tranId) { m_events.Add("enter transition " + a_tranId); }
		public override void OnUpdateTransition(int a_tranId, float a_time) { Updated("transition " + a_tranId); }
		public override void OnExitTransition(int a_tranId) { m_events.Add("exit transition " + a_tranId); }
		/// <summary>
		/// Only the first of a run of identical update calls is recorded, so per-frame updates
		/// collapse to one entry per state or transition.
		/// </summary>
		private void Updated(string a_what) { if (m_events.Last() != "update " + a_what) m_events.Add("update " + a_what); }
	}

	[Fact]
	public void AQuickTimeStepWalksItsStatesAndTransitionsInOrderThenEnds()
	{
		Walk walk = null;
		GameplayManager gameplay = BootIntoLevel("MainMenu", () =>
		{
			walk = NewSequence<Walk>();
			// Two 0.5 s states and one 0.2 s transition make 1.2 s in all. After 1 s the walk is
			// therefore still sequence 1, and it ends within the following second.
			walk.m_stateTimes = new[] { 0.5f, 0.5f };
			walk.m_transitionTimes = new[] { 0.2f };
			return new GameSequence[] { walk, NewSequence<Lvl1_Seq2>() };
		});
		EngineHost.RunSeconds(1f);
		Assert.Equal(1, gameplay.currentSequenceId);
		Assert.True(EngineHost.RunUntil(() => gameplay.currentSequenceId == 2, 1f));
		Assert.Equal(new[] { "enter state 0", "update state 0", "exit state 0", "enter transition 0", "update transition 0",
			"exit transition 0", "enter state 1", "update state 1", "exit state 1", "end True" }, walk.m_events);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheIntroPlaysItsMovieOrATapSkipsItThenTheNextLevelLoads(bool a_tap)
	{
		// The intro is the level's only sequence, marked as the level's end and disabled at start,
		// with Game1 as the next level. The movie is registered as 20 s long.
		BootIntoLevel("Game1", () =>
		{
			EngineHost.AddMovie(c_movie, 20f);
			Lvl6_0_Seq1 intro = NewSequence<Lvl6_0_Seq1>();
			intro.m_isEnabledAtStart = false;
			intro.m_isLevelEndSequence = true;
			return new GameSequence[] { intro };
		});
		Assert.True(EngineHost.RunUntil(() => EngineHost.PlayingMovie == c_movie, 1f));
		float start = Time.realtimeSinceStartup;
		if (a_tap) Tap();
		Assert.True(EngineHost.RunUntil(() => EngineHost.PlayingMovie == null, 21f));
		// Without a tap the movie plays its full 20 s (up to 20.1 s allowed). A tap ends it within
		// 0.1 s.
		Assert.InRange(Time.realtimeSinceStartup - start, a_tap ? 0f : 20f, a_tap ? 0.1f : 20.1f);
		// 2.5 s after the movie stops the scene is still Level6, and Game1 must be current within
		// the next 3 s.
		EngineHost.RunSeconds(2.5f);
		Assert.Equal("Level6", EngineHost.CurrentScene);
		Assert.True(EngineHost.RunUntil(() => EngineHost.CurrentScene == "Game1", 3f));
	}

	[Fact]
	public void AFadeReportsItsResultOnlyOnceItHasRunItsLength()
	{
		TestGame.Boot();
		GameObject fader = new GameObject("Fader");
		FadingLevel fade = fader.AddComponent<FadingLevel>();
		fader.AddComponent<CallFade>();
		SequenceFadeController controller = fader.AddComponent<SequenceFadeController>();
		// With CallFade on the same object, at 9.5 s the result is still false and the white
		// colour's alpha is between 0.01 and 0.1. By 10.1 s the result is true and alpha is 0.
		EngineHost.RunSeconds(9.5f);
		// By then the boot has loaded more than two scenes, and the fade component has not been
		// destroyed.
		Assert.True(EngineHost.LoadedScenes.Count > 2 && fade != null);
		Assert.False(controller.GetFadeResult());
		Assert.Equal(Color.white.r, fade.m_fadeColor.r);
		Assert.InRange(fade.m_fadeColor.a, 0.01f, 0.1f);
		EngineHost.RunSeconds(0.6f);
		Assert.True(controller.GetFadeResult());
		Assert.Equal(0f, fade.m_fadeColor.a);

		// A 2 s fade out to black is about half done after 1 s, with alpha between 0.45 and 0.55.
		// It reports true with alpha at 1 after 2.1 s.
		controller.FadeOut(Color.black, 2f);
		EngineHost.RunSeconds(1f);
		Assert.False(controller.GetFadeResult());
		Assert.InRange(fade.m_fadeColor.a, 0.45f, 0.55f);
		EngineHost.RunSeconds(1.1f);
		Assert.True(controller.GetFadeResult());
		Assert.Equal(1f, fade.m_fadeColor.a);
	}
}
