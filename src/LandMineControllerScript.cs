/*
 * Land mine: once an object with m_collider's tag enters the trigger, the mine spins and rises
 * each physics step until it reaches maxRaiseHeight. It then shows the explosion and destroys
 * itself 0.3 s later.
 */
using UnityEngine;

public class LandMineControllerScript : MonoBehaviour 
{

	public float maxRaiseHeight = 2.0f;
	public float raiseSpeed = 0.01f;
	public float rotateSpeed = 10.0f;
    bool isExploding = false;
	public GameObject explosion;
    public GameObject m_collider;

	// Use this for initialization
	void Start () 
	{
	    explosion.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
	    if(isExploding)
		{
			StartExplosionSequence();
		}
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == m_collider.gameObject.tag)
        {
            isExploding = true;
        }
    }

	void StartExplosionSequence()
	{
		transform.Rotate(Vector3.up * rotateSpeed);
		
		Vector3 tempPos = transform.position;
		// maxRaiseHeight is a world y value, not a height above the start. Rising from y 0 at 0.01
		// per step takes about 200 steps to reach 2.
		if(tempPos.y < maxRaiseHeight)
		{
			tempPos.y += raiseSpeed;
			transform.position = tempPos;
		}
		else
		{
			TriggerExplosion();
		}
	}

	void TriggerExplosion()
	{
        explosion.SetActiveRecursively(true);
        Destroy(gameObject,0.3f);
	}
}
