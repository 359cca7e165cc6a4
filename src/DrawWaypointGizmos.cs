/*
 * In the editor, draws a one-unit cube at this object and at every descendant transform.
 */
using UnityEngine;

public class DrawWaypointGizmos : MonoBehaviour 
{
	
	void OnDrawGizmos()
	{
			Transform[] myWaypointPosition ;
			myWaypointPosition = this.gameObject.GetComponentsInChildren<Transform>() ;
			
			foreach (Transform waypoints in myWaypointPosition)
			{
				Gizmos.DrawCube (waypoints.position, new Vector3 (1, 1, 1));
			}
	}
}
