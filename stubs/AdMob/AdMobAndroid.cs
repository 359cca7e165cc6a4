// Stands in for the AdMob Android plugin, the ad service the game's Android build shows its banner through.
// It shows nothing: it records what it was asked (the publisher id, the banner now up, its anchor and where, the
// refreshes) and reports a screen density of 1.
using UnityEngine;

public enum AdMobAndroidAd { TOP_LEFT }

public static class AdMobAndroid
{
	public static string publisherId;
	/// <summary>Where the banner now up was asked for, from its anchor; null while none is up.</summary>
	public static Vector2? banner;
	public static AdMobAndroidAd anchor;
	public static int refreshes;

	/// <summary>Starts a session: what an earlier one was asked is dropped.</summary>
	public static void init(string a_publisherId) { publisherId = a_publisherId; banner = null; refreshes = 0; }
	public static float getScreenDensity() { return 1f; }
	public static void createBanner(AdMobAndroidAd a_anchor, float a_x, float a_y) { anchor = a_anchor; banner = new Vector2(a_x, a_y); }
	public static void refreshAd() { refreshes++; }
	public static void destroyBanner() { banner = null; }
}
