/*
 * A menu scene that cannot pause; one second after Start it asks GameManager to move to the
 * "MainMenu" level. Pause and Resume do nothing.
 */
using UnityEngine;
using System.Collections;

public class ProfileLoadingScreen : MenuLevel {
	public override void Awake() {
		base.Awake();
		Debug.Log("ProfileLoadingScreen awake");
		
		
	}

	public override void Start() {
		StartCoroutine ("WaitFor5Seconds");
	}

	IEnumerator WaitFor5Seconds() {	
		yield return new WaitForSeconds(1);		
		GameManager.gameManager.MoveToLevel("MainMenu");
	}
	
	public override void Pause() {
		
	}
	
	public override void Resume() {
		
	}
}
