using UnityEngine;

/// <summary>
/// Ends its sequence as soon as it starts, provided endSequence is set and a sequence is assigned.
/// </summary>
public class SylvesterRunsOutController : MonoBehaviour {
	
	
	
	//action--> cameraObject,currentSequence, endSequece
	public GameSequence currentSequence;
	public bool endSequence;
	
	// Use this for initialization
	void Start () {
		Debug.Log("Sylvester runs out");
		EndSequence();
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		
	}
	
	/// <summary>
	/// Ends the sequence.
	/// </summary>
	private void EndSequence(){
		if(endSequence && currentSequence != null)
		{
			Debug.Log("END Sequence");	
			currentSequence.TriggerSequenceEnd(true);	
		}
	}
}
