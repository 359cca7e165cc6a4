/// <summary>
/// Runs an AI before it has engaged. It sets up the target point once, then, while
/// isFirstTransition holds, patrols waypoints or idles until IsPlayerSpotted returns true and a
/// combat state takes over. Guards go to GuardState; others go to ChaseState if willChasePlayer,
/// else CoverAIState if canTakeCover, else NormalAIState. Clearing isFirstTransition leaves later
/// calls doing only the target-point check.
/// </summary>
public class ScoutState: State 
{
	State m_newState;
	
	public ScoutState ()
	{
		
	}
	
	
	public override void Enter (AIController ac)
	{

	}
	
	
	public override void Execute (AIController ac)
	{
		if(!ac.isTargetAcquired)
		{
			ac.InitializeTargetPoint();
			ac.isTargetAcquired = true;
		}

		if(ac.isFirstTransition) //if this is the beginning of battle
		{
			if(ac.isGuard) //if this AI is designed to stay at the spot
			{
				// An AI with no waypoints falls back to idling.
				if(ac.waypoints.Count == 0 && !ac.startIdle)
				{
					ac.startIdle = true;
				}
				if(ac.IsPlayerSpotted())
				{
					ac.isFirstTransition = false;
					ac.hasRegisteredTarget = true;
					m_newState = new GuardState();
					ac.ChangeCurrentState(m_newState);
				}
				else
				{
					if(!ac.startIdle)
					{
						ac.WayPointTraverse();
					}
					else
					{
						if(ac.startIdle)
						{
							ac.Idle();
						}
					}
				}
			}
			else
			{
				if(ac.waypoints.Count == 0 && !ac.startIdle)
				{
					ac.startIdle = true;
				}
				if(ac.IsPlayerSpotted())
				{
					ac.startIdle = false;
					// These fields are static on AIController, so the spotted position is shared
					// by every AI.
					AIController.gPlayerLastPosition = ac.targetProps.lastVisiblePosition;
					AIController.sentPlayerPos = true;
					if(ac.willChasePlayer)
					{
						m_newState = new ChaseState();
						ac.ChangeCurrentState(m_newState);
					}
					else
					{
						if(ac.canTakeCover)
						{
							m_newState = new CoverAIState();
							ac.ChangeCurrentState(m_newState);
						}
						else
						{
							m_newState = new NormalAIState();
							ac.ChangeCurrentState(m_newState);
						}
					}
					ac.isFirstTransition = false;
					ac.hasRegisteredTarget = true;
				}
				else
				{
					if(ac.startIdle || ac.willChasePlayer)
					{
						ac.Idle();
					}
					else
					{
						ac.WayPointTraverse();
					}
				}
			}
		}
	}
	
	
	
	public override void Exit (AIController ac)
	{

	}
	

}
