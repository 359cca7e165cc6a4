using UnityEngine;

/// <summary>
/// Level 6-5's manager: a fall from the beam fails the level.
/// </summary>
public class LevelManager_6_5 : GameLevel
{
	#region private members
	private bool m_fellFromBeam;
	#endregion

	/// <summary>
	/// Fails the current sequence, and so the level, on the first fall only.
	/// </summary>
	public void OnFallingFromBeam()
	{
		if (m_fellFromBeam)
			return;
		m_fellFromBeam = true;
		m_gameplayMgr.SequenceResult(false);
	}
}
