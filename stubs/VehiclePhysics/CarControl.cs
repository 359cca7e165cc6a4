// Stands in for the vehicle physics package's CarControl, the per-car driver script, written from the game's use:
// CarInput and the chasers feed its steer, motor, brake, handbrake and gear inputs, and it drives the car's body.
// Each physics step the motor pushes along the gear's direction (only a push along the motion is capped at maxSpeed),
// the brakes slow the car, steering turns it in proportion to its speed, and the wheels' sideways grip (CarWheel)
// takes away the sideways slide.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public float steerInput;
	public float motorInput;
	public float brakeInput;
	public float handbrakeInput;
	public int gearInput = 1;
	public float m_Speed;

	public float motorAcceleration = 10f;
	public float brakeDeceleration = 20f;
	public float maxSpeed = 40f;
	public float steerRate = 60f;
	public float fullGrip = 800f;

	void FixedUpdate()
	{
		Rigidbody body = rigidbody;
		float dt = Time.fixedDeltaTime;
		float speed = Vector3.Dot(body.velocity, transform.forward);
		Vector3 slide = body.velocity - transform.forward * speed;
		float forwardGrip = 1f, sidewaysGrip = 1f;
		CarWheel[] wheels = GetComponentsInChildren<CarWheel>();
		if (wheels.Length > 0)
		{
			forwardGrip = sidewaysGrip = 0f;
			foreach (CarWheel wheel in wheels)
			{
				forwardGrip += Mathf.Clamp01(wheel.forwardFriction.grip / fullGrip) / wheels.Length;
				sidewaysGrip += Mathf.Clamp01(wheel.sidewaysFriction.grip / fullGrip) / wheels.Length;
			}
		}
		float push = (gearInput < 0 ? -1f : 1f) * motorInput * motorAcceleration * forwardGrip * dt;
		if (push * speed <= 0f || Mathf.Abs(speed) < maxSpeed)
			speed += push;
		float braking = System.Math.Max(brakeInput, handbrakeInput) * brakeDeceleration * forwardGrip * dt;
		speed = Mathf.Abs(speed) <= braking ? 0f : speed - System.Math.Sign(speed) * braking;
		transform.Rotate(new Vector3(0f, steerInput * steerRate * Mathf.Clamp(speed / 10f, -1f, 1f) * dt, 0f));
		body.velocity = transform.forward * speed + slide * (1f - sidewaysGrip);
		m_Speed = body.velocity.magnitude;
	}
}
