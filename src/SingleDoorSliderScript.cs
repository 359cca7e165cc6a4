/*
 * Slides a door along its local x axis when opened and back when closed. OpenDoor and CloseDoor
 * record a start position and direction, and FixedUpdate then moves the door by doorSlideSpeed
 * each physics step until it is doorSlideDistance from that start.
 */
using UnityEngine;
using System.Collections;

public class SingleDoorSliderScript : MonoBehaviour {
	
	public GameObject door;
	
	public float doorSlideDistance = 1.2f;
	public float doorSlideSpeed = 0.03f;
	
	public float gateCloseDelay = 2;
	
	bool isOpen = false;
	bool isMoving= false;
	bool movingLeft = false;
	bool startGateClose = false;
	
	public bool moveLeft = true;
	private Vector3 initPos;
	private Vector3 finalPos;
	
	private bool canSlide = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		
		if(!canSlide)return;
			
		Vector3 currPos = door.transform.localPosition;
		// The door stays put until the first open sets initPos and canSlide.
		if(Vector3.Distance(currPos,initPos) < doorSlideDistance)
		{
			Debug.Log("Moving");
			isMoving = true;
			if(moveLeft)
			{
				// Translate uses the door's own axes, so with moveLeft true each step is positive
				// local x.
				door.transform.Translate(new Vector3(doorSlideSpeed,0,0));	
			}else{
				door.transform.Translate(new Vector3(-doorSlideSpeed,0,0));		
			}
		}else{
			isMoving = false;	
		}
	}
	
	/// <summary>
	/// Dos the open calculations.
	/// </summary>
	private void DoOpenCalculations(){
		moveLeft = movingLeft;
		initPos = door.transform.localPosition;
		canSlide = true;
		audio.Play();
	}
	
	private void DoCloseCalculations(){
		// Reverses the direction and measures the return slide from the current open position, for
		// example 1.2 units back with the defaults.
		moveLeft = !moveLeft;
		initPos = door.transform.localPosition;
		
	}
	
	/// <summary>
	/// Opens the door.
	/// </summary>
	public void OpenDoor(){
		// Requests made while the door is open or still sliding are ignored, so an open only
		// starts from rest.
		if(isOpen || isMoving)
		{
			return;	
		}else{
			isOpen = true;	
			DoOpenCalculations();
		}
		
	}
	
	/// <summary>
	/// closes the door.
	/// </summary>
	public void CloseDoor(){
		Debug.Log("Close -- 1");
		if(!isOpen || isMoving)
		{
			return;	
		}else{
			Debug.Log("Close -- 2");
			startGateClose = true;
			startGateClose = false;
			isOpen = false;
			DoCloseCalculations();
		}
		
	}
	

	private IEnumerator StartCloseGate()
	{
		Debug.Log("Gate will close soon");
		yield return new WaitForSeconds(gateCloseDelay);
		Debug.Log("Closing Gate");
		startGateClose = false;
		isOpen = false;
		DoCloseCalculations();
	}
}
