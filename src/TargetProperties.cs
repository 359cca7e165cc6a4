/*
 * Holds what an AI knows of its target: squared distance, positions, angles and sight flags, with
 * isAlive starting true.
 */
using UnityEngine;

public class TargetProperties 
{
	
	public float sqrDistance;
	public Vector3 lastVisiblePosition = Vector3.zero;
	public Vector3 currentPosition = Vector3.zero;
	public float angle;
	public float angleYNormalized;
	public bool freeSight;
	public bool isAlive = true;
	public bool wasInViewField;
}
