/*
 * Raises the alarm once. The first entry by an object that shares the tag of the first
 * Player-tagged object found at start sends RaiseAlarm, with the laser's position, to every
 * AlarmSystem object.
 */
using UnityEngine;

public class LaserAlarmTriggerScript : MonoBehaviour 
{
    GameObject m_collider;
	bool playerIsCaught = false;

	// Use this for initialization
	void Start () {
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        // Needs a Player-tagged object at start, else players[0] throws.
        m_collider = players[0];
	}

	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.tag == m_collider.gameObject.tag)
		{
			GameObject[] alarms = GameObject.FindGameObjectsWithTag("AlarmSystem");
			if(playerIsCaught == false && alarms.Length > 0)
			{
				for(int i = 0; i < alarms.Length; i++)
				{
					if(alarms[i] != null)
					{
						// The flag is set inside the loop, so every alarm found in this pass is
						// still messaged; later entries are ignored.
						playerIsCaught = true;
						alarms[i].SendMessage("RaiseAlarm", gameObject.transform.position, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
}
