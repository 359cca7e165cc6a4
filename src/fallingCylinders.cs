/*
 * Keeps all child rigidbodies kinematic with mass 3000 until active is set. Then, in one frame, it
 * releases them all and pushes each along its local x axis with an impulse of mass/10, which is
 * 300, and clears active.
 */
using UnityEngine;

public class fallingCylinders : MonoBehaviour {

	public bool active;
	private Rigidbody[] rigids;
	
	void Start () 
	{
		rigids = GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody rigid in rigids)
		{
			rigid.isKinematic = true;
			rigid.mass = 3000;
		}
	}
	
	void Update () 
	{
		if (!active)
		{
			return;
		}
		foreach (Rigidbody rigid in rigids)
		{
			rigid.isKinematic = false;
			rigid.AddRelativeForce(Vector3.right*rigid.mass/10,ForceMode.Impulse);
			active = false;
		}
	}
}
