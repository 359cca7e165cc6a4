/*
 * Lets the player open a linked sliding door with the Turret button while inside this trigger.
 * Entering turns Fire1 off and Turret on, leaving swaps them back, and releasing Turret while
 * inside opens the door and removes the trigger.
 */
using UnityEngine;


public class SlideDoorTrigger : MonoBehaviour {
	
	private bool checkForOpen = false;
	
	public SingleDoorSliderScript door;
	public TutorialMassageManager MsgManager;
	
	public int messageNumber = -1;
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player"){
			GameManager.inputManager.setButtonState(GameButton.Fire1,false);
			GameManager.inputManager.setButtonState(GameButton.Turret,true);
			checkForOpen = true;
			if(MsgManager != null && messageNumber != -1)
			{
				// Any messageNumber other than -1 turns that message on.
				MsgManager.AddMessage(messageNumber);
			}
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.tag == "Player"){
			GameManager.inputManager.setButtonState(GameButton.Fire1,true);
			GameManager.inputManager.setButtonState(GameButton.Turret,false);
			checkForOpen = false;
		}
	
	}
	
	/// <summary>
	/// Fixeds the update.
	/// </summary>
	void FixedUpdate(){
		if(checkForOpen && GameManager.inputManager.getButtonUp(GameButton.Turret))
		{
			OpenDoorAndDestroySelf();
			checkForOpen = false;
		}
	}
	
	/// <summary>
	/// Opens the door and destroy self.
	/// </summary>
	private void OpenDoorAndDestroySelf(){
		// Restores the same button states as leaving the trigger, before the trigger is switched
		// off.
		GameManager.inputManager.setButtonState(GameButton.Fire1,true);
		GameManager.inputManager.setButtonState(GameButton.Turret,false);
		door.OpenDoor();
		
		// Deactivating the object and destroying the component mean this trigger opens the door at
		// most once.
		gameObject.SetActiveRecursively(false);
		Destroy(this);
	}
}
