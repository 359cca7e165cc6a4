/*
 * Groups per-state timers, counters and flags; NormalAIState creates its own instance, so each new
 * state object starts with default values.
 */
using UnityEngine;

public class StateVariables 
{
	public Collider[] col;
	public float popTimer;
	public float exitCoverTimer;
	public bool didNotFindCover;
	public int isShootingCounter;
	public float blindShootingTimer;
	public bool willBlindShoot;
	public bool hadAttacked;
	public float shootFromCoverTimer;
	public float normalShootTimer;
	public float forceCoverExitTimer;
	public float reloadTimer;
	public float shootCounter;
}
