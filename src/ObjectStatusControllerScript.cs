/*
 * Restores a level's doors and triggers from the saved state of four objectives. ObjectStatusMap
 * holds one int per objective, and the controller reads it from the Lvl6_3_Seq8 sequence once in
 * Start. For each objective at 0, it toggles that section's doors and disables its triggers and
 * the shared camera group.
 */
using UnityEngine;

/// <summary>
/// Object status map. For Level 6.3
/// </summary>
[System.Serializable]
public class ObjectStatusMap {
	
	/// <summary>
	/// Only 0 changes anything in the controller; any other value leaves that section as placed in
	/// the scene.
	/// </summary>
	public int red;
	public int green;
	public int blue;
	public int bag;
}

/// <summary>
/// Object status controller script. Manages level according to finished 
/// objectives
/// </summary>
public class ObjectStatusControllerScript : MonoBehaviour {
	
	
	//action--> currentSequence
	public GameSequence currentSequence;
	
	private Lvl6_3_Seq8 seq8;
	private ObjectStatusMap objectMap;
	 
	public GameObject mainBuildingDoors;
	public GameObject redControlDoor;
	public GameObject redSectionDoors;
	public GameObject redVialDoors;
	public GameObject greenSectionDoors;
	public GameObject greenVialDoors;
	public GameObject blueControlDoor;
	public GameObject blueSectionDoors;
	
	public GameObject bagControlDoor;
	public GameObject bagSectionDoors;
	
	public GameObject finalDoor;
	
	bool doorCheckDone = false;
	
	public GameObject redSectionMainTrigger;
	public GameObject greenSectionMainTrigger;
	public GameObject blueSectionMainTrigger;
	public GameObject camSpanGroup;
	
	public GameObject redTriggerGroup;
	public GameObject greenTriggerGroup;
	public GameObject blueTriggerGroup;
	public GameObject bagTriggerGroup;
	
	
	// Use this for initialization
	void Start () {
		// currentSequence must be a Lvl6_3_Seq8; otherwise the cast yields null and the next line
		// throws.
		seq8 = currentSequence as Lvl6_3_Seq8;
		objectMap = seq8.objectList;
		
		ExecuteOnce();
	}
	
	/// <summary>
	/// Fixeds the update.
	/// </summary>
	void FixedUpdate(){
	}
	
	/// <summary>
	/// Executes the once.
	/// </summary>
	private void ExecuteOnce( ){
		Debug.Log("Collection Status-: RED: "+objectMap.red+" GREEN: "+objectMap.green+" BLUE: "+objectMap.blue+" BAG: "+objectMap.bag);
		if(objectMap.red == 0)
		{

			redSectionDoors.SetActiveRecursively(true);
			redControlDoor.SetActiveRecursively(false);
			
			
			redSectionMainTrigger.SetActiveRecursively(false);
			
			// camSpanGroup is shared, so it ends up disabled if any one objective is at 0.
			camSpanGroup.SetActiveRecursively(false);
			redTriggerGroup.SetActiveRecursively(false);
		}
		
		if(objectMap.green == 0)
		{
			greenSectionDoors.SetActiveRecursively(true);
			greenVialDoors.SetActiveRecursively(false);
			
			greenSectionMainTrigger.SetActiveRecursively(false);
			camSpanGroup.SetActiveRecursively(false);
			greenTriggerGroup.SetActiveRecursively(false);
		}
		
		if(objectMap.blue == 0)
		{

			blueControlDoor.SetActiveRecursively(false);
			blueSectionDoors.SetActiveRecursively(true);
			
			blueSectionMainTrigger.SetActiveRecursively(false);
			camSpanGroup.SetActiveRecursively(false);
			blueTriggerGroup.SetActiveRecursively(false);
		}
		
		// The bag case is the reverse of the others: its control door is enabled, its section
		// doors are disabled, and there is no main trigger to switch off.
		if(objectMap.bag == 0)
		{
			bagControlDoor.SetActiveRecursively(true);
			bagSectionDoors.SetActiveRecursively(false);
			
			camSpanGroup.SetActiveRecursively(false);
			bagTriggerGroup.SetActiveRecursively(false);
		}
	}
}
