using UnityEngine;
using System.Collections;

public class Speedfx : MonoBehaviour
{
	
	public Camera mainCamera;
	public ParticleEmitter Speedparticle;
	public int carSpeed; // speed of the mainCar
	bool isEnter;
	public Transform[] m_target;
	float delaytime=2.0f;
	public ParticleEmitter particle1;
	public ParticleEmitter particle2;
	private bool isHaulted=true;
	
	void Start ()
	{
		Speedparticle.emit=false;
	}
	
	
	void Update ()
	{
		//here the particle emitter in front of the main car always go forward in calm manner	
		this.Speedparticle.transform.rotation= Speedparticle.transform.parent.transform.rotation;
	} 
	
	void FixedUpdate ()
	{ //here's Calculation for the main car if it crosses 90 kmh, car camera Zoom In & Out
		// Only the forward and sideways parts of the velocity count, so falling or bouncing does
		// not raise the speed reading.
		float magnitude = new Vector2 (Vector3.Dot (this.rigidbody.velocity, this.transform.forward), Vector3.Dot (this.rigidbody.velocity, this.transform.right)).magnitude;
		// Metres per second times 3.6 gives km/h, truncated: 25 m/s gives 90, which is not above
		// 90.
		carSpeed = (int)(magnitude * 3.6f);
		if (carSpeed > 90) 
		{
			if (mainCamera.fieldOfView < 75f)
			{
					// Grows about 0.2 per physics step, so it can end slightly past 75.
					mainCamera.fieldOfView += Time.deltaTime +0.2f;
			}
		} 
		else 
		{
			if (mainCamera.fieldOfView >= 65f)
			{
					mainCamera.fieldOfView -= Time.deltaTime +0.2f;
			}
			Speedparticle.emit=false;
		}
		if(carSpeed < 1 ) // here we place the main car to its original position after it accidentally falls to the background
		{
			if(this.transform.localEulerAngles.z >60f )
			{
				// Only a roll between 60 and 270 degrees counts as flipped; isEnter keeps a second
				// reset from starting while one is waiting.
				if(this.transform.localEulerAngles.z < 270f && !isEnter)// this 270degree makes the maincar park to its original position
				{
				StartCoroutine(ResetCar());
					
				}
			} 
		}
			// Smoke starts only after a full stop; above 20 it stays off until the speed reads 0
			// again.
			if(carSpeed > 1 && carSpeed <= 20 && isHaulted)
			{
				particle1.emit=true;
				particle2.emit=true;
			}
		if(carSpeed > 20) //if car speed is above 20 smoke Emitters are off
		{
			particle1.emit=false;
			particle2.emit=false;
			isHaulted=false;
		}
		if(carSpeed == 0)//allow smoke emitters to turn on again when the car moves off
		{
			isHaulted=true;
		}
	}
	/// <summary>
	/// After two seconds, clears pitch and roll but keeps heading, then lifts the car 1.6 units.
	/// </summary>
	IEnumerator ResetCar()
	{
		isEnter=true;
		yield return new WaitForSeconds(2.0f);
		Vector3 newAngle = transform.localEulerAngles;
		newAngle.x=0f;
		newAngle.z=0f;
		this.transform.localEulerAngles = newAngle;
		this.transform.position = this.transform.position + new Vector3(0,1.6f,0) ;
		isEnter=false;
	}
}
