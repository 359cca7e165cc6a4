/*
 * A menu scene that cannot pause; one second after Start it asks GameManager to move to the
 * "Game1" level.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MenuLevel {
	public override void Awake() {
		base.Awake();
		Debug.Log("MainMenu awake");
		
		
	}

	public override void Start() {
		StartCoroutine ("WaitFor5Seconds");
	}

	IEnumerator WaitFor5Seconds() {	
		yield return new WaitForSeconds(1);		
		GameManager.gameManager.MoveToLevel("Game1");
	}
	
	
	public override void Pause() {
		
	}
	
	public override void Resume() {
		
	}
}
