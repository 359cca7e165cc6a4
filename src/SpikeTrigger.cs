using UnityEngine;

public class SpikeTrigger : MonoBehaviour 
{
	GameObject player ;
	void Start () 
	{
		// Braking goes to the level's player car, not the collider, whichever "car"-tagged object
		// entered.
		GameLevel level = GameManager.levelManager as GameLevel;
		player = level.playerRef;
	}
	
	// When player's car is within spike trigger car is slowed . 
	
	void OnTriggerEnter(Collider a_collider)
	{
		if(a_collider.gameObject.tag == "car")
			player.GetComponent<CarControl>().brakeInput = 0.8f;
	}
	
	// Destroy SpikeTool Setup when player car exits trigger volume
	
	void OnTriggerExit(Collider a_collider)
	{
		if(a_collider.gameObject.tag == "car")
		{
			// Removes the whole parent setup; a trigger with no parent stays in place.
			if(this.gameObject.transform.parent != null)
				Destroy(this.gameObject.transform.parent.gameObject);
		}
	}
}
