// Stands in for the vehicle physics package's CarDamage, written from CollisionImpact: it gathers the dents of the
// car's collisions (by impact speed) and DoBounce springs them back.
using UnityEngine;

public class CarDamage : MonoBehaviour
{
	public float deformation;

	void OnCollisionEnter(Collision a_collision) { deformation += a_collision.relativeVelocity.magnitude; }

	public void DoBounce() { deformation = 0f; }
}
