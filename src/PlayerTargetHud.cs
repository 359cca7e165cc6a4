using UnityEngine;

/// <summary>
/// The hero's aiming HUD: shown while isActive, and snaps the aim to targets while snappingActive.
/// </summary>
public class PlayerTargetHud : MonoBehaviour
{
	public bool isActive = true;
	public bool snappingActive = true;
}
