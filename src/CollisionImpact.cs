/*
 * Drives crash effects for a car. A collision that passes the filters reads the current damage
 * from one of two GUI damage components and turns on particle emitters. ShowDamageCar then starts
 * a short slow-motion window and can hand the camera to a follow-target view. Update ends that
 * window by restoring normal time, stopping all five emitters and calling DoBounce on any
 * CarDamage component on this object. Explosion hits push the attached rigidbody.
 */
using UnityEngine;

public class CollisionImpact : MonoBehaviour {
	private float delaytime;
	private bool onTrigger;
	public Transform camPosition;
	public bool showCameraEffect;
	public bool IsLevel4;
	public ParticleEmitter particle1;
	public ParticleEmitter particle2;
	public ParticleEmitter particle3;
	
	public ParticleEmitter SideGlass;
	public ParticleEmitter CarDebris;
	
	public GUIDamage m_guid;
	public GUIDamageLevel4 m_guid4;
	public Collider m_colliderToFilter = null;
	
	// Update is called once per frame
	void Update () {
		// delaytime is measured in scaled Time.time, so the window lasts longer in real time than
		// its 0.4 s suggests.
		if (onTrigger  && Time.time > delaytime) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			onTrigger = false;
			particle1.emit = false;
			particle2.emit = false;
			particle3.emit = false;
			SideGlass.emit = false;
			CarDebris.emit = false;
			showCameraEffect = false;
			// The bounce is requested only when this object also has a CarDamage component.
			CarDamage m_carDamage = GetComponent<CarDamage>();
			if (m_carDamage) {
				m_carDamage.DoBounce ();
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		float collisionValue;
		
		// Only react to contacts made by the filter collider.
		if (collision.contacts.Length > 0 && collision.contacts[0].thisCollider != m_colliderToFilter) {
			return;
		} else { 
				// A single contact with a LevelItems or Terrain collider cancels the whole event,
				// not just that contact.
				for(int i = 0; i < collision.contacts.Length; i++)
				{
					// Some collisions to ignore please
					if(collision.contacts[i].otherCollider.tag == "LevelItems" || collision.contacts[i].otherCollider.tag == "Terrain")
					{
						return;
					}
				}
     	}

		// Only the damage component that matches IsLevel4 is read.
		if(IsLevel4){
			collisionValue = m_guid4.damage;	
		}
		else{
			collisionValue = m_guid.damage;	
		}
		
		Debug.Log ("collisionValue ---------------------------->" +collisionValue);
		
		// Damage between 1.0 and 1.5 (both excluded) starts the emitters, and damage above 1.7
		// also sets the camera flag. Values of 1.0 or less, or from 1.5 to 1.7, change nothing;
		// for example, 1.6 starts no emitters.
		if (collisionValue > 1.0f && collisionValue < 1.5f) {
			particle1.emit = true;
			particle2.emit = true;
			particle3.emit = true;
		}
		if (collisionValue > 1.7f) {
			particle1.emit = true;
			particle2.emit = true;
			particle3.emit = true;
			showCameraEffect = true;
		}
   }
   
    void OnCollisionStay(Collision collision) 
	{
	}

   /// <summary>
   /// Only the three main emitters stop here. SideGlass and CarDebris are switched off only in
   /// Update.
   /// </summary>
   void OnCollisionExit(Collision collision) {
	 particle1.emit = false;
	 particle2.emit = false;
	 particle3.emit = false;
	}
	
	/// <summary>
	/// The camera change happens only if showCameraEffect is already true when this runs.
	/// </summary>
	void ShowDamageCar()
	{
		Time.timeScale = 0.1f;
		// Scaling fixedDeltaTime with timeScale keeps physics at 50 steps per real second, since
		// 0.02 * 0.1 = 0.002 s of game time per step.
		Time.fixedDeltaTime = 0.02f*Time.timeScale;
		// Because time runs at 0.1 speed, 0.4 scaled seconds last about 4 real seconds.
		delaytime = Time.time + 0.4f;
		onTrigger = true;
		if (showCameraEffect) {
			FollowTargetCameraProvider m_camProvider = CameraController.gameCamera.gameObject.AddComponent<FollowTargetCameraProvider>();
			m_camProvider.m_playerTransform = (GameManager.levelManager as GameLevel).playerRef.transform;
			
			m_camProvider.m_time = 1;
			m_camProvider.m_camPosition = camPosition;
			ProviderController.providerControl.RequestChangeCameraProvider (m_camProvider);
		}
	}
	/// <summary>
	/// The impulse is applied in one step from the explosion's position, with upward modifier 0,
	/// and fades over a_damage.radius.
	/// </summary>
	void OnExplosionHit(ExplosionDamage a_damage)
	{
		if(collider != null && collider.attachedRigidbody != null)
		{
			collider.attachedRigidbody.AddExplosionForce(a_damage.power, a_damage.explosionPos, a_damage.radius, 0, ForceMode.Impulse);
		}
	}
}
