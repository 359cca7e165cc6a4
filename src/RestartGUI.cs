/*
 * After Die runs, draws a button every GUI pass that reloads the "Shooting" scene when clicked.
 */
using UnityEngine;

public class RestartGUI : MonoBehaviour {
	
	private bool isPlayerDead;
	
	void OnGUI(){
		
		if(isPlayerDead){
			
			if (GUI.Button(new Rect(200,200,300,25),"You are Dead! Touch here to try again")) {
		   	 
				Application.LoadLevel ("Shooting");
		   	
			}						
		}
	}
	 
	private void Die()
	{
		if(!isPlayerDead)
		isPlayerDead = true;
	}
}
