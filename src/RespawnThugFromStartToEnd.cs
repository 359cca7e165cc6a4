/*
 * When the player car leaves this trigger while fewer than three thugs sit under ThugCarSpawned,
 * it opens a 0.2 s slow-motion window and moves m_ThugCarDestroy to ThugCarLocation. It also
 * destroys this trigger's own object eight scaled seconds later.
 */
using UnityEngine;
using System.Collections;

public class RespawnThugFromStartToEnd : MonoBehaviour {

	public GameObject m_thugCar;
	public GameObject m_ThugCarDestroy;
	public Transform ThugCarLocation;
	public Transform[] target;
	public GameObject ThugCarSpawned;
	public Thug_CarControl carControl;
	GameObject ThugCar;
	private float delaytime;
	private bool onTrigger;
	
	// Update is called once per frame
	void Update () {
 	    if (onTrigger  && Time.time > delaytime) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			onTrigger = false;
		}
	}
	
	void OnTriggerExit(Collider collider){
		if (collider.gameObject.tag == "car") {
 			if(ThugCarSpawned.transform.childCount >= 3) 
				return;
			Time.timeScale = 0.1f;
			Time.fixedDeltaTime = 0.02f*Time.timeScale;
			delaytime = Time.time + 0.2f;
			onTrigger = true;
			
			m_ThugCarDestroy.transform.position = ThugCarLocation.position;
			m_ThugCarDestroy.transform.rotation = ThugCarLocation.rotation;
			
			StartCoroutine(DestroyThugCarTrigger(collider));
		}
	}
	
	IEnumerator DestroyThugCarTrigger(Collider collider){
		if (collider.gameObject.tag == "car") {
			
			// The wait takes about 9.8 real seconds: its first 0.2 seconds pass at one-tenth
			// speed, taking about 2 real seconds, and the remaining 7.8 pass at normal speed.
			yield return new WaitForSeconds(8);
			Destroy(this.gameObject);
		}
	}
}
