using UnityEngine;

public class AI_Tram : MonoBehaviour 
{
	[HideInInspector]
	public Transform m_target;
	public AudioSource m_tramAudio;
	public AudioClip c_trambrake;
	bool start;
	public float speed = 15.0f;
	public float rotationSpeed = 2.0f;
	
	void Start () 
	{
		// Without a target set in Start, the tram never moves; Update reads m_target only while
		// start is true.
		if (m_target)
		   start = true;
	}

	/****
	 * Update distance between tram and target . The moment it reaches the target tram 
	 * stops and plays the brake sound.
	 * ***/

	void Update()
	{
		if (start)
		{
			Vector3 pos = m_target.position - this.transform.position;
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(pos), rotationSpeed * Time.deltaTime);
			this.transform.Translate(0f, 0f, Time.deltaTime * speed);
			
			// Within 2 units the brake clip plays and start is cleared, so it plays once and the
			// tram stays where it stopped.
			if(Vector3.Distance(this.transform.position, m_target.position) < 2.0f)
			{
				Debug.Log ("TramStops");
				m_tramAudio.Stop();
				m_tramAudio.loop = false;
				m_tramAudio.PlayOneShot(c_trambrake);
				start = false;
			}				
		}
	}
}
