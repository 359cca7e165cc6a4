using System;
using UnityEngine;

public class Level2SoundOnProps : MonoBehaviour
{
	public AudioClip Clip_dustbin;

	public AudioClip Clip_TrafficLight;

	private GameObject propObject;

	private AudioSource propAudio;

	/// <summary>
	/// Contacts are checked in order, and the first prop with a known name plays its sound and ends
	/// the loop.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{
		Debug.Log("OnCollisionEnter - PropsAudio");
		foreach (ContactPoint contactPoint in collision.contacts)
		{
			this.propObject = contactPoint.otherCollider.gameObject;
			Debug.Log("propObject :" + this.propObject.name);
			// The names must match exactly; only "Dustbinand bag" is trimmed before it is
			// compared.
			if (this.propObject.name == "Dustbin" || this.propObject.name == "Dustbin_01" || this.propObject.name == "Wooden_blocker_01" || this.propObject.name == "Metal_signboard" || this.propObject.name == "Wooden_blocker_02" || this.propObject.name.Trim().Equals("Dustbinand bag"))
			{
				// A prop that already has an AudioSource plays its own clip. Otherwise a source is
				// added and the dustbin clip plays once. That added source stays on the prop, so
				// the next hit uses Play on it.
				if (this.propObject.GetComponent<AudioSource>() != null)
				{
					Debug.Log("Prop has audio Source");
					this.propAudio = this.propObject.GetComponent<AudioSource>();
					this.propAudio.Play();
				}
				else
				{
					Debug.Log("NO audio Source");
					this.propAudio = this.propObject.AddComponent<AudioSource>();
					this.propAudio.clip = this.Clip_dustbin;
					this.propAudio.PlayOneShot(this.Clip_dustbin);
				}
				break;
			}
			// Lights and the phone booth follow the same rule but use the traffic-light clip.
			if (this.propObject.name == "Light_street" || this.propObject.name == "Street_light_obj3" || this.propObject.name == "Telephone_booth")
			{
				if (this.propObject.GetComponent<AudioSource>() != null)
				{
					Debug.Log("Prop has audio Source");
					this.propAudio = this.propObject.GetComponent<AudioSource>();
					this.propAudio.Play();
				}
				else
				{
					Debug.Log("NO audio Source");
					this.propAudio = this.propObject.AddComponent<AudioSource>();
					this.propAudio.clip = this.Clip_TrafficLight;
					this.propAudio.PlayOneShot(this.Clip_TrafficLight);
				}
				break;
			}
		}
	}
}
