using UnityEngine;

public class BeamDeathFallTrigger : MonoBehaviour {
	
	//The Trigger for Beam Falling Death.
	
	public Collider m_Collider;
	/// <summary>
	/// Fades the screen and reports the fall when a collider with the player's tag enters. The
	/// level manager must be a LevelManager_6_5.
	/// </summary>
	void OnTriggerEnter(Collider c)
	{
		//Only For Player
		if(c.gameObject.tag == m_Collider.tag)
		{
			Debug.Log("Player Fell from the Beam!!");
			GameManager.fadeManager.StartFade(FadeType.FadeIn, null, false);
			(GameManager.levelManager as LevelManager_6_5).OnFallingFromBeam();
		}
	}
}
