// Stand-in for UnityEngine's immediate-mode GUI and gizmos (Unity 3.x API). Nothing is drawn; a button or toggle
// answers a click only when the host has queued one on its label (EngineHost.ClickGUI), and a slider moves only when the
// host has queued a drag of it (EngineHost.SlideGUI), for this frame's OnGUI.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; } = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button { get; } = new GUIStyle();
		public GUIStyle window { get; } = new GUIStyle();
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		internal static readonly List<string> s_clicks = new List<string>();
		internal static readonly Dictionary<int, float> s_slides = new Dictionary<int, float>();
		internal static int s_slider;
		internal static bool s_inOnGUI;

		public static GUISkin skin { get; set; } = new GUISkin();
		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }

		private static bool Clicked(string a_label) { return s_inOnGUI && s_clicks.Remove(a_label); }

		/// <summary>The slider's value, or the host's drag queued for this slider (by drawing order), kept between its ends.</summary>
		internal static float Slid(float a_value, float a_leftValue, float a_rightValue)
		{
			if (!s_inOnGUI || !s_slides.TryGetValue(s_slider++, out float value)) return a_value;
			return Mathf.Clamp(value, a_leftValue, a_rightValue);
		}

		public static bool Button(Rect a_position, string a_text) { return Clicked(a_text); }
		public static bool Toggle(Rect a_position, bool a_value, string a_text, GUIStyle a_style) { return Clicked(a_text) ? !a_value : a_value; }
		public static void Label(Rect a_position, Texture a_image) { }
		public static void Label(Rect a_position, string a_text) { }
		public static void DrawTexture(Rect a_position, Texture a_image) { }
		public static void Label(Rect a_position, string a_text, GUIStyle a_style) { }
		public static void Box(Rect a_position, string a_text) { }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float a_width) { return new GUILayoutOption(); }
		public static void BeginArea(Rect a_screenRect, GUIStyle a_style) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] a_options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] a_options) { }
		public static void EndVertical() { }
		public static float HorizontalSlider(float a_value, float a_leftValue, float a_rightValue, params GUILayoutOption[] a_options) { return GUI.Slid(a_value, a_leftValue, a_rightValue); }
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 a_scale, Vector2 a_pivot) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawCube(Vector3 a_center, Vector3 a_size) { }
		public static void DrawSphere(Vector3 a_center, float a_radius) { }
		public static void DrawWireSphere(Vector3 a_center, float a_radius) { }
	}
}
