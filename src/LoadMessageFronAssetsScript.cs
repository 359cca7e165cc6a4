using UnityEngine;

/// <summary>
/// Only logs at start. The message manager field is never read.
/// </summary>
public class LoadMessageFronAssetsScript : MonoBehaviour {
	
	
	public TutorialMassageManager MessageManager;
	// Use this for initialization
	void Start () {
		Debug.Log("Message Loadede");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
