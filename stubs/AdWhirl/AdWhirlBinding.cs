// Stands in for the AdWhirl iOS plugin's binding, the ad service the game's iOS build shows its banner through.
// It shows nothing: it records what it was asked (the publisher id, the banner now up and where, the orientation).
using UnityEngine;

public static class AdWhirlBinding
{
	public static string publisherId;
	/// <summary>Where the banner now up was asked for; null while none is up.</summary>
	public static Vector2? banner;
	public static DeviceOrientation orientation;

	/// <summary>Starts a session: what an earlier one was asked is dropped.</summary>
	public static void init(string a_publisherId) { publisherId = a_publisherId; banner = null; orientation = DeviceOrientation.Unknown; }
	public static void createBanner(float a_x, float a_y) { banner = new Vector2(a_x, a_y); }
	public static void rotateToOrientation(DeviceOrientation a_orientation) { orientation = a_orientation; }
	public static void destroyBanner() { banner = null; }
}
