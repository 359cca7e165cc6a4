using UnityEngine;

/// <summary>
/// HUD text of mission events that the pickup steps of the car levels hold.
/// </summary>
public class GUIEvents : MonoBehaviour
{
}
