using UnityEngine;

//For applying the glow system

public class GlowScript : MonoBehaviour {
	
	public Camera cam;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Needs a camera assigned; without one the material matrix is never set.
		if(cam)
		{
			Matrix4x4 cameraToWorld = cam.cameraToWorldMatrix;
			// Passes the world-to-camera matrix (inverse of camera-to-world) to the shared
			// material, so every renderer using that material sees it.
			renderer.sharedMaterial.SetMatrix("ViewIXf", cameraToWorld.inverse);	
		}
	}
}
