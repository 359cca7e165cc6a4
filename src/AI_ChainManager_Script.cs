/*
 * Keeps one AI alive at a time. At start, and whenever the current AI reports death, it destroys
 * that AI and instantiates a random prefab at a random spawn point, then wires it to the shared
 * target, player and waypoints.
 */
using UnityEngine;
using System.Collections.Generic;
public class AI_ChainManager_Script : MonoBehaviour {


	public GameObject[] AiReffList;
	public GameObject[] spawnPointList;

	public Transform targetPoint;
	public GameObject player;
	
	GameObject selectedAI;
	
	public List<Transform> wayPoins;
	GameObject currentAI;
	
	private AIController ac;
	
	// Use this for initialization
	void Start () {
		CreateAI();
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update () {
		// ac is first set by CreateAI in Start, so every prefab must carry an AIController.
		if(ac.GetIsDead())
		{
			//Destroy the Instance and recreate again,
			CreateAI();
		}
	}
	
	//Private Methods
	private void CreateAI()
	{
		if(currentAI != null)
		{
			Destroy(currentAI);	
		}
		
		if(ac != null)
		{
			Destroy(ac);	
		}
		
		int listLength = AiReffList.Length;
		// Integer Random.Range excludes its upper bound, so ids run from 0 to Length-1.
		int randId = Random.Range(0,listLength);
		
		int spLength = spawnPointList.Length;
		int randSpId = Random.Range(0,spLength);
		
		currentAI =  (GameObject)Instantiate(AiReffList[randId],spawnPointList[randSpId].transform.position,spawnPointList[randSpId].transform.rotation);
		ac = currentAI.GetComponent("AIController") as AIController;
		
		ac.target = targetPoint;
		ac.Player = player;
		ac.waypoints = wayPoins;
		ac.willWaypointRun = true;
	}
	
	private bool GetCurrentAIStatus(){
		return false;
	}
}
