/*
 * Vulnerable window: snaptarget is shown, and bullets can hurt the boss while isVulnerable stays
 * set, for maxVulnerabilityTimer seconds (2.6 by default). The boss then goes to
 * BackToTurretState. Exit clears both vulnerability flags and hides snaptarget again, closing the
 * window until the next hold phase.
 */
using UnityEngine;

public class BossVulnerableState : bState {
	
	private bState newState;
	private float vulnerabilityTimer;
	
	public override void Enter(BossAIController bc)
	{
		base.Enter(bc);
		
		Debug.Log(bc.gameObject.name + " has entered Boss Vulnerable State");
		
		bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.Vulnerable);
		
		if(bc.snaptarget)
		{
			bc.snaptarget.SetActiveRecursively(true);
		}
		
		vulnerabilityTimer = 0f;
	}
	
	public override void Execute(BossAIController bc)
	{
		base.Execute(bc);
		
		vulnerabilityTimer += Time.deltaTime;
			
		if(vulnerabilityTimer > bc.maxVulnerabilityTimer)
		{
			newState = new BackToTurretState();
			bc.ChangeCurrentState(newState);
		}
	}
	
	public override void Exit(BossAIController bc)
	{
		base.Exit(bc);
		
		Debug.Log(bc.gameObject.name + " has exited Boss Vulnerable State");
		
		bc.isVulnerable = false;
		bc.canBeVulnerable = false;
		
		if(bc.snaptarget)
		{
			bc.snaptarget.SetActiveRecursively(false);
		}
	}
}
