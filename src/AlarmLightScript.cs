using UnityEngine;

/// <summary>
/// Alarm light script. Script that controls the light of the Alarm system in level, 
/// Level 6.3 currently. It checks if Player is on 
/// the first floor of the level
/// </summary>
public class AlarmLightScript : MonoBehaviour {

	
	public GameObject spotLight;
	
	public bool isAlarmRaised = false;
	
	public float responceDistance = 60;
	public float rotateSpeed = 10;
	/// <summary>
	/// The light is hidden in both Awake and Start, so it starts off even if Start runs late.
	/// </summary>
	void Awake(){
		spotLight.SetActiveRecursively(false);
	}
	
	// Use this for initialization
	void Start () {
		spotLight.SetActiveRecursively(false);
		Messenger<Vector3>.AddListener("RaiseAlarm", RaiseAlarm);
	}
	
	void FixedUpdate () {
		if(isAlarmRaised)
		{
			
			if(!spotLight.active)
			{
			
				spotLight.SetActiveRecursively(true);	
			}
			
			// The rotation is a fixed number of degrees per physics step, not per second.
			transform.Rotate(Vector3.up*rotateSpeed);	
			// Each time the siren clip ends, the caught handler fires again and the clip replays.
			// The level manager must be a LevelManager_6_3.
			if(!audio.isPlaying){
				Debug.Log("Siren is On");
				(GameManager.levelManager as LevelManager_6_3).HandleOnIsCaught();
				audio.Play();
			}
		}	
	}
	
	public void RaiseAlarm(Vector3 playerPosition){
		//Called From Level_6_3 Manager On Player Pos Chage
		//If Alarm is already on -- LeAVE IT!
		if(isAlarmRaised)
		{
			return;	
		}
		
		// Raises the alarm only when the player is closer than responceDistance. Once raised, it
		// is never lowered here.
		float distance = Vector3.Distance(gameObject.transform.position,playerPosition);
		if(distance < responceDistance)
		{
			isAlarmRaised = true;
			spotLight.SetActiveRecursively(true);
		}
	}
}
