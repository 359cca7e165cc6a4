/*
 * A menu scene that cannot pause; one second after Start, a coroutine started by name moves to the
 * "Loading" level through GameManager.
 */
using UnityEngine;
using System.Collections;

public class SplashMenu : MenuLevel {
	
	public override void Awake() {
		base.Awake();
		Debug.Log("SplashLevel awake");
	}
	
	public override void Start() {
		StartCoroutine ("WaitFor5Seconds");
	}

	IEnumerator WaitFor5Seconds() {	
		yield return new WaitForSeconds(1);		
		GameManager.gameManager.MoveToLevel("Loading");
	}
	
	
	public override void Pause() {
		
	}
	
	public override void Resume() {
		
	}
}
