using UnityEngine;
using System.Collections;

public enum FadeType {
	FadeIn,
	FadeOut
}

public delegate void FadeCompleteHandler(FadeType a_type);

/// <summary>
/// Full-screen colour fader on the GameManager object. FadeIn covers the screen with m_fadeColor
/// (alpha 0 to 1), FadeOut uncovers it (alpha 1 to 0); both take m_fadeLength seconds and then call
/// the callback. Several fades may run at once; CancelAllFades stops them all without callbacks.
/// </summary>
public class FadeManager : MonoBehaviour {
	#region members
	// Starts clear: the menu scenes never fade, so the screen must not begin covered.
	public Color m_fadeColor = new Color(0f, 0f, 0f, 0f);
	public float m_fadeLength = 1.0f;
	#endregion
	
	#region private members
	private Texture2D m_fadeTexture;
	#endregion
	
	#region Unity
	void Awake() {
		m_fadeTexture = new Texture2D(1, 1);
		m_fadeTexture.SetPixel(0, 0, Color.white);
		m_fadeTexture.Apply();
	}
	
	void OnGUI() {
		// The pause screen's pages are drawn by the pause camera, under every OnGUI, so the fade
		// gives way while they show.
		PauseUIPageController pauseScreen = GameManager.gameManager.m_pauseScreen;
		if (m_fadeColor.a > 0f && (pauseScreen == null || !pauseScreen.isDisplayed)) {
			// Lowest depth is drawn last, so the fade covers every other OnGUI.
			GUI.depth = -1000;
			GUI.color = m_fadeColor;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_fadeTexture);
		}
	}
	#endregion
	
	#region Fades
	/// <summary>
	/// With a_ignoreTimeScale the fade runs on real time, so it also moves while the game is paused
	/// (timeScale 0); otherwise it follows scaled time.
	/// </summary>
	public void StartFade(FadeType a_type, FadeCompleteHandler a_onComplete, bool a_ignoreTimeScale = false) {
		StartCoroutine(HandleFade(a_type, a_onComplete, a_ignoreTimeScale));
	}
	
	public void CancelAllFades() {
		StopAllCoroutines();
	}
	
	IEnumerator HandleFade(FadeType a_type, FadeCompleteHandler a_onComplete, bool a_ignoreTimeScale) {
		float from = (a_type == FadeType.FadeIn) ? 0f : 1f;
		float to = 1f - from;
		float elapsed = 0f;
		float lastTime = Time.realtimeSinceStartup;
		m_fadeColor.a = from;
		while (elapsed < m_fadeLength) {
			yield return null;
			if (a_ignoreTimeScale) {
				float now = Time.realtimeSinceStartup;
				elapsed += now - lastTime;
				lastTime = now;
			} else {
				elapsed += Time.deltaTime;
			}
			m_fadeColor.a = Mathf.Lerp(from, to, elapsed / m_fadeLength);
		}
		m_fadeColor.a = to;
		if (a_onComplete != null) {
			a_onComplete(a_type);
		}
	}
	#endregion
}
