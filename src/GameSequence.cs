using UnityEngine;

/// <summary>
/// Kind of sequence an inspector entry holds (Sequence.m_Type).
/// </summary>
public enum GameSequenceType
{
	Gameplay,
	TPSGameplay,
	ComicPanel,
	Quicktime
}

/// <summary>
/// State of the gameplay manager (GameplayManager.m_state).
/// </summary>
public enum GameState
{
	Idle,
	Playing
}

/// <summary>
/// What happened to a sequence, as reported to GameplayManager.sequenceListener.
/// </summary>
public enum GameplaySequenceChangeType
{
	Start,
	End,
	ForceEnd,
	Push,
	Pop
}

public delegate void GameplaySequenceChangeListener(int a_sequenceId, GameplaySequenceChangeType a_changeType);

/// <summary>
/// One numbered step of a level, run by GameplayManager: it is initialized and started, then
/// reports its result through m_gmpyManager.SequenceResult, and is ended (or force-ended) by the
/// manager. The inspector flags tell the manager how to start, save and end it.
/// </summary>
public abstract class GameSequence : MonoBehaviour
{
	#region inspector flags
	/// <summary>If false, the sequence's GameObject is switched off until the sequence starts.</summary>
	public bool		m_isEnabledAtStart = true;
	public bool		m_fadeAtStart;
	public float	m_startWaitTime;
	public bool		m_isCheckpoint;
	public bool		m_isSaveable;
	public bool		m_fadeAtEnd;
	public bool		m_deleteSequenceScriptOnEnd;
	public float	m_endWaitTime;
	public bool		m_isLevelEndSequence;
	public bool		m_canPauseOnApplicationResume = true;
	#endregion
	
	#region runtime members
	/// <summary>True while this is the current, unbranched sequence (set by GameplayManager).</summary>
	[HideInInspector] public bool m_isActive;
	
	protected GameplayManager	m_gmpyManager;
	/// <summary>The data the sequence was started with (null on a fresh start).</summary>
	protected SequenceData		m_loadedData;
	/// <summary>True when the sequence was started from saved data rather than from scratch.</summary>
	protected bool				m_isContinuedSequence;
	#endregion
	
	#region manager calls
	public void SequenceInitialize(GameplayManager a_manager)
	{
		m_gmpyManager = a_manager;
	}
	
	public virtual void SequenceStart(SequenceData a_seqData)
	{
		m_loadedData = a_seqData;
		m_isContinuedSequence = a_seqData != null && a_seqData.Count() > 0;
	}
	
	public virtual void SequenceEnd()
	{
	}
	
	/// <summary>
	/// Called after SequenceEnd, or first on a forced end: stops the sequence's own timers so none
	/// of them reports a result once it has ended.
	/// </summary>
	public virtual void SequenceDestroy()
	{
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Gameplay was stopped (level failed or left) while this sequence was current.
	/// </summary>
	public void SequenceForceEnd()
	{
		SequenceDestroy();
		SequenceEnd();
	}
	
	public void SequenceBranched()
	{
		SequencePause();
	}
	
	public void SequenceBranchResumed()
	{
		SequenceResume();
	}
	#endregion
	
	#region Overridables
	public abstract void SequencePause();
	public abstract void SequenceResume();
	public abstract void SequenceStartFromScratch(UnityEngine.Object a_gameData);
	
	/// <summary>
	/// Asks the sequence to end with the given result; called by scene scripts and triggers.
	/// </summary>
	public abstract void TriggerSequenceEnd(bool a_result);
	#endregion
	
	#region SAVE AND LOAD METHODS
	public virtual SequenceData getSaveData()
	{
		return new SequenceData();
	}
	
	public virtual bool setLoadData(LevelData a_loadData)
	{
		return true;
	}
	#endregion
}
