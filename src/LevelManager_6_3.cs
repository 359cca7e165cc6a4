using UnityEngine;

/// <summary>
/// Level 6-3, the prison: being caught by the alarm fails the level, once.
/// </summary>
public class LevelManager_6_3 : GameLevel
{
	#region private members
	private bool m_isCaught = false;
	#endregion

	/// <summary>
	/// Called by an alarm light each time its siren starts; only the first call ends the level.
	/// </summary>
	public void HandleOnIsCaught()
	{
		if (m_isCaught || hasEnded)
			return;
		m_isCaught = true;
		EndLevel();
	}
}
