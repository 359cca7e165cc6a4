/*
 * Hides the AutoRPG at start; any collider entering the trigger shows it and its target, turned to
 * this object's rotation.
 */
using UnityEngine;

public class DetroyingCopCar : MonoBehaviour
{
	public AutoRPG aRpg;

	private void Start()
	{
		aRpg.gameObject.SetActiveRecursively(false);
	}

	private void OnTriggerEnter(Collider collision)
	{
		aRpg.gameObject.SetActiveRecursively(true);
		aRpg.m_target.gameObject.active = true;
		aRpg.m_target.transform.rotation = transform.rotation;
	}
}
