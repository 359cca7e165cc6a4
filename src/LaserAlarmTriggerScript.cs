using UnityEngine;

public class LaserAlarmTriggerScript : MonoBehaviour 
{
    GameObject m_collider;
	bool playerIsCaught = false;

	// Use this for initialization
	void Start () {
        GameObject[] go = GameObject.FindGameObjectsWithTag("Player");
        // Needs a Player-tagged object at start, else go[0] throws.
        m_collider = go[0];
	}

	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.tag == m_collider.gameObject.tag)
		{
			GameObject[] go = GameObject.FindGameObjectsWithTag("AlarmSystem");
			// Alarms are raised only once; later touches are ignored.
			if(playerIsCaught == false && go.Length > 0)
			{
				for(int i = 0; i < go.Length; i++)
				{
					if(go[i] != null)
					{
						playerIsCaught = true;
						go[i].SendMessage("RaiseAlarm", gameObject.transform.position, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
}
