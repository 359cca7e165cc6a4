/*
 * Starting state created in BossAIController.Start. It registers the target points and idles until
 * the controller reports the player spotted, then plays the threaten clip and later switches to
 * BossAttackState.
 */
using UnityEngine;

public class BossInitialState : bState {

	private bState newState;
	
	private float threatenTimer;
	
	public override void Enter(BossAIController bc)
	{
		Debug.Log(bc.gameObject.name + " has entered Initial Boss State");
		
		bc.InitializeTargetPoint();
		
		bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.Idle);
		
		threatenTimer = 0f;
	}
	
	public override void Execute(BossAIController bc)
	{
		if(bc.IsPlayerSpotted())
		{
			bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.threaten);
			// The timer only grows while the player is spotted and is never reset here, so 4.5
			// seconds of spotted time in total, not necessarily in a row, triggers the attack.
			threatenTimer += Time.deltaTime;
			
			if(threatenTimer>4.5f)
			{
				newState = new BossAttackState();
				bc.ChangeCurrentState(newState);
			}
		}
	}
	
	public override void Exit(BossAIController bc)
	{
		Debug.Log(bc.gameObject.name + " has exited Initial Boss State");
	}
}
