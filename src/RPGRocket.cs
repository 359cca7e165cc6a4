/*
 * Each frame this aims the spawn point at the player, and every two seconds it plays the shoot
 * animation and launches a rocket along a slightly jittered forward direction. The player
 * transform is read once in Start from the level manager, which must be a GameLevel. A 30-unit
 * raycast toward the player's lead point only logs whether the player is in line.
 */
using UnityEngine;

public class RPGRocket : MonoBehaviour
{
	private Transform PlayerCar;

	public GameObject projectile;

	public Transform spawnPoint;

	private float projectileForce = 1000f;

	private float projectileLifetime = -1f;

	public LayerMask collidableLayers = -1;

	public float delay;

	public Animation thugAnimation;

	private void Start()
	{
		PlayerCar = (GameManager.levelManager as GameLevel).playerRef.transform;
		thugAnimation["Thug_DriveBazookaShoot_02"].layer = 1;
		thugAnimation["Thug_DriveBazookaShoot_02"].wrapMode = WrapMode.Once;
	}

	private void Update()
	{
		Vector3 leadPoint = PlayerCar.rigidbody.velocity * Time.deltaTime + PlayerCar.position;
		Vector3 toLeadPoint = leadPoint - spawnPoint.position;
		// The spread is up to 0.2 degrees either way; at the maximum, 0.2 times Mathf.Deg2Rad is
		// about 0.0035 radians.
		float spreadAngle = Random.Range(-1f, 1f) * 0.2f;
		spreadAngle *= Mathf.Deg2Rad;
		spawnPoint.transform.LookAt(PlayerCar);
		Vector3 forward = spawnPoint.transform.forward;
		// This rotates forward by the spread about z, then about y using the updated x, giving a
		// small random tilt.
		float x = forward.x * Mathf.Cos(spreadAngle) - forward.y * Mathf.Sin(spreadAngle);
		float y = forward.y * Mathf.Cos(spreadAngle) + forward.x * Mathf.Sin(spreadAngle);
		forward.x = x;
		forward.y = y;
		float z = forward.z * Mathf.Cos(spreadAngle) - forward.x * Mathf.Sin(spreadAngle);
		x = forward.z * Mathf.Sin(spreadAngle) + forward.x * Mathf.Cos(spreadAngle);
		forward.z = z;
		forward.x = x;
		if (projectile != null && Time.time > delay)
		{
			// A launch at Time.time 5 blocks the next until after 7.
			delay = Time.time + 2f;
			thugAnimation.Play("Thug_DriveBazookaShoot_02");
			GameObject rocket = (GameObject)Instantiate(projectile, spawnPoint.position, spawnPoint.transform.rotation);
			if (projectileForce > 0f)
			{
				rocket.rigidbody.AddForce(forward * projectileForce);
			}
			// With the default lifetime of -1, the rocket is never destroyed here; only a positive
			// value schedules its removal.
			if (projectileLifetime > 0f)
			{
				Destroy(rocket, projectileLifetime);
			}
		}
		RaycastHit hit;
		if (Physics.Raycast(spawnPoint.position, toLeadPoint, out hit, 30f, collidableLayers))
		{
			if (hit.collider.transform == PlayerCar)
			{
				Debug.Log("RPG hit the PlayerCar");
			}
			else
			{
				Debug.Log("RPG did not hit the playerCar");
			}
		}
	}
}
