/*
 * Moves the object up and down each physics step by moveSpeed, between its starting y plus
 * higherLimit and its starting y minus lowerLimit. It starts moving down when startInverse is set.
 */
using UnityEngine;

public class LaserBaseController : MonoBehaviour 
{
	public bool startInverse;
	public bool canMove = true;

	public float moveSpeed = 0.002f;
	public float lowerLimit;
	public float higherLimit;
	float up;
	float down;

	float yInitPos;
	bool isMovingUp = true;
	// Use this for initialization
	void Start () 
	{
		yInitPos = transform.position.y;
		if(startInverse)
			isMovingUp = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	    
	}
	void FixedUpdate()
	{
        float y = transform.position.y;
		
		// The limits are measured from the y captured in Start. For example, a start y of 1 with
		// both limits at 0.5 gives 0.5 to 1.5; the direction flips one step after a limit is
		// passed, so y can overshoot by up to moveSpeed.
		float upLimit = yInitPos + higherLimit;
		float downLimit = yInitPos - lowerLimit;
		
		down = lowerLimit;
		
		
		if(canMove)
		{
			if(isMovingUp)
			{
				if(y < upLimit)
				{
					y += moveSpeed;
				}
				else{ 
					isMovingUp = false;
				}
			}
			else
			{
				
				if(y > downLimit)
				{
					y -= moveSpeed;
				}
				else
				{
					isMovingUp = true;
				}
			}
		
		
		
		}
        // The position is written every step, even when canMove is false.
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
	}
}
