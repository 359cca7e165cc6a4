using UnityEngine;

/// <summary>
/// Drives a thug car like the player's CarControl; the chasers steer it through setSteer, setMotor
/// and SetBrake, and read its speed.
/// </summary>
public class Thug_CarControl : CarControl
{
	#region Public methods
	/// <summary>
	/// Steer input from -1 (left) to 1 (right).
	/// </summary>
	public virtual void setSteer(float a_steer)
	{
		steerInput = a_steer;
	}

	public void setMotor(float a_motor)
	{
		motorInput = a_motor;
	}

	public void SetBrake(float a_brake)
	{
		brakeInput = a_brake;
	}

	public float GetSpeed()
	{
		return m_Speed;
	}
	#endregion
}
