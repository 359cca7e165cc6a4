using UnityEngine;

/// <summary>
/// Has no behaviour; adding it changes nothing.
/// </summary>
public class InputSwitcher : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
