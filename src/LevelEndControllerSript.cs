using UnityEngine;

/// <summary>
/// Has no behaviour. Both methods are empty.
/// </summary>
public class LevelEndControllerSript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
