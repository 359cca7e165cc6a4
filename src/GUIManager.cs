using UnityEngine;

/// <summary>
/// In-game HUD on the GameManager object. The HUD draws only while Enabled; the level turns it on at
/// start and off at its end. The UI scales compare the screen with the 960x640 layout the menus were
/// made for.
/// </summary>
public class GUIManager : MonoBehaviour {
	#region members
	public float m_checkpointInfoTime = 3.0f;
	#endregion
	
	#region private members
	private const float REFERENCE_WIDTH = 960f;
	private const float REFERENCE_HEIGHT = 640f;
	
	private bool m_enabled;
	private float m_checkpointInfoEndTime;
	#endregion
	
	#region Properties
	public bool Enabled {
		get { return m_enabled; }
		set { m_enabled = value; }
	}
	
	/// <summary>
	/// Layout height over screen height: 2 on a 480x320 screen, so OnGUI scaled by 1/UI_SCALE is
	/// drawn at half size there.
	/// </summary>
	public float UI_SCALE {
		get { return REFERENCE_HEIGHT / Screen.height; }
	}
	
	/// <summary>
	/// Screen aspect over layout aspect (3:2): below 1 on narrower screens such as 4:3, so a 3D
	/// screen scaled by it still fits the width.
	/// </summary>
	public float UI_ASPECT_XSCALE {
		get { return ((float)Screen.width / Screen.height) / (REFERENCE_WIDTH / REFERENCE_HEIGHT); }
	}
	#endregion
	
	#region Level
	public void StartLevel() {
		m_checkpointInfoEndTime = 0f;
		m_enabled = true;
	}
	
	public void EndLevel() {
		m_checkpointInfoEndTime = 0f;
		m_enabled = false;
	}
	
	/// <summary>
	/// Shows the checkpoint notice for m_checkpointInfoTime seconds of game time.
	/// </summary>
	public void ShowCheckpointInfo() {
		m_checkpointInfoEndTime = Time.time + m_checkpointInfoTime;
	}
	#endregion
	
	#region Unity
	void OnGUI() {
		if (m_enabled && Time.time < m_checkpointInfoEndTime) {
			GUI.Label(new Rect(Screen.width / 2 - 100, 20, 200, 30), "Checkpoint reached");
		}
	}
	#endregion
}
