/// <summary>
/// Combat for a guard that has spotted the player: it keeps its spot and fights from there, as a
/// stationary NormalAIState.
/// </summary>
public class GuardState: State
{
	NormalAIState m_combat = new NormalAIState();

	public override void Enter (AIController ac)
	{
		ac.isAlwaysIdle = true;
		m_combat.Enter(ac);
	}

	public override void Execute (AIController ac)
	{
		m_combat.Execute(ac);
	}
}
