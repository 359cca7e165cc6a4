/*
 * Hidden truck that is shown and set moving when OnTruckTrigger is called. That call enables all
 * its child mesh renderers, starts steering toward Target and opens a slow-motion window. Update
 * turns and drives the truck until it is within 6 units of Target, and restores normal time once
 * the window has passed.
 */
using UnityEngine;
using System.Collections;

public class QTETruck : MonoBehaviour {
	
	public GameObject Target;
	private bool start;
	public GameObject m_truckRenderer;
    private float delaytime;
    private bool onTrigger;

	MeshRenderer[] m_meshRenderer;

	public float speed = 6.0f;
	public float rotationSpeed = 2.0f;
	
	void Start(){
		m_meshRenderer = m_truckRenderer.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer mr in m_meshRenderer)
			mr.enabled = false;
			
	}

	void Update(){
		
		if(start)
        {
		// Rotate towards the target
		Vector3 direction = Target.transform.position - transform.position;	
		// Each frame the truck turns a fraction rotationSpeed * deltaTime of the remaining angle.
		// At 2 and 60 fps, that is about 3.3% per frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		transform.Translate(0, 0, Time.deltaTime * speed);
		if(Vector3.Distance(transform.position, Target.transform.position) < 6.0f) {
			Debug.Log("Truck");
			start = false;
   		    }
        }

        if (onTrigger && Time.time > delaytime)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            onTrigger = false;
        }
	}
	public void OnTruckTrigger(bool status){
	
		// m_meshRenderer is filled in Start, so this call needs Start to have run first.
		foreach(MeshRenderer mr in m_meshRenderer)
			mr.enabled = true;		
		
		start = status;
		StartCoroutine (SlowMove());
	}

	IEnumerator SlowMove()
	{
		yield return new WaitForSeconds(0f);
		Time.timeScale = 0.1f;
		// This gives a fixed step of 0.006 s of game time. The 0.9 scaled seconds last about 9
		// real seconds.
		Time.fixedDeltaTime = 0.06f * Time.timeScale;
		delaytime = Time.time + 0.9f;
        onTrigger = true;
	}
}
