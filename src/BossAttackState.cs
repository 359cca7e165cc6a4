/*
 * Attack phase of the boss cycle. It raises the turret flags for its whole stay and, once
 * attackTimer seconds have passed (10 by default), moves on to BossObjectPickupState. Exit
 * reverses both flags, marking the turret as finished.
 */
using UnityEngine;

public class BossAttackState : bState {
	
	private bState newState;
	
	private bool willShoot;
	private float shootTimer;
	
	public override void Enter(BossAIController bc)
	{
		base.Enter(bc);
		
		Debug.Log(bc.gameObject.name + " has entered Boss Attack State");
		
		bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.Attack);
		
		bc.willUseTurret = true;
		bc.hasFinishedUsingTurret = false;
		
		willShoot = true;
		
		shootTimer = 0f;
	}
	
	public override void Execute(BossAIController bc)
	{
		base.Execute(bc);
		
		shootTimer += Time.deltaTime;
	
		if(shootTimer > bc.attackTimer)
		{
			newState = new BossObjectPickupState();
			bc.ChangeCurrentState(newState);
		}
	}
	
	public override void Exit(BossAIController bc)
	{
		base.Exit(bc);
		
		Debug.Log(bc.gameObject.name + " has exited Boss Attack State");
		
		bc.willUseTurret = false;
		bc.hasFinishedUsingTurret = true;
	}
}
