/*
 * Marks an AI's target point. It removes the point's collider in play mode and draws an editor
 * gizmo showing whether the parent has an AIController.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TargetPointBehaviour : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
		// ExecuteInEditMode makes Awake run in the editor too, so this check keeps the collider
		// there.
		if(Application.isPlaying)
		{
			if(gameObject.collider != null)
			{

				Destroy(gameObject.collider);
			}
		}
	}

	public void OnDrawGizmos()
	{
		if(!Application.isPlaying)
		{
			if(gameObject.transform.parent.GetComponent<AIController>() != null)
			{
				Gizmos.color = Color.green;
				AIController ai = gameObject.transform.parent.GetComponent<AIController>();
				Debug.DrawRay(transform.position, -Vector3.up * ai.targetPointHeight, Color.red);
			}
			else
			{
				Gizmos.color = Color.red;
			}
			Gizmos.DrawWireSphere(gameObject.transform.position, 0.1f);
		}
	}
}
