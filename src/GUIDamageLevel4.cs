/*
 * Uses the same damage scale, cutoff material and smoke bands as GUIDamage, with these
 * differences. Hits by bodies without a Rigidbody cost nothing. The crash sound follows the
 * contact's relative speed. There are no tutorial messages and no busted check. Reaching
 * minDamage, by collision or by OnExplosionHit, disables input and sends OnCarTotaled once.
 */
using UnityEngine;

public class GUIDamageLevel4 : MonoBehaviour
{
    Collider[] obs;
    public float DamageValue;
    private float visualDamageValue;
    public float updateSpeed = 10.0f;
    public float minDamage = 0.5f;
	public float damageMultiplier = 0.2f;
	public SoundManager m_soundManager;
	
	private bool isEnabled = true;
	public Material damageMaterial;
	
	private float relSpeed;
	
	public GameObject pEmitter;
	
	public TutorialMassageManager tutMgr;
	
	
	public Rigidbody body;
	
	public Vector3 initialVelocity;
		public Vector3 newVelocity;
		Vector3 m_relativeVelocity;
		
		float m_relSpeedMin;
		float m_relSpeedMax;
		float m_Min;
		float m_Max;
	
		float m_RPGDamage;
	
		float m_relativeDistance;
	
		public float damage ;
    void Start()
    {
		m_relSpeedMin = 0.0f;
		m_relSpeedMax = 900.0f;
		m_Min = 0.0f;
		m_Max = 2.0f;
	
        visualDamageValue = DamageValue;
        damageMaterial.SetFloat("_Cutoff", Mathf.InverseLerp(100, 0, visualDamageValue));
		body = rigidbody;	
    }

	
	
	void OnCollisionEnter(Collision collision)
	{
		// Sound intensity is Unity's relative contact speed times 0.03, so 30 units per second
		// plays Crash with 0.9, apart from the damage amount.
		float v = collision.relativeVelocity.magnitude;
		float velocity = v * 0.03f;
		
		if (!isEnabled) return;
		// Walls and other objects without a Rigidbody are ignored here, including their sound.
		if(collision.rigidbody == null)
		{
			return;
		}
			
		
			newVelocity = collision.rigidbody.velocity;
			m_relativeVelocity =  newVelocity - initialVelocity;
			
			// Strength is the other body's mass / 100, times the difference between its velocity
			// and this car's velocity from the last Update, capped at 900.
			relSpeed = ((collision.rigidbody.mass/100) * (m_relativeVelocity.magnitude));
			
			relSpeed = Mathf.Clamp(relSpeed,0.0f,900.0f);
		
		
			if(relSpeed > 3)
			{
			
				// Maps 0 to 900 onto 0 to 2, which is relSpeed / 450. A strength of 90 costs 0.2
				// points, and strengths of 3 or less cost nothing.
				float mappedDamage = scaleRange(
				relSpeed,
				m_relSpeedMin,
				m_relSpeedMax,
				m_Min,
				m_Max);
					
				
				 damage = mappedDamage;
				
				DamageValue-= damage;
			
				DamageValue = Mathf.Clamp(DamageValue, minDamage, 100.0f);
			
			
					
					if(DamageValue <= 50.0f && DamageValue >= 1.0f)
					{
						pEmitter.particleEmitter.emit =  true;	
						CarDamageSmokeScript(DamageValue);
							
					}
				
				m_soundManager.StartCoroutine("Crash",velocity);
			
			}
			

			
			
			
			if (DamageValue <= minDamage) 
			{
				GameManager.inputManager.Enabled = false;
				
				GameManager.levelManager.SendMessage("OnCarTotaled", SendMessageOptions.RequireReceiver);
				
				isEnabled = false;
			}
    }
	
	float scaleRange(float _damageValue , float oldMin,float oldMax, float newMin, float newMax)
	{
		return (_damageValue / ((oldMax - oldMin) / (newMax - newMin)) + newMin);
	}

    public void ApplyDamage()
    {
        damageMaterial.SetFloat("_Cutoff", Mathf.InverseLerp(100, 0, DamageValue));
    }
	

    void Update()
    {
		initialVelocity = body.velocity;
        if (visualDamageValue > DamageValue)
        {
            visualDamageValue -= (updateSpeed * Time.deltaTime);
            damageMaterial.SetFloat("_Cutoff", Mathf.InverseLerp(100, 0, visualDamageValue));

        }
    }

    void CarDamageSmokeScript(float dMeter)
    {
        // A lower value gives more smoke: 35 to 50 emits 1 to 2, 25 to 35 emits 2 to 3, and 1 to
        // 25 emits 3 to 4. Edge values take the earlier branch.
        if (dMeter <= 50.0f && dMeter >= 35.0)
        {
            pEmitter.particleEmitter.minEmission = 1.0f;
            pEmitter.particleEmitter.maxEmission = 2.0f;
        }
        else if (dMeter <= 35.0f && dMeter >= 25.0f)
        {
            pEmitter.particleEmitter.minEmission = 2.0f;
            pEmitter.particleEmitter.maxEmission = 3.0f;

        }
        else if (dMeter <= 25.0f && dMeter >= 1.0f)
        {
            pEmitter.particleEmitter.minEmission = 3.0f;
            pEmitter.particleEmitter.maxEmission = 4.0f;
        }


    }
	
	float RelativeDistance(Vector3 fromPosition,Vector3 toPosition)
	{
		m_relativeDistance =  Vector3.Distance(fromPosition,toPosition);
		return m_relativeDistance;
	}
	
	void OnExplosionHit(ExplosionDamage a_damage)
	{
		Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>Explosion hit");
		
		rigidbody.AddExplosionForce(a_damage.power, a_damage.explosionPos,a_damage.radius);
		
		
		// Blast damage is power divided by distance. For example, power 1000 at 5 units gives 200,
		// which removes 2 points.
		m_RPGDamage = a_damage.power /RelativeDistance(transform.position, a_damage.explosionPos);
		
		// Divided by 100 rather than 500, so a blast does five times the damage it does in
		// GUIDamage. A blast at distance 0 divides by zero.
		DamageValue -= (m_RPGDamage / 100.0f);
		DamageValue = Mathf.Clamp(DamageValue, minDamage, 100.0f);
		if (DamageValue <= minDamage && isEnabled)
		{
			GameManager.inputManager.Enabled = false;
			GameManager.levelManager.SendMessage("OnCarTotaled", SendMessageOptions.RequireReceiver);
			isEnabled = false;
		}
		
		Debug.Log("DamageValue"+DamageValue);
	}
}
