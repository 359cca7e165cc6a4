/*
 * Deactivates this object and all its children as soon as it starts.
 */
using UnityEngine;

public class ShootingTramInitialize : MonoBehaviour
{
	private void Start()
	{
		gameObject.SetActiveRecursively(false);
	}
}
