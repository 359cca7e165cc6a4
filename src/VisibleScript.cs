/*
 * Declares an empty OnBecameVisible handler, so it has no effect.
 */
using UnityEngine;


public class VisibleScript : MonoBehaviour {

	void OnBecameVisible()
	{
	}
}
