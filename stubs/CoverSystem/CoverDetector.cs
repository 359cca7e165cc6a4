// Stands in for the cover-detection part of the cover system package the game kept under
// Assets/CoverSystem (not in this repository). The game only calls ResetCoverObjectsCache when a
// level ends, to drop the cover objects found in the scene being left; nothing here detects or
// caches cover, so there is nothing to drop.
namespace Assets.CoverSystem.CoverSystem.CoverUser.Detection
{
	public class CoverDetector
	{
		public static void ResetCoverObjectsCache()
		{
		}
	}
}
