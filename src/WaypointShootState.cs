/*
 * Moves an AI along its waypoints, or idles while startIdle is set, and fires at the player each
 * frame it is spotted within attacking distance. Once the last waypoint is reached, spotting the
 * player hands over to CoverAIState or NormalAIState. Otherwise the AI sets isAlwaysIdle and
 * switches to NormalAIState.
 */
using UnityEngine;

public class WaypointShootState: State 
{
	State m_newState;
	bool hadSpottedPLayer;
	
	public WaypointShootState ()
	{
		
	}
	
	
	public override void Enter (AIController ac)
	{
		hadSpottedPLayer = false;
		Debug.Log (ac.gameObject.name + " has entered Waypoint Shoot State");
	}
	
	
	public override void Execute (AIController ac)
	{
		if(!ac.isTargetAcquired)
		{
			ac.InitializeTargetPoint();
			ac.isTargetAcquired = true;
			ac.hasRegisteredTarget = true;
		}	
		
		if(ac.isTargetAcquired)
		{
			if(ac.startIdle)
			{
				ac.Idle();
			}
			else
			{
				ac.WayPointTraverse();
			}

			if(ac.IsPlayerSpotted())
			{
				ac.startIdle = false;
				hadSpottedPLayer = true;
				if(ac.reachedLastWaypoint)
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
				else
				{
					if(ac.targetProps.sqrDistance <= ac.sqrAttakingDistance)
					{
						Attack(ac);
					}
				}
			}
			else
			{
				// After the player has been seen once, the AI keeps moving along the route even
				// while the player is out of sight.
				if(hadSpottedPLayer && !ac.reachedLastWaypoint)
				{
					ac.WayPointTraverse();
				}
				else
				{
					if(ac.reachedLastWaypoint)
					{
						ac.isAlwaysIdle = true;
						m_newState = new NormalAIState();
						ac.ChangeCurrentState(m_newState);
					}
				}

			}
		}	
	}
	
	
	public override void Exit (AIController ac)
	{
		Debug.Log (ac.gameObject.name + " has exited Waypoint Shoot State");
	}

	void Attack(AIController ac)
	{
		ac.shootTimer += Time.deltaTime;
		// Shoot restarts shootTimer, so a shot goes off every 1.5 s.
		if(ac.shootTimer > 1.5f)
		{
			ac.Shoot (ac.m_currentWeapon);
		}
	}
}
