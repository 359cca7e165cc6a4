/*
 * Spins a collectible each physics step. When a collider with the same tag as m_collider touches
 * it, it plays its sound; once the sound stops, it hides the object and saves the sequence's level
 * data.
 */
using UnityEngine;

public class VialBehaviourScript : MonoBehaviour {
	
	public GameObject m_collider;
	public Lvl6_3_Seq8 currentSequence;
	bool objectCollected = false;
	
	void FixedUpdate () {
		transform.Rotate(Vector3.up*4);
		if(objectCollected && !audio.isPlaying)
		{
			gameObject.active = false;
			gameObject.SetActiveRecursively(false);
			if(currentSequence != null)
			{
				currentSequence.SaveLevelData();
			}
		}
	}
	
	void OnTriggerEnter(Collider player) {
		if(player.gameObject.tag == m_collider.gameObject.tag && !objectCollected)
		{
			audio.Play();
			objectCollected = true;
		}
	}
}
