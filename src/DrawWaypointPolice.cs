/*
 * Draws a radius-2 sphere gizmo at this object's position and at every descendant transform.
 */
using UnityEngine;

public class DrawWaypointPolice : MonoBehaviour {

	
	void OnDrawGizmos()
	{
			Transform[] myWaypointPosition ;
			myWaypointPosition = this.gameObject.GetComponentsInChildren<Transform>() ;
			
			foreach (Transform waypoints in myWaypointPosition)
			{
				Gizmos.DrawSphere (waypoints.position,2);
			}
	}
}
