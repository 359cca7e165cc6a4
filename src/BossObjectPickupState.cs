/*
 * Pickup phase: the pickup clip plays, the throw object is spawned after 2.5 seconds and follows
 * the hand from then on, and after 4 seconds the boss moves to BossObjectHoldState.
 */
using UnityEngine;

public class BossObjectPickupState : bState {
	
	private bState newState;
	
	private float objectPickupTimer;
	
	public override void Enter(BossAIController bc)
	{
		base.Enter(bc);
		
		Debug.Log(bc.gameObject.name + " has entered Boss Object Pickup State");
		
		bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.Pickup);
		
		objectPickupTimer = 0f;
	}
	
	public override void Execute(BossAIController bc)
	{
		base.Execute(bc);
		
		objectPickupTimer += Time.deltaTime;
	
		// The isThrowObjectInstantiated guard keeps this from spawning a second object while one
		// is held.
		if(objectPickupTimer>2.5f && !bc.isThrowObjectInstantiated)
		{
			bc.InstantiateThrowObject();
		}
		
		
		if(objectPickupTimer>4f)
		{
			newState = new BossObjectHoldState();
			bc.ChangeCurrentState(newState);
		}
		
	}
	
	public override void Exit(BossAIController bc)
	{
		base.Exit(bc);
		
		Debug.Log(bc.gameObject.name + " has exited Boss Object Pickup State");
	}
}
