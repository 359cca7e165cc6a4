using UnityEngine;

/// <summary>
/// The hero's walk and idle animation driver; modes that animate the hero themselves turn it off.
/// </summary>
public class PlayerLocomotion : MonoBehaviour
{
	public bool isEnabled = true;
}
