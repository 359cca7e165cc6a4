/*
 * Its only method, Start, is empty, and it has no fields.
 */
using UnityEngine;

public class HudDamage : MonoBehaviour {

	void Start () {
	}
}
