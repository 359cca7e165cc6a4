using UnityEngine;

namespace TELSALIA{
/// <summary>
/// Per-frame fade steps: each call moves a value by one frame of a fade that takes a_time seconds
/// over its whole range, and clamps so the value lands exactly on its limit (callers loop until the
/// value equals the target).
/// </summary>
public static class AnimUtilities {
	#region Cross Fades
	public static float CrossFadeUp(float a_value, float a_time) {
		return CrossFadeUpClamp(a_value, a_time, 1f);
	}
	
	public static float CrossFadeDown(float a_value, float a_time) {
		return CrossFadeDownClamp(a_value, a_time, 0f);
	}
	
	public static float CrossFadeUpClamp(float a_value, float a_time, float a_max) {
		float value = a_value + Time.deltaTime / a_time;
		return (value > a_max) ? a_max : value;
	}
	
	public static float CrossFadeDownClamp(float a_value, float a_time, float a_min) {
		float value = a_value - Time.deltaTime / a_time;
		return (value < a_min) ? a_min : value;
	}
	
	/// <summary>
	/// The step is a share of the range a_low..a_high, so crossing the whole range takes a_time.
	/// </summary>
	public static float CrossFadeUpClampBothPercent(float a_value, float a_time, float a_low, float a_high) {
		return Mathf.Clamp(a_value + (a_high - a_low) * Time.deltaTime / a_time, a_low, a_high);
	}
	
	public static float CrossFadeDownClampBothPercent(float a_value, float a_time, float a_low, float a_high) {
		return Mathf.Clamp(a_value - (a_high - a_low) * Time.deltaTime / a_time, a_low, a_high);
	}
	#endregion
	
	#region Transforms
	/// <summary>
	/// Puts dst's hierarchy in src's pose, matching children by name, and gives every rigidbody in
	/// dst the velocity with gravity on. A dst child with no same-named src child keeps its pose,
	/// and its children are skipped.
	/// </summary>
	public static void CopyTransformsRecurse(Transform a_src, Transform a_dst, Vector3 a_velocity) {
		if (a_dst.rigidbody != null) {
			a_dst.rigidbody.velocity = a_velocity;
			a_dst.rigidbody.useGravity = true;
		}
		
		a_dst.position = a_src.position;
		a_dst.rotation = a_src.rotation;
		
		foreach (Transform child in a_dst) {
			Transform curSrc = a_src.Find(child.name);
			if (curSrc) {
				CopyTransformsRecurse(curSrc, child, a_velocity);
			}
		}
	}
	#endregion
}
}
