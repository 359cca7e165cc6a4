using UnityEngine;
using System;	

/// <summary>
/// AI active manager script. Controls the state of AI deepending
/// on appropriate sequences enable or disable certain AI for specific
/// situations
/// </summary>
[System.Serializable]
public class AI_Active_ManagerScript : MonoBehaviour {
	
	public GameObject[] EnableAI;
	public GameObject[] DisableAI;
	
	// Use this for initialization
	void Start () {
		
		// Enable runs before disable, so an object in both lists ends up inactive. Null entries
		// are skipped only in DisableAI.
		EnableAllAI();
		DisableAllAI();
		DestroyObject(this);
	}
	
	/// <summary>
	/// Enables all AI.
	/// </summary>
	private void EnableAllAI()
	{
		for(int i=0;i<EnableAI.Length;i++){
			EnableAI[i].SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Disables all AI.
	/// </summary>
	private void DisableAllAI(){
		for(int i=0;i<DisableAI.Length;i++)
		{
			if(DisableAI[i] != null)
			{
				DisableAI[i].SetActiveRecursively(false);
			}
		}
	}
}
