using UnityEngine;

/// <summary>
/// Removes only this component on the first trigger entry of any collider. The flag in Update never
/// changes state.
/// </summary>
public class StartDialogs : MonoBehaviour {
	
	private bool Triggered = false;
	public TutorialMassageManager tutMan;
	// Use this for initialization
	void Start () {
		
	}
	
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="a_collider">A_collider.</param>
	void OnTriggerEnter(Collider a_collider) {
		
		GameObject.Destroy(this);
	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(Triggered){
		}else{
			Triggered=false;	
		}
	}
}
