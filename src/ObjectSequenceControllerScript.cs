using UnityEngine;

/// <summary>
/// Controls Loading of Pick Ypu ObjectS in the background
/// </summary>
public class ObjectSequenceControllerScript : MonoBehaviour {
	
	/// <summary>
	/// Turns pickups back on from the saved status and ends the sequence once all of them are gone.
	/// </summary>
	public bool shouldEndSequence;
	
	
	//action--> currentSequence
	public GameSequence currentSequence;
	
	private Lvl6_3_Seq8 seq8;
	
	//Storring all the Objects that needs to be checked!
	public GameObject[] objList;
	
	// Use this for initialization
	void Start () {
		// The sequence must be a Lvl6_3_Seq8, or seq8 is null and Start throws.
		seq8 = currentSequence as Lvl6_3_Seq8;
		
		// The fixed order of objList is red, green, blue, bag, so it needs at least four entries.
		// A value of 1 means not yet collected.
		if(seq8.objectList.red == 1)
		{
			objList[0].SetActiveRecursively(true);
			objList[0].active = true;
		}
		
		if(seq8.objectList.green == 1)
		{
			objList[1].SetActiveRecursively(true);	
			objList[1].active = true;
		}
		
		if(seq8.objectList.blue == 1)
		{
			objList[2].SetActiveRecursively(true);		
			objList[2].active = true;
		}
		
		if(seq8.objectList.bag == 1)
		{
			objList[3].SetActiveRecursively(true);			
			objList[3].active = true;
		}
	}
	
	/// <summary>
	/// Fixeds the update.
	/// </summary>
	void FixedUpdate(){
		if(!CheckForActiveObjects())
		{
			//If All Objects Are Destroyed/DeActivated -- Means Players Hass Collected All ObjectS!
			
			Debug.Log ("all Objects Dead");
			if(shouldEndSequence){
				//EndSequence!
				currentSequence.TriggerSequenceEnd(true);		
			}
			// Deactivating itself stops FixedUpdate, so the sequence end fires only once.
			gameObject.SetActiveRecursively(false);	
			
		}
	}
	
	private bool CheckForActiveObjects()
	{
		bool isActive = false;
		// Any inactive object is written back as 0 (collected) into the sequence data.
		for(int i=0;i<objList.Length;i++)
		{
			if(objList[i].active == false)
			{
				if(i==0)
				{
					seq8.objectList.red = 0;
				}
				if(i==1)
				{
					seq8.objectList.green = 0;
				}
				if(i==2)
				{
					seq8.objectList.blue = 0;
				}
				if(i==3)
				{
					seq8.objectList.bag = 0;
				}
			}
			
			// Returns true while any object is still active. An empty list counts as all
			// collected.
			isActive = isActive || objList[i].active;
		}
		return isActive;
	}
}
