/*
 * Each frame, tells the linked AIFollowThug whether the car touches the ground, pushes the body
 * down while airborne, and raises drag with speed.
 */
using UnityEngine;

public class AIThugCar : MonoBehaviour {
	public PickUpMarker _marker;
	public float velocityMagnitude;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public bool m_chase;
	public float inputSteer;
	public float inputTorque;
	public float speed = 2;

	float currentSpeed;

	public Transform currentThug;
	public AIFollowThug aIFT;


	 

	void Awake () {
	}
	void Start () {
		currentSpeed = speed; 
	}
	void Update () {
		// The car counts as airborne only when all four wheels are off the ground; AIFollowThug
		// then skips repathing and steering.
		if(!FrontLeftWheel.isGrounded && !FrontRightWheel.isGrounded && !BackLeftWheel.isGrounded && !BackRightWheel.isGrounded){
			aIFT._isGrounded = false;
			gameObject.rigidbody.AddRelativeForce(new Vector3(0,-25,0));
		} else {
			aIFT._isGrounded = true;
		}
		// Drag grows linearly with speed: at 50 units per second, drag is 0.2.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;

	}
}
