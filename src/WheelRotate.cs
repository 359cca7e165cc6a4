using UnityEngine;

public class WheelRotate : MonoBehaviour {
	
	public AI_PlayerScript aiPlayer;
	public float rightRot = 500;
	public float UpRot = 1;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins rightRot degrees per second, 500 by default, about local x while the car moves and
		// has not collided.
		if(!aiPlayer.m_Collided && aiPlayer.curVelocity > 0f)
		transform.Rotate(Vector3.right * Time.deltaTime * rightRot);
	}
}
