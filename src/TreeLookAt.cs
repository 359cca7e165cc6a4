using UnityEngine;

/// <summary>
/// This script (also called "Billboard" code) causes the attached 
/// object (most likely a tree image) to withstand camera rotation.
/// </summary>
public class TreeLookAt : MonoBehaviour 
{
	public Camera cameraToLookAt;
	
	public Vector3 Rotations;

	public Transform[] trees;

	void Awake()
	{
		// Set in Awake, so any value entered in the Inspector is replaced.
		Rotations = new Vector3(0,90,0);
	}
	
	void Update ()
	{
		AllTreeRotation();
	}
	
	private void AllTreeRotation()
	{
		for(int i = 0; i < trees.Length ; i++)
		{
			if(trees[i].renderer != null)
			{
				// Zeroing x and z keeps only the height gap, so the look target sits level with
				// the tree and trees turn about y only.
				Vector3 billPos = cameraToLookAt.transform.position - trees[i].transform.position;
				billPos.x = billPos.z = 0;
				trees[i].transform.LookAt(cameraToLookAt.transform.position - billPos);

				// The 90 degree y turn fixes the facing of the tree image after LookAt.
				trees[i].transform.Rotate(Rotations);
			}
		}
	}
}
