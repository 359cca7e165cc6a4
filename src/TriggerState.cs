/// <summary>
/// Whether a TriggerObjects element is the live trigger.
/// </summary>
public enum TriggerState
{
	ACTIVE,
	INACTIVE
}
