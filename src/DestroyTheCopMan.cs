/*
 * Destroys the parent object whenever any collider leaves this trigger.
 */
using System;
using UnityEngine;

public class DestroyTheCopMan : MonoBehaviour
{
	private void OnTriggerExit(Collider a_collider)
	{
		Destroy(transform.parent.gameObject);
	}
}
