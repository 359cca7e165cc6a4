/// <summary>
/// Runs at the player until it is in sight and in attack range, then fights in NormalAIState.
/// </summary>
public class ChaseState: State
{
	public override void Execute (AIController ac)
	{
		if(ac.IsPlayerSpotted() && ac.targetProps.freeSight && ac.targetProps.sqrDistance <= ac.sqrAttakingDistance)
		{
			ac.ChangeCurrentState(new NormalAIState());
		}
		else
		{
			ac.RunToTarget();
		}
	}
}
