/*
 * Tracks the player car's damage value, from 100 down to minDamage, and shows it through a
 * material cutoff, smoke and a crash sound. Update stores the body's velocity each frame so that
 * OnCollisionEnter can compare it with the other body's velocity. Collision strength is then
 * mapped to a damage amount and subtracted. Reaching minDamage, by collision or by an
 * OnExplosionHit message, disables input, sends OnCarTotaled to the level manager and stops
 * further collision handling.
 */
using UnityEngine;

public class GUIDamage:MonoBehaviour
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
	public bool CollidingWithingPlayerCar;
    void Start()
    {
		m_relSpeedMin = 0.0f;
		m_relSpeedMax = 900.0f;
		
		m_Min = 0.0f;
		m_Max = 2.0f;
	
        visualDamageValue = DamageValue;
        damageMaterial.SetFloat("_Cutoff", Mathf.InverseLerp(100, 0, visualDamageValue));
		CollidingWithingPlayerCar = false;
		body = rigidbody;	
    }
	
	
	void OnCollisionEnter(Collision collision)
	{
		if (!isEnabled) return;
		
		// Objects without a rigidbody only deal damage when tagged "Walls". Any other such hit
		// has strength 0 and costs nothing.
		if(collision.rigidbody == null)
		{
			relSpeed = 0;
			if(collision.gameObject.tag == "Walls")
			{
					ContactPoint contact = collision.contacts[0];
				
						float angle = Vector3.Angle (body.transform.forward, contact.normal);
						
						Debug.Log("Angle"+angle);
					
						// An angle of 177 to 183 degrees means the car's forward axis is nearly
						// opposite the contact normal, which gives the strong value 800. Any other
						// angle against a wall gives 50.
						if(angle >= 177 && angle <= 183 )	
						{
							relSpeed = 800;		
						}
						else
						{
							relSpeed = 50;
						}
			
			}
		}
		
		else
		{
			newVelocity = collision.rigidbody.velocity;
			m_relativeVelocity =  newVelocity - initialVelocity;
			
			// Strength is the other body's mass divided by 100, times the speed difference. A mass
			// of 1500 moving 20 units per second relative to this car gives 15 * 20 = 300.
			relSpeed = ((collision.rigidbody.mass/100) * (m_relativeVelocity.magnitude));
			
			relSpeed = Mathf.Clamp(relSpeed,0.0f,900.0f);
		}
		
			if(relSpeed > 3)
			{
			
				// With strength 0 to 900 mapped onto damage 0 to 2, this reduces to relSpeed /
				// 450. So 300 costs about 0.67 points, an 800 wall hit costs 1.78 and a 50 wall
				// hit costs 0.11.
				float mappedDamage = scaleRange(
				relSpeed,
				m_relSpeedMin,
				m_relSpeedMax,
				m_Min,
				m_Max);
					
				
				 damage = mappedDamage;
			
				DamageValue-= damage;
			
				DamageValue = Mathf.Clamp(DamageValue, minDamage, 100.0f);
			
			
					
					// Smoke starts once the value falls to 50, and its rate rises in steps as the
					// value drops further.
					if(DamageValue <= 50.0f && DamageValue >= 1.0f)
					{
						pEmitter.particleEmitter.emit =  true;	
						CarDamageSmokeScript(DamageValue);
							
					}
				
				m_soundManager.StartCoroutine("Crash",damage);
			
			}
			

			
			
			
			// isEnabled turns false here, so later collisions return at once and the level manager
			// is told only once.
			if (DamageValue <= minDamage) 
			{
				tutMgr.AddMessage(12);
				
				GameManager.inputManager.Enabled = false;
				
				GameManager.levelManager.SendMessage("OnCarTotaled", SendMessageOptions.RequireReceiver);
				
				isEnabled = false;
			}
			
			
			// An object tagged bustingAiCar ends the run as busted whatever the impact strength,
			// because this test sits outside the relSpeed check.
			if((collision.gameObject.tag ==  "bustingAiCar"))
			{
				tutMgr.AddMessage(15);
				
				Debug.Log("busted");
				tutMgr.AddMessage(12);
				GameManager.levelManager.SendMessage("OnCarBusted", SendMessageOptions.RequireReceiver);
			
					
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

        // The displayed value falls by updateSpeed per second toward DamageValue and never rises.
        // _Cutoff goes from 0 at 100 to 1 at 0; for example, 60 gives 0.4.
        if (visualDamageValue > DamageValue)
        {
            visualDamageValue -= (updateSpeed * Time.deltaTime);
            damageMaterial.SetFloat("_Cutoff", Mathf.InverseLerp(100, 0, visualDamageValue));

        }
    }

    void CarDamageSmokeScript(float dMeter)
    {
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
		Debug.Log("Explosion hit");
		
		rigidbody.AddExplosionForce(a_damage.power, a_damage.explosionPos,a_damage.radius,0,ForceMode.Impulse);
		
		
		// Damage falls with distance: power 5000 at 10 units gives 500, which removes 500 / 500 =
		// 1 point.
		m_RPGDamage = a_damage.power /RelativeDistance(transform.position, a_damage.explosionPos);
		
		DamageValue -= (m_RPGDamage / 500.0f);
		DamageValue = Mathf.Clamp(DamageValue, minDamage, 100.0f);
		if (DamageValue <= minDamage && isEnabled)
		{
			tutMgr.AddMessage(12);
			GameManager.inputManager.Enabled = false;
			GameManager.levelManager.SendMessage("OnCarTotaled", SendMessageOptions.RequireReceiver);
			isEnabled = false;
		}
		
		Debug.Log("DamageValue"+DamageValue);
	
		Debug.Log("m_RPGDamage"+m_RPGDamage/500.0f);
		
		
	}
}
