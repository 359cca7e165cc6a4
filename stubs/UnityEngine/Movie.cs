// Stand-in for Unity 3.x's full-screen movie player on iOS (iPhoneUtils.PlayMovie). As on the device, the player is
// paused while the movie plays: from the end of the calling frame, frames only pass the movie's real time (no script
// runs and Time.time stands still) until the movie's length has run or, in every mode but Hidden, a touch begins.
// The host registers movie lengths (EngineHost.AddMovie); an unregistered movie ends at once.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum iPhoneMovieControlMode { Full, Minimal, CancelOnTouch, Hidden }

	public static class iPhoneUtils
	{
		internal static readonly Dictionary<string, float> s_lengths = new Dictionary<string, float>();
		internal static string s_playing;
		private static float s_left;
		private static bool s_skippable;

		public static void PlayMovie(string a_path, Color a_background, iPhoneMovieControlMode a_mode)
		{
			Debug.Log("PlayMovie " + a_path);
			s_playing = a_path;
			s_lengths.TryGetValue(a_path, out s_left);
			s_skippable = a_mode != iPhoneMovieControlMode.Hidden;
		}

		/// <summary>Passes a frame's real time while a movie plays; says whether the frame went to the movie.</summary>
		internal static bool PlayFrame(float a_realDelta)
		{
			if (s_playing == null) return false;
			Time.s_realtime += a_realDelta;
			s_left -= a_realDelta;
			bool tapped = s_skippable && System.Array.Exists(Input.s_touches, t => t.phase == TouchPhase.Began);
			if (s_left <= 0f || tapped)
			{
				Debug.Log("Movie ended " + s_playing + (tapped ? " (skipped)" : ""));
				s_playing = null;
			}
			return true;
		}
	}
}
