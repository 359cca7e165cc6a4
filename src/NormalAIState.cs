/*
 * Runs combat for an AI that has a registered target. With clear sight and the target spotted
 * inside attacking distance, it attacks, idles once shootCount passes magSize, and builds toward
 * grenade throws. Farther away, it stays alert or runs to the target. With an obstacle in between,
 * it blind-shoots, stays alert or runs to the last known position, depending on isAlwaysIdle, AI
 * type and whether it has already attacked. Attack sets movement and firing thresholds by weapon,
 * AI type and minimal distance.
 */
using UnityEngine;

public class NormalAIState: State 
{
	StateVariables sv = new StateVariables();
	int magSize = 6;
	float waitingTimer;
	bool blindShootingDone;
	float blindshootTimer;
	float idleWait = 2.0f;
	float rUpdateTimer;
	int shootCount;
	float currentWait;

	public NormalAIState ()
	{
		
	}


	public override void Enter (AIController ac)
	{
		if(ac.m_currentWeapon == AIController.WeaponType.RPG)
		{
			// RPG shots need shootTimer above 10, so starting at 9 lets the first rocket go about
			// one second after entering.
			ac.shootTimer = 9.0f;
		}
		else
		{
			ac.shootTimer = 0.0f;
		}
		// Random.Range with int arguments excludes the upper bound, so the timer starts at a whole
		// number from 5 to 9.
		float randomTime = Random.Range(5, 10);
		ac.grenadeThrowTimer = randomTime;

		blindshootTimer = 0.0f;
		ac.shootCounter = 2.0f;
		sv.hadAttacked = false;
	}


	public override void Execute (AIController ac)
	{
		if(ac.hasRegisteredTarget)
		{
			if(ac.targetProps.freeSight)
			{
				if(ac.IsPlayerSpotted())
				{
					ac.targetLastPosition = ac.targetProps.lastVisiblePosition;
					if(ac.targetProps.sqrDistance <= ac.sqrAttakingDistance)
					{
						ac.grenadeThrowTimer += Time.deltaTime;
						if(shootCount > magSize)
						{
							StartIdle(ac);
						}
						else
						{
							Attack(ac);
						}
						// A grenade is queued once the timer passes maxGrenadeThrowDelay with
						// grenades left; while it is queued, ThrowGrenade runs every frame and
						// Attack returns early without shooting.
						if(ac.grenadeThrowTimer > ac.maxGrenadeThrowDelay && ac.currentGrenadeCount > 0)
						{
							ac.willThrowGrenade = true;
							ac.grenadeThrowTimer = 0.0f;
						}
						if(ac.willThrowGrenade)
						{
							ac.ThrowGrenade();
						}
					}
					else
					{
						// Leaving attack range resets the grenade timer and drops any queued
						// throw.
						ac.grenadeThrowTimer = 0.0f;
						if(ac.willThrowGrenade)
						{
							ac.willThrowGrenade = false;
						}
						if(ac.isAlwaysIdle)
						{
							ac.StayAlert();
						}
						else
						{
							ac.runSpeed = 4.0f;
							ac.RunToTarget();
						}
					}
				}
				else
				{
					if(ac.isAlwaysIdle)
					{
						ac.StayAlert();
					}
				}
			}
			else  //has obstacle between
			{
				// Blind shooting needs an earlier Attack in this state; idle non-snipers then fire
				// once every blindShootingDelay seconds at the hidden target.
				if(sv.hadAttacked)
				{
					if(ac.isAlwaysIdle)
					{
						if(ac.AI_type == AIController.AI_Type.SNIPER)
						{
							ac.StayAlert();
						}
						else
						{
							blindshootTimer += Time.deltaTime;
							if(blindshootTimer > ac.blindShootingDelay)
							{
								ac.Shoot(ac.m_currentWeapon);
								blindshootTimer = 0.0f;
							}
						}
					}
					else
					{
						ac.RunToLastKnownPosition();
					}

				}
				else
				{
					if(ac.isAlwaysIdle)
					{
						ac.StayAlert();
					}
					else
					{
						ac.RunToLastKnownPosition();
					}
				}
			}
		}
	}
	
	
	public override void Exit (AIController ac)
	{
		Debug.Log (ac.gameObject.name + " is exiting Normal AI State");
	}

	void Attack(AIController ac)
	{
		if(ac.willThrowGrenade)
		{
			return;
		}

		sv.hadAttacked = true;
		ac.shootTimer += Time.deltaTime;
		Vector3 heading = ac.targetProps.lastVisiblePosition - ac.myTargetPoint.position;
		rUpdateTimer += Time.deltaTime;

		// The turn toward the target is refreshed only every rotationUpdateTimer seconds.
		if(rUpdateTimer > ac.rotationUpdateTimer)
		{
			ac.RotateTo(ac.targetProps.lastVisiblePosition);
			rUpdateTimer = 0.0f;
		}

		if(heading.sqrMagnitude > ac.sqrMinimalDistance) //player out of min dist
		{
			if(!ac.isAlwaysIdle)
			{
				if(ac.collidedWithObstacle)
				{
					ac.Stop();
				}
				else
				{
					ac.WalkForward();
				}
				if(ac.m_currentWeapon == AIController.WeaponType.RPG)
				{
					if(ac.shootTimer > 10.0f)
					{
						ac.Shoot(ac.m_currentWeapon);
					}
					else
					{
					}
				}
				else
				{
					// An empty pistol stops the AI and reloads instead of shooting this frame.
					if(ac.pistolBulletCount == 0)
					{
						Debug.Log("Pistol Count out");
						ac.pistolReloadTimer += Time.deltaTime;
						ac.Stop ();
						ac.ReloadPistol();
					}
					else
					{
						if(ac.shootTimer > ac.pistolShootDelay)
						{
							ac.Shoot(ac.m_currentWeapon);
						}
					}
				}
			}
			else  
			{
				ac.Stop();

				if (ac.AI_type == AIController.AI_Type.SNIPER) 
				{
					if(ac.shootTimer > 3.5f)
					{
						ac.Shoot(ac.m_currentWeapon);
					}
				}
				else
				{
					if(ac.m_currentWeapon == AIController.WeaponType.RPG)
					{
						if(ac.shootTimer > 10.0f)
						{
							ac.Shoot(ac.m_currentWeapon);
						}
						else
						{
							
						}
					}
					else
					{
						if(ac.pistolBulletCount == 0)
						{
							ac.pistolReloadTimer += Time.deltaTime;
							ac.Stop ();
							ac.ReloadPistol();
						}
						else
						{
							if(ac.shootTimer > ac.pistolShootDelay)
							{
								ac.Shoot(ac.m_currentWeapon);
							}
						}

					}
				}

			}
		}
		else
		{
			ac.Stop();
			
			// rUpdateTimer was already advanced above, so inside the minimal distance it grows
			// twice per frame and rotation refreshes up to twice as often.
			rUpdateTimer += Time.deltaTime;
			
			if(rUpdateTimer > ac.rotationUpdateTimer)
			{
				ac.RotateTo(ac.targetProps.lastVisiblePosition);
				rUpdateTimer = 0.0f;
			}
			if(ac.shootTimer > ac.pistolShootDelay)
			{
				ac.Shoot(ac.m_currentWeapon);
			}
		}
	}

	void StartIdle(AIController ac)
	{
		ac.Idle();
		currentWait += Time.deltaTime;
		// The idle pause ends, and shootCount resets, once currentWait exceeds waitingTimer.
		if(currentWait > waitingTimer)
		{
			shootCount = 0;
		}
	}
}
