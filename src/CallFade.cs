using UnityEngine;

/// <summary>
/// Persists across scene loads and starts a white fade through FadingLevel as soon as it wakes.
/// </summary>
public class CallFade : MonoBehaviour {

	private FadingLevel fader;
	void Awake () 
	{
		DontDestroyOnLoad(gameObject);
		fader = GetComponent<FadingLevel>();
		fader.FaderInGame(Color.white, 10f, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
