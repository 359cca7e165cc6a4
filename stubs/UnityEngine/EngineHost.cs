// Not Unity's API: the stand-in engine's host surface, which does what the Unity player and its scenes would do.
// It registers scenes (index, name, builder), loads the first one, runs frames, sets input, queues GUI clicks, delivers
// trigger, collision and other engine events, and registers assets and clip lengths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Every line that Debug.Log, LogError and print wrote.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>The names of the scenes loaded, in order.</summary>
		public static readonly List<string> LoadedScenes = new List<string>();
		/// <summary>Whether the log is also written to standard output.</summary>
		public static bool Echo = true;
		/// <summary>Real seconds per frame.</summary>
		public static float FrameTime = 1f / 30f;

		/// <summary>Destroys every object and clears scenes, time, input, assets and the log.</summary>
		public static void Reset()
		{
			Engine.Reset();
			Input.Reset();
			Resources.s_assets.Clear();
			GUI.s_clicks.Clear();
			GUI.s_slides.Clear();
			Log.Clear();
			LoadedScenes.Clear();
			Time.s_time = Time.s_deltaTime = Time.s_realtime = 0f;
			Time.s_frameCount = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			AudioListener.volume = 1f;
			SetScreenSize(960, 640);
			QualitySettings.currentLevel = QualityLevel.Good;
			RenderSettings.fog = true;
			iPhoneUtils.s_lengths.Clear();
			iPhoneUtils.s_playing = null;
			Random.s_random = new System.Random(0);
		}

		public static string PersistentDataPath { set { Application.persistentDataPath = value; } }

		public static void SetScreenSize(int a_width, int a_height)
		{
			Screen.width = a_width;
			Screen.height = a_height;
		}

		#region SCENES-AND-FRAMES

		/// <summary>Adds a scene to the scene table: its build index, its name and the code that creates its objects.</summary>
		public static void AddScene(int a_index, string a_name, Action a_build)
		{
			Engine.s_scenes.Add(new Engine.Scene { m_index = a_index, m_name = a_name, m_build = a_build });
		}

		/// <summary>Loads the scene with index 0, as the player does at launch (no OnLevelWasLoaded for it).</summary>
		public static void LoadFirstScene() { Engine.LoadScene(0, false); }

		public static string CurrentScene { get { return Engine.s_loadedScene == null ? null : Engine.s_loadedScene.m_name; } }

		public static void RunFrames(int a_count)
		{
			for (int i = 0; i < a_count; i++) Engine.Frame(FrameTime);
		}

		/// <summary>Runs frames for that many real seconds.</summary>
		public static void RunSeconds(float a_seconds) { RunFrames((int)Math.Ceiling(a_seconds / FrameTime - 1E-4)); }

		/// <summary>Runs frames until the condition holds or the real seconds run out; says whether it held.</summary>
		public static bool RunUntil(Func<bool> a_condition, float a_maxSeconds)
		{
			for (float t = 0f; t < a_maxSeconds; t += FrameTime)
			{
				if (a_condition()) return true;
				Engine.Frame(FrameTime);
			}
			return a_condition();
		}

		#endregion

		#region INPUT

		/// <summary>Holds or lets go a button read by Input.GetButton, GetButtonDown and GetButtonUp from the next frame.</summary>
		public static void SetButton(string a_name, bool a_held) { Hold(a_name, a_held); }
		public static void SetKey(KeyCode a_key, bool a_held) { Hold("key:" + a_key, a_held); }
		public static void SetMouseButton(int a_button, bool a_held) { Hold("mouse:" + a_button, a_held); }
		public static void SetMousePosition(Vector2 a_position) { Input.s_mousePosition = a_position; }
		public static void SetAxis(string a_name, float a_value) { Input.s_axes[a_name] = a_value; }
		public static void SetTouches(params Touch[] a_touches) { Input.s_touches = a_touches; }
		public static void SetDeviceOrientation(DeviceOrientation a_orientation) { Input.s_orientation = a_orientation; }

		private static void Hold(string a_name, bool a_held)
		{
			if (a_held) Input.s_held.Add(a_name);
			else Input.s_held.Remove(a_name);
		}

		/// <summary>Queues a click on the GUI button or toggle with that label for the next frame's OnGUI.</summary>
		public static void ClickGUI(string a_label) { GUI.s_clicks.Add(a_label); }

		/// <summary>Queues a drag to that value of the GUILayout slider drawn a_index-th (from 0) in the next frame's OnGUI.</summary>
		public static void SlideGUI(int a_index, float a_value) { GUI.s_slides[a_index] = a_value; }

		#endregion

		#region EVENTS

		public static void TriggerEnter(GameObject a_target, Collider a_other) { Engine.SendEngineMessage(a_target, "OnTriggerEnter", a_other); }
		public static void TriggerStay(GameObject a_target, Collider a_other) { Engine.SendEngineMessage(a_target, "OnTriggerStay", a_other); }
		public static void TriggerExit(GameObject a_target, Collider a_other) { Engine.SendEngineMessage(a_target, "OnTriggerExit", a_other); }
		public static void CollisionEnter(GameObject a_target, Collision a_collision) { Engine.SendEngineMessage(a_target, "OnCollisionEnter", a_collision); }
		public static void CollisionStay(GameObject a_target, Collision a_collision) { Engine.SendEngineMessage(a_target, "OnCollisionStay", a_collision); }
		public static void CollisionExit(GameObject a_target, Collision a_collision) { Engine.SendEngineMessage(a_target, "OnCollisionExit", a_collision); }
		public static void MouseDown(GameObject a_target) { Engine.SendEngineMessage(a_target, "OnMouseDown", null); }

		/// <summary>The application going to the background (true) or coming back (false): OnApplicationPause to every object.</summary>
		public static void ApplicationPause(bool a_paused) { Engine.Broadcast("OnApplicationPause", a_paused); }

		#endregion

		#region ASSETS

		/// <summary>Registers an asset for Resources.Load.</summary>
		public static void AddResource(string a_path, Object a_asset) { Resources.s_assets[a_path] = a_asset; }

		public static AudioClip CreateAudioClip(string a_name, float a_length) { return new AudioClip { name = a_name, m_length = a_length }; }
		public static AnimationClip CreateAnimationClip(string a_name, float a_length) { return new AnimationClip { name = a_name, m_length = a_length }; }

		/// <summary>Registers the length in seconds of a movie for iPhoneUtils.PlayMovie.</summary>
		public static void AddMovie(string a_path, float a_length) { iPhoneUtils.s_lengths[a_path] = a_length; }

		/// <summary>The movie playing now, or null.</summary>
		public static string PlayingMovie { get { return iPhoneUtils.s_playing; } }

		/// <summary>Gives an Animation a clip of that name and length.</summary>
		public static void AddClip(Animation a_animation, string a_name, float a_length) { a_animation.AddClip(a_name, a_length); }

		#endregion
	}
}
