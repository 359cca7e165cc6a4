/*
 * Fires rockets from a thug at PlayerCar on request. Fire plays the fire clip and spawns a
 * projectile with a LookAt component that aims at PlayerCar once or repeatedly, depending on the
 * shot type. When shootContinuously is set, Fire also arms Update, which counts down a random
 * delay drawn from shootDelayRange and calls Fire again, picking a new delay each time.
 */
using UnityEngine;

public class ThugCar_ShootingIdle : MonoBehaviour {

	public Transform PlayerCar;
	public GameObject projectile;
	public Transform spawnPoint;
		
	public Animation thugAnimation;
	public AnimationClip thugFireAnimation;
	
	public bool shootContinuously;
	public Vector2 shootDelayRange;
	float shootDelay;
	ThugRPGType rpgType;
	bool shootingStarted;
	
	void Start()
	{
		thugAnimation[thugFireAnimation.name].layer=1;
		thugAnimation[thugFireAnimation.name].wrapMode = WrapMode.Once;		
	}

	
	public void Fire(ThugRPGType a_shotType)
	{
		Debug.Log("Fire RPG");
		thugAnimation.Play(thugFireAnimation.name);
		if ( a_shotType == ThugRPGType.Once)
		{
			GameObject clone = (GameObject) Instantiate (projectile, spawnPoint.position, spawnPoint.transform.rotation);
			LookAt lookAtComponent = clone.AddComponent<LookAt>();
			lookAtComponent.m_target = PlayerCar;
			lookAtComponent.m_lookAtType = LookAtType.Once;
		}
		else if (a_shotType == ThugRPGType.Follow)
		{
			GameObject clone = (GameObject) Instantiate (projectile, spawnPoint.position, spawnPoint.transform.rotation);
			LookAt lookAtComponent = clone.AddComponent<LookAt>();
			lookAtComponent.m_target = PlayerCar;
			lookAtComponent.m_lookAtType = LookAtType.Repeat;
			
		}		
		
		
		if (shootContinuously)
		{
			rpgType = a_shotType;
			shootingStarted = true;
			shootDelay = Random.Range(shootDelayRange.x,shootDelayRange.y);
		}
	}
	
	public void EndFiring()
	{
		Debug.Log("End firing");
		// Removes only this component, which ends the repeating fire; the GameObject remains.
		Destroy(this);
	}
	
	void Update()
	{
		if (!shootingStarted)
		{
			return;
		}
		shootDelay -= Time.deltaTime;
		if (shootDelay <= 0)
		{
			Fire(rpgType);
		}
	}
	
}
