using UnityEngine;

/// <summary>
/// On a step's trigger object: passes its trigger events, with its trigger id, to its sequence
/// while that sequence is the active one.
/// </summary>
public class SequenceTrigger : MonoBehaviour
{
	#region members
	public GameplaySequence m_sequence;
	public int m_triggerId;
	#endregion

	#region Unity
	void OnTriggerEnter(Collider a_other)
	{
		if (m_sequence.m_isActive)
			m_sequence.OnSequenceTriggerEnter(m_triggerId, a_other);
	}

	void OnTriggerStay(Collider a_other)
	{
		if (m_sequence.m_isActive)
			m_sequence.OnSequenceTriggerStay(m_triggerId, a_other);
	}

	void OnTriggerExit(Collider a_other)
	{
		if (m_sequence.m_isActive)
			m_sequence.OnSequenceTriggerExit(m_triggerId, a_other);
	}
	#endregion
}
