using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TELSALIA;


/// <summary>
/// Inspector entry binding a sequence id to its script and object; m_savedData holds checkpoint
/// data at runtime.
/// </summary>
[System.Serializable]
public class Sequence
{
    public int              	m_SequenceId;
    public GameSequence     	m_Sequence;
    public GameSequenceType 	m_Type;
	public GameObject 			m_SequenceObj;
	
	[HideInInspector] public LevelData m_savedData;
}

public class GameplayManager : MonoBehaviour
{
    /* SERIALIZABLES */
	
	public Sequence[] 		m_Sequences;
	public string			m_NextLevel;
	public int 				m_StartSequence = 1;

    /* NON_SERIALIZABLES */
	
    private GameState       m_state;
	private bool			m_gameplayActive = false;
	private Sequence        m_currentSequence;
	private Sequence		m_checkpointSequence = null;
	private Sequence		m_branchPushedSequence;
	private bool			m_isCurrentSequenceBranched;
	private bool			m_isInitialized = false;
	private GameLevel		m_lvlManager;
	private bool			m_firstSequence;
	private bool			m_isStarting;
	
	//public references
	public GameObject		m_playerRef;


	//Listener
	public GameplaySequenceChangeListener sequenceListener;
	
	/* PROPERTIES */
	
	public LevelData	CheckpointSequenceData
	{
		// Null until a checkpoint sequence has started.
		get
		{
			Debug.Log("Check point sequence : " + m_checkpointSequence);
			return m_checkpointSequence!=null ?  m_checkpointSequence.m_savedData : null;
		}
	}
	
	public bool		isCheckpointSet
	{
		get{return m_checkpointSequence!=null ?  true : false;}
	}
	
	
	public bool		canPauseOnApplicationResume
	{
		get
		{
			if(m_currentSequence!=null && m_currentSequence.m_Sequence != null)
			{
				if(m_currentSequence.m_Sequence.m_isActive)
				{
					return m_currentSequence.m_Sequence.m_canPauseOnApplicationResume;
				}
				else
				{
					Debug.Log("Current sequence is inActive");
					return false;
				}
			}
			else
			{
				Debug.Log("Current sequence null");
				return false;
			}
		}
	}
	
	public int	currentSequenceId
	{
		get
		{
			if(m_currentSequence!=null)
			{
				return m_currentSequence.m_SequenceId;
			}
			return -1;
		}
	} 




    /* METHODS */
	
	#region AWAKE
	void Awake()
	{
		// Sequence scripts not enabled at start are switched off here and switched back on in
		// HandleStartSequence.
		DeactivateSequenceScripts();
	}
	#endregion
	
    #region STATE RESPONED METHODS

    public void InitializeGameplay(GameLevel a_lvlManager)
    {
		//Reference is stored
		m_lvlManager = a_lvlManager;
		m_playerRef = m_lvlManager.playerRef;
		m_isInitialized = true;
    }
	
	public void StartGameplay(SequenceData a_seqData)
	{
		if(!m_isInitialized)
		{
			Utilities.AssertError("Gameplay manager not initialized");
		}
		
		if(m_Sequences.Length < 1)
		{
			// gmpy manager shouldn't idle
		}
		
		m_gameplayActive = true;
		// m_firstSequence is cleared again at the end of HandleStartSequence.
		m_firstSequence = true; //Flag to remember that next sequence will be the first.
		
		Debug.Log("Starting from sequence : " + m_StartSequence);
		StartSequence(m_StartSequence, a_seqData);
	}
	
    public void EndGameplay()
    {
        m_gameplayActive = false;
		if(m_currentSequence!=null)
		{
			m_currentSequence.m_Sequence.SequenceForceEnd();

			m_currentSequence.m_Sequence.m_isActive = false;

			//listener 
			if(sequenceListener!=null)
				sequenceListener(m_currentSequence.m_SequenceId, GameplaySequenceChangeType.ForceEnd);
		}
    }
	
	private bool StartSequence(int a_sequenceId, SequenceData a_seqData = null)
	{
		return StartSequence(getSequenceById(a_sequenceId), a_seqData);
	}
	
    private bool StartSequence(Sequence a_sequence, SequenceData a_seqData = null)
    {
		StartCoroutine(HandleStartSequence(a_sequence, a_seqData));
		return true;
    }
	
	/// <summary>
	/// Unknown ids leave m_currentSequence null and nothing starts. Order matters: the start fade,
	/// then the wait, then initialize and start, and only then is the sequence marked active.
	/// </summary>
	IEnumerator HandleStartSequence(Sequence a_sequence, SequenceData a_seqData = null)
	{
		//Start New
		m_currentSequence = a_sequence;
		
		if(m_currentSequence!=null)
		{
			//re-enable the sequence script if it has been disabled 
			//because ENABLED AT START is not checked in editor
			if(!m_currentSequence.m_Sequence.active)
			{
				m_currentSequence.m_Sequence.active = true;
			}
			
			if(m_currentSequence.m_Sequence.m_fadeAtStart)
			{
				GameManager.fadeManager.StartFade(FadeType.FadeOut, null, false);
			}

			float delayTime = m_currentSequence.m_Sequence.m_startWaitTime;
			if(delayTime!=0)
			{
				yield return new WaitForSeconds(delayTime);
			}

			m_currentSequence.m_Sequence.SequenceInitialize(this);
			m_isStarting = true;
			m_currentSequence.m_Sequence.SequenceStart(a_seqData);
			
			//set active
			m_currentSequence.m_Sequence.m_isActive = true;
			
			//listener
			if(sequenceListener!=null)
				sequenceListener(m_currentSequence.m_SequenceId, GameplaySequenceChangeType.Start);
			
			//store checkpoints
			if(m_currentSequence.m_Sequence.m_isCheckpoint)
			{
				// Checkpoint data is captured after SequenceStart, so it reflects the sequence's
				// starting state; the sequence is then also saved to disk if it is saveable.
				m_checkpointSequence = m_currentSequence;
				m_checkpointSequence.m_savedData = GameManager.levelManager.getSaveData();
				GameManager.guiManager.ShowCheckpointInfo();
				Debug.Log("Saved Data : " + m_checkpointSequence.m_savedData.m_seqData.GetData("playerpos"));
				Debug.Log("Check point stored");
			}
			
			//Save game
			if(m_currentSequence.m_Sequence.m_isSaveable)
				GameManager.saveManager.StartSaveRequest();
			m_isStarting = false;
		}
		
		//update flag
		m_firstSequence = false;
		
	}
	
	//Ends current sequence.
	private bool EndCurrentSequence()
	{
		if (m_currentSequence != null)
		{
			if(m_currentSequence.m_Sequence.m_fadeAtEnd)
			{
				GameManager.fadeManager.StartFade(FadeType.FadeIn, null, false);
			}

			// End runs before Destroy so the sequence can clean up while its object still exists.
			m_currentSequence.m_Sequence.SequenceEnd();
			m_currentSequence.m_Sequence.SequenceDestroy();
			
			m_currentSequence.m_Sequence.m_isActive = false;
			
			//listener 
			if(sequenceListener!=null)
				sequenceListener(m_currentSequence.m_SequenceId, GameplaySequenceChangeType.End);
			
			//delete sequence script first
			if(m_currentSequence.m_Sequence.m_deleteSequenceScriptOnEnd)
				Destroy(m_currentSequence.m_SequenceObj);
			
			return true;
		}
		return false;
	}
	
	//Pushes current sequence in the statck to resume later.
	private bool PushCurrentSequence()
	{
		if(m_currentSequence!=null)
		{
			// Only one sequence can be held; a second branch before a pop replaces the held one.
			m_branchPushedSequence = m_currentSequence;
			m_currentSequence.m_Sequence.SequenceBranched();
			
			m_currentSequence.m_Sequence.m_isActive = false;
			
			//listener 
			if(sequenceListener!=null)
				sequenceListener(m_currentSequence.m_SequenceId, GameplaySequenceChangeType.Push);
			
			m_isCurrentSequenceBranched = true;
			
			return true;
		}
		return false;
	}

	//Pops the top sequence in the stack and resumes it.
	private bool PopCurrentSequence()
	{
		if(m_isCurrentSequenceBranched)
		{
			m_currentSequence = m_branchPushedSequence;
			m_currentSequence.m_Sequence.SequenceBranchResumed();
			
			m_currentSequence.m_Sequence.m_isActive = true;
			
			//listener 
			if(sequenceListener!=null)
				sequenceListener(m_currentSequence.m_SequenceId, GameplaySequenceChangeType.Pop);
			
			m_isCurrentSequenceBranched = false;
			m_branchPushedSequence = null;
			
			return true;
		}
		return false;
	}

    /// <summary>
    /// Restarting passes null data to the checkpoint sequence instead of its saved data.
    /// </summary>
    public void RestartFromLastCheckpoint()
    {
		//End current sequence
		EndCurrentSequence();
		// A held branch is dropped; the checkpoint sequence progresses on its own.
		m_isCurrentSequenceBranched = false;
		m_branchPushedSequence = null;
		
		//checkpoint sequence exists
		if(m_checkpointSequence!=null)
		{
			// start from the beggining of the checkpoint sequence
			StartSequence(m_checkpointSequence, null);
		}
    }

    /// <summary>
    /// Default progression moves to the next id, so sequence ids must be consecutive for this
    /// overload.
    /// </summary>
    public void SequenceResult(bool a_result)
    {
		SequenceResult(a_result, m_currentSequence.m_SequenceId + 1);
    }
	
    public void SequenceResult(bool a_result, int a_nextSequenceId)
    {
		StartCoroutine(HandleSequenceResult(a_result, a_nextSequenceId));
    }
	
	IEnumerator HandleSequenceResult(bool a_result, int a_nextSequenceId)
	{
		// A result reported from inside SequenceStart waits a frame, so that sequence's start
		// (active flag, listener, checkpoint, save) is finished first.
		if(m_isStarting)
			yield return null;
		
		//Sequence failed, Level Failed!
		if(!a_result)
		{
			Utilities.Assert("Sequence failed");
			
			//End sequence
			EndCurrentSequence();
			// Ended here, so neither EndGameplay nor a checkpoint restart ends it again.
			m_currentSequence = null;
			
			//Inform level manager
			m_lvlManager.EndLevel();
		}
		//Sequence end, Level complete?
		else
		{
			// m_currentSequence is still referenced after ending, so its end wait and level-end
			// flag are read from the finished sequence.
			EndCurrentSequence();
			float delayTime = m_currentSequence.m_Sequence.m_endWaitTime;
			if(delayTime!=0)
			{
				yield return new WaitForSeconds(delayTime);
			}
			
			if(!m_currentSequence.m_Sequence.m_isLevelEndSequence)
			{
				// A finished branch returns to the held sequence instead of moving to
				// a_nextSequenceId.
				if(m_isCurrentSequenceBranched)
				{
					PopCurrentSequence();
				}
				else
				{
					//Standard sequence progress.
					StartSequence(a_nextSequenceId);
				}
			}
			else
			{
				//Inform level manager
				m_lvlManager.ExitLevel();
			}
		}
	}
	
	/// <summary>
	/// The current sequence is held without being ended, then the branch starts.
	/// </summary>
	public void SequenceBranch(int a_branchSequence)
	{
		//current sequence now takes on the role of pushed sequences mainly to cache it. their popped forward to next sequence.
		PushCurrentSequence();
		StartSequence(a_branchSequence);
	}
	
	//Checkpoint resave
	public void ResaveCheckpointData()
	{
		if(m_currentSequence.m_Sequence.m_isCheckpoint)
		{
			m_checkpointSequence = m_currentSequence;
			m_checkpointSequence.m_savedData = GameManager.levelManager.getSaveData();
			Debug.Log("Saved Data in resave : " + m_checkpointSequence.m_savedData.m_seqData.GetData("playerpos"));
			Debug.Log("Check point stored");
		}
	}
	
	public bool CanPause()
    {
		return true;
    }

    public void SendMessageToSequence(int a_SequenceID, string a_message, object a_params)
    {
		foreach(Sequence seq in m_Sequences)
		{
			if(seq.m_SequenceId == a_SequenceID)
			{
				if(seq.m_Sequence != null)
				{
					//Send to script on an inactive game object.
					seq.m_Sequence.SendMessage(a_message, a_params, SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
		}
    }

	/* HELPERS */
	#region HELPERS
	
	private Sequence getSequenceById(int a_id)
	{
		foreach(Sequence seq in m_Sequences)
		{
			if(seq.m_SequenceId == a_id)
			{
				return seq;
			}
		}
		return null;
	}
	
	private void DeactivateSequenceScripts()
	{
		foreach(Sequence seq in m_Sequences)
		{
			if(seq.m_Sequence!=null)
			{
				if(!seq.m_Sequence.m_isEnabledAtStart)
				{
					seq.m_Sequence.active = false;
				}
			}
		}
	}
	#endregion
	/* !!HELPERS!! */
	
	#endregion

    #region SAVE AND LOAD METHODS
	
	//Save
	public SequenceData getSaveData()
	{
		// m_currentSequence itself is not null-checked, so this must only be called while a
		// sequence is set.
		if(m_currentSequence.m_Sequence != null)
		{
			return m_currentSequence.m_Sequence.getSaveData();
		}
		return new SequenceData();
	}
	
	//Load
	public bool setLoadData(LevelData a_loadData)
	{
		return true;
	}

    #endregion
}
