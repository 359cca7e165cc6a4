using UnityEngine;

/// <summary>
/// A quick-time step: while m_active is set, Update walks the states in order, state i lasting
/// m_stateTimes[i] seconds and transition i (from state i to i + 1) m_transitionTimes[i]. Each
/// state and transition is entered, updated every frame with its elapsed time, and exited. After
/// the last state the walk stops, the player gets the default provider back and the step reports
/// TriggerSequenceEnd(true). SequenceStart rewinds the walk; setting m_active starts it.
/// </summary>
public abstract class QuicktimeSequence : GameSequence
{
	#region members
	public float[]	m_stateTimes = new float[0];
	public float[]	m_transitionTimes = new float[0];
	#endregion
	
	#region private members
	protected bool	m_active;
	private int		m_step = -1;	// state i is step 2i, transition i is step 2i + 1
	private float	m_time;
	#endregion
	
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		m_active = false;
		m_step = -1;
	}
	
	public override void SequenceEnd()
	{
		m_active = false;
	}
	
	#region Overridables
	public abstract void OnEnterState(int a_stateId);
	public abstract void OnUpdateState(int a_stateId, float a_time);
	public abstract void OnExitState(int a_stateId);
	public abstract void OnEnterTransition(int a_tranId);
	public abstract void OnUpdateTransition(int a_tranId, float a_time);
	public abstract void OnExitTransition(int a_tranId);
	#endregion
	
	#region States
	public virtual void Update()
	{
		if (!m_active || m_stateTimes.Length == 0) {
			return;
		}
		if (m_step < 0) {
			EnterStep(0);
			return;
		}
		m_time += Time.deltaTime;
		int id = m_step / 2;
		bool inState = m_step % 2 == 0;
		if (inState) {
			OnUpdateState(id, m_time);
		} else {
			OnUpdateTransition(id, m_time);
		}
		if (m_time < (inState ? m_stateTimes[id] : m_transitionTimes[id])) {
			return;
		}
		if (inState) {
			OnExitState(id);
		} else {
			OnExitTransition(id);
		}
		if (inState && id + 1 >= m_stateTimes.Length) {
			// The walk is over: control goes back to the player.
			m_active = false;
			m_step = -1;
			if (ProviderController.providerControl != null) {
				ProviderController.providerControl.RequestRevertToDefaultPlayerProvider();
			}
			TriggerSequenceEnd(true);
		} else {
			EnterStep(m_step + 1);
		}
	}
	
	private void EnterStep(int a_step)
	{
		m_step = a_step;
		m_time = 0f;
		if (a_step % 2 == 0) {
			OnEnterState(a_step / 2);
		} else {
			OnEnterTransition(a_step / 2);
		}
	}
	#endregion
}
