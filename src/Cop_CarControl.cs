using UnityEngine;

/// <summary>
/// Drives a cop car like a thug car, with steerMax (degrees, 45 at full lock) limiting how hard
/// it steers.
/// </summary>
public class Cop_CarControl : Thug_CarControl
{
	#region members
	public float steerMax = 45f;
	#endregion

	#region Public methods
	public override void setSteer(float a_steer)
	{
		steerInput = a_steer * steerMax / 45f;
	}
	#endregion
}
