/*
 * Arms the cop chaser while a car-tagged collider is inside this trigger: entering sets the flag
 * and starts the audio, staying keeps it set, and leaving clears it and stops the audio.
 */
using UnityEngine;

public class CopCarTrigger : MonoBehaviour 
{
	public AIFollowCop aIFT;
	public AudioSource m_CopCarAudio;
	
	
	//When player car enters trigger collider, cop car is activated.
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag =="car")
		{
			aIFT._isCollided = true;
			Debug.Log ("Ding Dong got inside");
			m_CopCarAudio.Play();
		}
	}
	
	/// <summary>
	/// The flag is set again every physics step, so it stays true while the car remains inside.
	/// </summary>
	void OnTriggerStay( Collider collision)
	{
		if(collision.gameObject.tag =="car")
		{
			aIFT._isCollided = true;
		}
	}
	
	
	void OnTriggerExit(Collider collision)
	{
		if(collision.gameObject.tag =="car")
		{
			m_CopCarAudio.Stop();
			aIFT._isCollided = false;
		}
	}
}
