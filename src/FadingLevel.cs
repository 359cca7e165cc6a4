using UnityEngine;

/// <summary>
/// Scripted full-screen colour fade, apart from the FadeManager. FaderInGame runs one fade of
/// a_length seconds (scaled time) in a mode: 0 fades in from the colour (it clears), 1 fades out
/// to it (it covers), 2 holds the screen wholly covered and 3 holds it clear. GetFadeResult says
/// whether the last fade has run its length (true before any fade).
/// </summary>
public class FadingLevel : MonoBehaviour {
	#region members
	/// <summary>The colour drawn now; its alpha is the cover.</summary>
	public Color m_fadeColor = new Color(0f, 0f, 0f, 0f);
	#endregion
	
	#region private members
	private Texture2D m_fadeTexture;
	private float m_length;
	private float m_elapsed;
	private int m_mode;
	private bool m_done = true;
	#endregion
	
	#region Fades
	public void FaderInGame(Color a_color, float a_length, int a_mode) {
		m_fadeColor = a_color;
		m_length = a_length;
		m_mode = a_mode;
		m_elapsed = 0f;
		m_done = false;
		UpdateAlpha();
	}
	
	public bool GetFadeResult() {
		return m_done;
	}
	
	private void UpdateAlpha() {
		float t = (m_length > 0f) ? Mathf.Clamp01(m_elapsed / m_length) : 1f;
		m_fadeColor.a = (m_mode == 0) ? 1f - t : (m_mode == 1) ? t : (m_mode == 2) ? 1f : 0f;
	}
	#endregion
	
	#region Unity
	void Update() {
		if (m_done) {
			return;
		}
		m_elapsed += Time.deltaTime;
		UpdateAlpha();
		m_done = m_elapsed >= m_length;
	}
	
	void OnGUI() {
		if (m_fadeColor.a > 0f) {
			if (m_fadeTexture == null) {
				m_fadeTexture = new Texture2D(1, 1);
				m_fadeTexture.SetPixel(0, 0, Color.white);
				m_fadeTexture.Apply();
			}
			GUI.depth = -1000;
			GUI.color = m_fadeColor;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_fadeTexture);
		}
	}
	#endregion
}
