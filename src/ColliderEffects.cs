/*
 * Passes hits on this collider on to the boss. Explosions only make it vulnerable while
 * canBeVulnerable is set, and bullets only do damage while it is vulnerable.
 */
using UnityEngine;

public class ColliderEffects : MonoBehaviour {
	
	public BossAIController BossController;
	
	public void OnExplosionHit(ExplosionDamage eDamage) 
	{
		if(BossController.canBeVulnerable)
		{
			BossController.isVulnerable = true;
		}
		
	}
	
	public void OnBulletHit(BulletDamage bullet) 
	{
		if(!BossController.isVulnerable)
		{
			return;	
		}
		
		BossController.isHit = true;
		BossController.currentHealth -= bullet.damage;
			
		if(BossController.hitParticles) 
		{
				GameObject hit = Instantiate(BossController.hitParticles, bullet.hit.point, Quaternion.LookRotation(-bullet.ray.direction)) as GameObject;
				hit.transform.parent = BossController.transform;
		}
					
		// The killing hit is only recorded here; the switch to BossDeathState happens in the
		// controller's next AI step.
		if( BossController.currentHealth <= 0.0f ) 
		{
			BossController.killingHit = bullet;
		}
	}
}
