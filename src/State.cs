/// <summary>
/// Base for AIController states; Enter, Execute and Exit default to no-ops.
/// </summary>
public abstract class State
{
	public virtual void Enter (AIController ac) { }
	public virtual void Execute (AIController ac) { }
	public virtual void Exit (AIController ac) { }
}
