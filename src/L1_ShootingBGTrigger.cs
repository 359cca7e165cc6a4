/*
 * One-shot trigger: the first Player entry asks the level manager to PlayShooting, then removes
 * the trigger.
 */
using UnityEngine;

public class L1_ShootingBGTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider a_collider)
	{
		if(a_collider.tag == "Player")
		{	
			GameManager.levelManager.SendMessage("PlayShooting", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
