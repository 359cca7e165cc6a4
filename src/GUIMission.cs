using UnityEngine;

/// <summary>
/// HUD text of the current mission that the timed steps of the car levels hold.
/// </summary>
public class GUIMission : MonoBehaviour
{
}
