using UnityEngine;

/// <summary>
/// A sequence driven by scene triggers: sequence triggers pass their id and collider, and
/// TriggerObjects passes "car" object triggers.
/// </summary>
public abstract class GameplaySequence : GameSequence
{
	#region Trigger hooks
	/// <summary>
	/// Entering a sequence trigger ends the step through TriggerSequenceEnd(true).
	/// </summary>
	public virtual void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		TriggerSequenceEnd(true);
	}
	
	public virtual void OnSequenceTriggerStay(int a_triggerId, Collider a_collider)
	{
	}
	
	public virtual void OnSequenceTriggerExit(int a_triggerId, Collider a_collider)
	{
	}
	
	public virtual void OnObjectTriggerEnter(Collider a_other)
	{
	}
	
	public virtual void OnObjectTriggerExit(Collider a_other)
	{
	}
	
	public virtual void OnObjectTriggerStay(Collider a_other)
	{
	}
	#endregion
}
