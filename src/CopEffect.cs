/*
 * When the cop car's renderer becomes visible, time slows to a tenth; after the delay, normal
 * speed returns and the cop's active flag is cleared.
 */
using UnityEngine;
public class CopEffect : MonoBehaviour 
{
	float delaytime ;
	bool onTrigger ;
	public AIFollowCop aiFollowCop;
	
	
	//If cop car is visible in game visibility, timescale effects are triggered
	
	void OnBecameVisible()
	{
		if(!onTrigger)
		{
			Debug.Log ("Cop car is visible");
			Time.timeScale = 0.1f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
			// Time.time runs at the scaled rate, so 0.5 game seconds at scale 0.1 lasts about five
			// real seconds.
			delaytime = Time.time + 0.5f;
			onTrigger = true;
		}
		
		
		
	}
	void Update () 
	{
		if (onTrigger && Time.time > delaytime)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
			aiFollowCop._isActive = false;
            onTrigger = false;
        }
	}
}
