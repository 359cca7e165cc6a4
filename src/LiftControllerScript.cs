/*
 * Each frame, moves a lift vertically by Speed units toward a bound derived from its start height,
 * upward or downward according to IsGoingUp, unless IsFixed is set.
 */
using UnityEngine;

public class LiftControllerScript : MonoBehaviour {
	
	
	public GameObject Lift;		
	
	public bool IsGoingUp;		
	public bool IsFixed;		
	public float UpperLimit;	
	public float LowerLimit;	
	public float Speed;		
	private float up;		
	public float down;		
		
	public float trace;
	
	void Start () {		
		// The bounds are computed once. For example, start y 2, UpperLimit 5 and LowerLimit 1 give
		// up 7 and down 1. The last step can pass a bound by up to Speed.
		up = Lift.transform.position.y + UpperLimit;	
		down = Lift.transform.position.y - LowerLimit;
	}	
	
	void Update () {
		
		if(!IsFixed)	
		{
			if(IsGoingUp)		
			{			
				if(Lift.transform.position.y < up)			
				{				
					Lift.transform.position = new Vector3(Lift.transform.position.x, Lift.transform.position.y + Speed, Lift.transform.position.z);			
				}
			}		
			else		
			{			
				if(Lift.transform.position.y > down)			
				{	
					Lift.transform.position = new Vector3(Lift.transform.position.x, Lift.transform.position.y - Speed, Lift.transform.position.z);			
				}
			}	
		}
		trace = Lift.transform.position.y;
	}
}
