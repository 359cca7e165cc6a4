/*
 * Drives a car forward on its two front wheel colliders with a simple automatic gearbox. Each
 * frame Update sets drag from speed, derives engine RPM from the front wheels, lets ShiftGears
 * pick a gear, then applies torque and steering. GearRatio must hold at least one entry, and
 * CurrentGear must index into it.
 */
using UnityEngine;

public class AIChaseCar : MonoBehaviour {
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;

	private float EngineRPM;
	public float EngineTorque = 500.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;

	public float[] GearRatio;
	public int CurrentGear;

	private float inputSteer;
	private float inputTorque;
	
	// Use this for initialization
	void Start () {
		rigidbody.centerOfMass = new Vector3(0,-1.5f,0);
	}
	

	void Update () {
		
		//drag coefficient
		rigidbody.drag = rigidbody.velocity.magnitude/250;

		
		//calculate engine rpm based on front wheel rpm
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * (GearRatio[CurrentGear]);
		ShiftGears();
		//using acceleration so constantly accelerate
		inputSteer = 0; 
		
		
		// inputSteer is reset to 0 just above, so this branch always selects full torque.
		if(Mathf.Abs(inputSteer) < 0.5f )
		{
			inputTorque = 1;
		}
		else
		{
			inputTorque = 0;
		}
		


		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;

		FrontLeftWheel.steerAngle = 10 * inputSteer;
		FrontRightWheel.steerAngle = 10 * inputSteer;

	
	}
	

	void ShiftGears () {
		int AppropriateGear;
		if (EngineRPM >= MaxEngineRPM)
		{
			AppropriateGear = CurrentGear;
			
			for ( int i = 0; i < GearRatio.Length; i ++ ) {
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM )
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		if (EngineRPM <= MinEngineRPM)
		{
			AppropriateGear = CurrentGear;
			
			for ( int j = GearRatio.Length-1; j >= 0; j -- ) {
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM )
				{
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
}
