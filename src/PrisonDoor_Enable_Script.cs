/*
 * At start, activates each assigned gate trigger and its children, skipping empty slots.
 */
using UnityEngine;

public class PrisonDoor_Enable_Script : MonoBehaviour {

	public GameObject[] gateTriggers;

	// Use this for initialization
	void Start () {
		for(int i=0;i<gateTriggers.Length;i++)
		{
			if(gateTriggers[i] != null)
			gateTriggers[i].SetActiveRecursively(true);	
		}
	}
}
