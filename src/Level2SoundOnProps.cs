/*
 * On each collision this walks the contact points and plays a sound for the first one whose object
 * has a listed prop name, then stops. A prop with an AudioSource plays it as set up. A prop
 * without one gets a new source and plays Clip_dustbin or Clip_TrafficLight once, by name group.
 */
using System;
using UnityEngine;

public class Level2SoundOnProps : MonoBehaviour
{
	public AudioClip Clip_dustbin;

	public AudioClip Clip_TrafficLight;

	private GameObject propObject;

	private AudioSource propAudio;

	private void OnCollisionEnter(Collision collision)
	{
		Debug.Log("OnCollisionEnter - PropsAudio");
		foreach (ContactPoint contactPoint in collision.contacts)
		{
			propObject = contactPoint.otherCollider.gameObject;
			Debug.Log("propObject :" + propObject.name);
			// Names must match exactly; only the last name is trimmed first, so only it may carry
			// surrounding spaces.
			if (propObject.name == "Dustbin" || propObject.name == "Dustbin_01" || propObject.name == "Wooden_blocker_01" || propObject.name == "Metal_signboard" || propObject.name == "Wooden_blocker_02" || propObject.name.Trim().Equals("Dustbinand bag"))
			{
				if (propObject.GetComponent<AudioSource>() != null)
				{
					Debug.Log("Prop has audio Source");
					propAudio = propObject.GetComponent<AudioSource>();
					propAudio.Play();
				}
				else
				{
					Debug.Log("NO audio Source");
					// The added source keeps the clip, so a later hit on the same prop takes the
					// branch above and replays it with Play.
					propAudio = propObject.AddComponent<AudioSource>();
					propAudio.clip = Clip_dustbin;
					propAudio.PlayOneShot(Clip_dustbin);
				}
				break;
			}
			if (propObject.name == "Light_street" || propObject.name == "Street_light_obj3" || propObject.name == "Telephone_booth")
			{
				if (propObject.GetComponent<AudioSource>() != null)
				{
					Debug.Log("Prop has audio Source");
					propAudio = propObject.GetComponent<AudioSource>();
					propAudio.Play();
				}
				else
				{
					Debug.Log("NO audio Source");
					// The same applies here: later hits on this prop find the source and play
					// Clip_TrafficLight through Play.
					propAudio = propObject.AddComponent<AudioSource>();
					propAudio.clip = Clip_TrafficLight;
					propAudio.PlayOneShot(Clip_TrafficLight);
				}
				break;
			}
		}
	}
}
