using UnityEngine;

/// <summary>
/// Manager of the car levels: losing the car, totaled or busted, or the end of a counter (or of
/// level 6-2's last step) ends the level once. Holds the level's prop sounds.
/// </summary>
public class LevelManager_6_4 : GameLevel
{
	#region members
	public AudioClip m_dustbins;
	#endregion

	#region private members
	private bool m_carLost = false;
	#endregion

	#region Car messages
	public virtual void OnCarTotaled() {
		FailLevel();
	}

	public virtual void OnCarBusted() {
		FailLevel();
	}

	public virtual void OnTimerOver() {
		FailLevel();
	}

	/// <summary>
	/// The current sequence fails, which ends the level; later messages are ignored.
	/// </summary>
	protected void FailLevel() {
		if (m_carLost || hasEnded) {
			return;
		}
		m_carLost = true;
		m_gameplayMgr.SequenceResult(false);
	}
	#endregion
}
