/*
 * Plays the back-to-turret clip for just over one second, then hands control to a new
 * BossAttackState. The timer restarts on each Enter, so every visit waits the full second before
 * the attack begins again.
 */
using UnityEngine;

public class BackToTurretState : bState {

	private bState newState;
	private float backToTurretTimer;
	
	public override void Enter(BossAIController bc)
	{
		base.Enter(bc);
		
		Debug.Log(bc.gameObject.name + " has entered Back To Turret State");
		
		bc.SetCurrentAnimationState(BossAIController.BossAnimationStates.BackToTurret);
	
		backToTurretTimer = 0f;
	}
	
	public override void Execute(BossAIController bc)
	{
		base.Execute(bc);
		
		backToTurretTimer += Time.deltaTime;
		
		if(backToTurretTimer > 1f)
		{
			newState = new BossAttackState();
			bc.ChangeCurrentState(newState);
		}
	}
	
	public override void Exit(BossAIController bc)
	{
		base.Exit(bc);
		
		Debug.Log(bc.gameObject.name + " has exited Back To Turret State");
	}
}
