using UnityEngine;

/// <summary>
/// Third-person input read by the control modes.
/// </summary>
public static class InputTps
{
	/// <summary>
	/// True while the level's fire button is held.
	/// </summary>
	public static bool fireOrNotFireNew {
		get { return GameManager.inputManager != null && GameManager.inputManager.getButton(GameButton.Fire1); }
	}
}
