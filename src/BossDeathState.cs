/*
 * Final state, entered from BossAIController.AI when health reaches zero. Setting isRestingInPeace
 * on entry stops the controller from requesting it again. After 1.5 seconds it stops further death
 * cross-fades, and its Execute never changes state.
 */
using UnityEngine;

public class BossDeathState : bState {
	
	private float deathAnimationTimer;
	
	public override void Enter(BossAIController bc)
	{
		base.Enter(bc);
		
		Debug.Log(bc.gameObject.name + " has entered Death State");
		
		bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.Death);
		
		bc.isRestingInPeace = true;
		
		deathAnimationTimer = 0f;
	}
	
	public override void Execute(BossAIController bc)
	{
		base.Execute(bc);
		
		deathAnimationTimer += Time.deltaTime;
		
		if(deathAnimationTimer>1.5f)
		{
			bc.stopPlayingDeathAnimation = true;
		}
		
	}
	
	public override void Exit(BossAIController bc)
	{
		base.Exit(bc);
		
		Debug.Log(bc.gameObject.name + " has exited Death State");
	}
}
