using UnityEngine;

/// <summary>
/// HUD countdown of a timed step: counts down while not paused and shows the time left as m:ss on
/// its GUIText, if it has one. At zero it stops and isFailed stays set until the next
/// SetTimeRemaining.
/// </summary>
public class GUICounter : MonoBehaviour
{
	#region members
	public bool isFailed;
	public bool paused = true;
	#endregion

	#region private members
	private float m_timeRemaining;
	#endregion

	public void SetTimeRemaining(float a_seconds)
	{
		m_timeRemaining = a_seconds;
		isFailed = false;
	}

	#region Unity
	void Update()
	{
		if (paused || isFailed)
			return;
		m_timeRemaining -= Time.deltaTime;
		if (m_timeRemaining <= 0f)
		{
			m_timeRemaining = 0f;
			isFailed = true;
		}
		if (guiText != null)
		{
			int seconds = (int)m_timeRemaining;
			guiText.text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
		}
	}
	#endregion
}
