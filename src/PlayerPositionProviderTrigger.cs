/*
 * A trigger zone that, when a collider tagged Player enters, passes that collider's position to
 * every AIController in TargetedAI as its target's last visible position.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerPositionProviderTrigger : MonoBehaviour {

	public List<AIController> TargetedAI;
	Vector3 playerCurrentPos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider c)
	{
		if(c.collider.gameObject.tag == "Player")
		{
			playerCurrentPos = c.collider.gameObject.transform.position;
			if(TargetedAI.Count > 0)
			{
				for (int i = 0; i < TargetedAI.Count; i++)
				{
					TargetedAI[i].ChangeTargetLastVisiblePosition(playerCurrentPos);
				}
			}
		}
	}
}
