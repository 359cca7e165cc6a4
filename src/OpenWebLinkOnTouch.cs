/*
 * Opens m_URL with Application.OpenURL whenever it receives OnClicked while m_isEnabled is true.
 */
using UnityEngine;

public class OpenWebLinkOnTouch : MonoBehaviour {
	public string m_URL = string.Empty;
	[HideInInspector]
	public bool m_isEnabled = true;

	void OnClicked() {
		if(!m_isEnabled) return;
		Debug.Log("Opening URL : "+m_URL);
		Application.OpenURL(m_URL);
	}
}
