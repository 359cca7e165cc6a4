using UnityEngine;
using System.Collections;

/// <summary>
/// The car's own sounds. Crash plays the crash sound at a volume scaled by the amount; a crash
/// that comes while one still plays is dropped.
/// </summary>
public class SoundManager : MonoBehaviour
{
	#region members
	public AudioClip m_crashSound;
	public float m_crashVolume = 1.0f;
	#endregion

	#region private members
	private bool m_crashing = false;
	#endregion

	IEnumerator Crash(float a_amount) {
		if (m_crashing || m_crashSound == null) {
			yield break;
		}
		m_crashing = true;
		audio.clip = m_crashSound;
		audio.volume = Mathf.Clamp01(a_amount * m_crashVolume);
		audio.Play();
		yield return new WaitForSeconds(m_crashSound.length);
		m_crashing = false;
	}
}
