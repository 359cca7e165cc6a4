// Stand-in for UnityEngine's static services (Unity 3.x API): Time, Application, Debug, Screen, Input, Resources,
// SystemInfo and the device settings. Time is advanced and input is set by the host (EngineHost); nothing is pressed by default.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only None and Q exist here; Unity's KeyCode lists every key, with Q also 113.
	/// </summary>
	public enum KeyCode { None = 0, Q = 113 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class Time
	{
		internal static float s_time, s_deltaTime, s_realtime;
		internal static int s_frameCount;

		/// <summary>Scaled seconds since the start, at the beginning of this frame.</summary>
		public static float time { get { return s_time; } }
		public static float deltaTime { get { return s_deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get { return s_realtime; } }
		public static int frameCount { get { return s_frameCount; } }
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		/// <summary>A folder that the host sets.</summary>
		public static string persistentDataPath { get; internal set; } = System.IO.Path.GetTempPath();
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(int a_index) { Engine.RequestLoad(a_index); }
		public static void LoadLevel(string a_name) { Engine.RequestLoad(a_name); }
		/// <summary>
		/// Only logs the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string a_url) { Debug.Log("OpenURL " + a_url); }
	}

	/// <summary>Writes to standard output and to EngineHost.Log.</summary>
	public static class Debug
	{
		public static void Log(object a_message) { Write(a_message == null ? "Null" : a_message.ToString()); }
		public static void LogError(object a_message) { Write("ERROR: " + a_message); }
		/// <summary>
		/// Break and DrawRay do nothing here; in Unity, Break pauses the editor and DrawRay draws a
		/// line in the Scene view.
		/// </summary>
		public static void Break() { }
		public static void DrawRay(Vector3 a_start, Vector3 a_direction, Color a_color) { }

		private static void Write(string a_line)
		{
			EngineHost.Log.Add(a_line);
			if (EngineHost.Echo) System.Console.WriteLine(a_line);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 unless the host changes them, where Unity reports the real display.
		/// </summary>
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
		public static int sleepTimeout { get; set; }
		public static ScreenOrientation orientation { get; set; }
	}

	/// <summary>Input as the host sets it; a button or key is "down" on the frame it is first held and "up" on the frame it is let go.</summary>
	public static class Input
	{
		internal static readonly HashSet<string> s_held = new HashSet<string>();
		private static readonly HashSet<string> s_heldLastFrame = new HashSet<string>();
		private static readonly HashSet<string> s_heldThisFrame = new HashSet<string>();
		internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
		internal static Touch[] s_touches = new Touch[0];
		internal static DeviceOrientation s_orientation = DeviceOrientation.Unknown;
		internal static Vector3 s_mousePosition;

		public static int touchCount { get { return s_touches.Length; } }
		public static Touch GetTouch(int a_index) { return s_touches[a_index]; }
		public static DeviceOrientation deviceOrientation { get { return s_orientation; } }
		public static Vector3 mousePosition { get { return s_mousePosition; } }
		public static bool GetKey(KeyCode a_key) { return s_heldThisFrame.Contains("key:" + a_key); }
		public static bool GetMouseButton(int a_button) { return s_heldThisFrame.Contains("mouse:" + a_button); }
		public static bool GetButton(string a_name) { return s_heldThisFrame.Contains(a_name); }
		public static bool GetButtonDown(string a_name) { return s_heldThisFrame.Contains(a_name) && !s_heldLastFrame.Contains(a_name); }
		public static bool GetButtonUp(string a_name) { return !s_heldThisFrame.Contains(a_name) && s_heldLastFrame.Contains(a_name); }
		/// <summary>
		/// A name that was never set gives 0 here, while Unity throws for an axis missing from its
		/// input settings.
		/// </summary>
		public static float GetAxis(string a_name) { return s_axes.TryGetValue(a_name, out float value) ? value : 0f; }

		internal static void NextFrame()
		{
			s_heldLastFrame.Clear();
			s_heldLastFrame.UnionWith(s_heldThisFrame);
			s_heldThisFrame.Clear();
			s_heldThisFrame.UnionWith(s_held);
		}

		internal static void Reset()
		{
			s_held.Clear();
			s_heldLastFrame.Clear();
			s_heldThisFrame.Clear();
			s_axes.Clear();
			s_touches = new Touch[0];
			s_orientation = DeviceOrientation.Unknown;
			s_mousePosition = Vector3.zero;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

		/// <summary>The asset the host registered under the path, or null.</summary>
		public static Object Load(string a_path) { return s_assets.TryGetValue(a_path, out Object asset) ? asset : null; }
		/// <summary>
		/// Unloads nothing, unlike Unity, which frees assets no longer in use.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return System.Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return System.Environment.ProcessorCount; } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int systemMemorySize { get { return (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		/// <summary>
		/// The device model, identifier and graphics values are fixed here, where Unity reads them
		/// from the device.
		/// </summary>
		public static string deviceModel { get { return "Stand-in"; } }
		public static string deviceName { get { return System.Environment.MachineName; } }
		public static string deviceUniqueIdentifier { get { return "stand-in"; } }
		public static int graphicsDeviceID { get { return 0; } }
		public static string graphicsDeviceName { get { return "None"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return 0; } }
	}

	public static class QualitySettings
	{
		public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}
}
