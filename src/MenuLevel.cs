/*
 * Base class for menu scenes; the sealed CanPause returns false, so no menu can pause.
 */
using UnityEngine;

public abstract class MenuLevel : LevelManager {
	#region Unity Level Manager
	public override void Awake() {
		base.Awake();
		Debug.Log("MenuLevel awake");
	}
	#endregion
	
	public sealed override bool CanPause() {
		return false;
	}
	
}
