using UnityEngine;

/// <summary>
/// Unity still calls the empty Start and Update while this is enabled.
/// </summary>
public class ProfileManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
