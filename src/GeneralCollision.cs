/*
 * When a collision's first contact belongs to an object tagged car, this plays the level's dustbin
 * clip through HypeSoundManager.PlayAndDestroy with this transform.
 */
using UnityEngine;

public class GeneralCollision : MonoBehaviour
{
	private AudioClip audioClip;

	private HypeSoundManager soundManager;

	private void Start()
	{
		soundManager = GameManager.levelManager.soundManager;
		// The cast requires the current level manager to be a LevelManager_6_4; otherwise `as`
		// yields null and reading m_dustbins throws.
		audioClip = (GameManager.levelManager as LevelManager_6_4).m_dustbins;
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.contacts[0].otherCollider.gameObject.tag == "car")
		{
			Debug.Log("Hit somthing inside GeneralCollision");
			HypeSoundManager.PlayAndDestroy(audioClip, transform);
		}
	}
}
