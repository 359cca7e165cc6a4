/// <summary>
/// Base for BossAIController states; Enter, Execute and Exit default to no-ops.
/// </summary>
public abstract class bState
{
    public virtual void Enter(BossAIController bc) { }
    public virtual void Execute(BossAIController bc) { }
    public virtual void Exit(BossAIController bc) { }
}
