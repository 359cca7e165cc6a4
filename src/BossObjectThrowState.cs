/*
 * Throw phase: from 0.2 seconds in, the held object is launched toward the target. At 0.8 seconds
 * the boss returns through BackToTurretState, unless an explosion made it vulnerable first. Exit
 * withdraws the canBeVulnerable flag granted by BossObjectHoldState.
 */
using UnityEngine;

public class BossObjectThrowState : bState {
	
	private bState newState;
	private float objectThrowTimer;
	
	public override void Enter(BossAIController bc)
	{
		base.Enter(bc);
		
		Debug.Log(bc.gameObject.name + " has entered Boss Object Throw State");
		
		bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.Throw);
		
		objectThrowTimer = 0f;
	}
	
	public override void Execute(BossAIController bc)
	{
		base.Execute(bc);
		
		objectThrowTimer += Time.deltaTime;
		
		if(objectThrowTimer>.2f)
		{
			// Called on every step after 0.2 seconds, so the launch velocity is re-aimed at the
			// target's current position until the state ends.
			bc.LaunchThrowObject();
		}
		
		if(bc.isVulnerable)
		{
			bc.DestroyThrowObject();
			newState = new BossVulnerableState();
			bc.ChangeCurrentState(newState);
		}
		else if(objectThrowTimer>.8f)
		{
			newState = new BackToTurretState();
			bc.ChangeCurrentState(newState);
		}
	}
	
	public override void Exit(BossAIController bc)
	{
		base.Exit(bc);
		
		Debug.Log(bc.gameObject.name + " has exited Boss Object Throw State");
		
		bc.canBeVulnerable = false;
	}
}
