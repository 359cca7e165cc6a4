using UnityEngine;

/// <summary>
/// Camera blast auto destruct.
/// </summary>
public class CameraBlastAutoDestruct : MonoBehaviour {
	
	public float timeToLive = 2;
	
	void Start () {
		// Destroys the whole object timeToLive seconds after it spawns, 2 by default.
		Object.Destroy(gameObject,timeToLive);
	}
}
