using UnityEngine;



public class WheelVisualData
{
    // Track suspension height
    public float colliderOffset = 0.0f;

    // Track skidmark position
    public float skidmarkOffset = 0.0f;

    public int lastSkidmark = -1;

    // where we hit the body in world units
    // hit.forwardSlip * groundspeed (from AI)
    public Vector3 wheelVelocity = Vector3.zero;

    // where we hit the body relative to car
    // hit.forwardSlip * groundspeed = forward ground speed
    // hit.sidewaysSlip * groundspeed = sideways ground speed
    public Vector3 groundSpeed = Vector3.zero;

    public float skidmarkTime = 0.0f;

    public float skidSmokeIntensity = 0.0f;
    /// <summary>
    /// Time.time is read when the object is constructed, so smoke timing starts from creation.
    /// </summary>
    public float skidSmokeTime = Time.time;
    public Vector3 skidSmokePos = Vector3.zero;

}
