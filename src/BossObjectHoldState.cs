/*
 * Holding phase after pickup, where for 2.5 seconds an explosion can make the boss vulnerable. If
 * isVulnerable gets set, the held object is destroyed and the boss moves to BossVulnerableState;
 * otherwise the state hands over to BossObjectThrowState.
 */
using UnityEngine;

public class BossObjectHoldState : bState {
	
	private bState newState;
	
	private float objectHoldTimer;
	
	public override void Enter(BossAIController bc)
	{
		base.Enter(bc);
		
		Debug.Log(bc.gameObject.name + " has entered Boss Object Hold State");
		
		bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.SpecalIdle);
		
		// Allows ColliderEffects.OnExplosionHit to set isVulnerable; BossObjectThrowState.Exit or BossVulnerableState.Exit
		// turns it off again.
		bc.canBeVulnerable = true;
		
		bc.isNowHoldingThrowObject = true;
		
		objectHoldTimer = 0f;
	}
	
	public override void Execute(BossAIController bc)
	{
		base.Execute(bc);
		
		objectHoldTimer += Time.deltaTime;
		
		// Checked before the timer, so a vulnerability on the last step still wins over the throw.
		if(bc.isVulnerable)
		{
			bc.DestroyThrowObject();
			newState = new BossVulnerableState();
			bc.ChangeCurrentState(newState);
		}
		else if(objectHoldTimer>2.5f)
		{
			newState = new BossObjectThrowState();
			bc.ChangeCurrentState(newState);
		}
		
	}
	
	public override void Exit(BossAIController bc)
	{
		base.Exit(bc);
		
		Debug.Log(bc.gameObject.name + " has exited Boss Object Hold State");
		
		bc.isNowHoldingThrowObject = false;
	}
}
