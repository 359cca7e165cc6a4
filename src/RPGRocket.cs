using System;
using UnityEngine;

/// <summary>
/// Fires a force-driven rocket at the player every 2 seconds, with a random spread of up to 0.2
/// degrees.
/// </summary>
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
		// This assumes the level manager is a GameLevel, because the player is read from it only
		// once, at start.
		this.PlayerCar = (GameManager.levelManager as GameLevel).playerRef.transform;
		this.thugAnimation["Thug_DriveBazookaShoot_02"].layer = 1;
		this.thugAnimation["Thug_DriveBazookaShoot_02"].wrapMode = WrapMode.Once;
	}

	private void Update()
	{
		Vector3 b = this.PlayerCar.rigidbody.velocity * Time.deltaTime;
		Vector3 b2 = b + this.PlayerCar.position;
		Vector3 vector = b2 - this.spawnPoint.position;
		float num = UnityEngine.Random.Range(-1f, 1f);
		float num2 = num * 0.2f;
		num2 *= 0.0174532924f;
		this.spawnPoint.transform.LookAt(this.PlayerCar);
		Vector3 forward = this.spawnPoint.transform.forward;
		float x = forward.x * Mathf.Cos(num2) - forward.y * Mathf.Sin(num2);
		float y = forward.y * Mathf.Cos(num2) + forward.x * Mathf.Sin(num2);
		forward.x = x;
		forward.y = y;
		// This second rotation uses the x already rotated above, so the spread is applied in
		// sequence, not at the same time.
		float z = forward.z * Mathf.Cos(num2) - forward.x * Mathf.Sin(num2);
		x = forward.z * Mathf.Sin(num2) + forward.x * Mathf.Cos(num2);
		forward.z = z;
		forward.x = x;
		// delay is public, so a value set in the inspector holds back the first shot until
		// Time.time passes it.
		if (this.projectile != null && Time.time > this.delay)
		{
			this.delay = Time.time + 2f;
			this.thugAnimation.Play("Thug_DriveBazookaShoot_02");
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.projectile, this.spawnPoint.position, this.spawnPoint.transform.rotation);
			if (this.projectileForce > 0f)
			{
				gameObject.rigidbody.AddForce(forward * this.projectileForce);
			}
			// projectileLifetime is -1, so the rocket is never destroyed by time here.
			if (this.projectileLifetime > 0f)
			{
				UnityEngine.Object.Destroy(gameObject, this.projectileLifetime);
			}
		}
		RaycastHit hit = default(RaycastHit);
		if (Physics.Raycast(this.spawnPoint.position, vector, out hit, 30f, this.collidableLayers))
		{
			if (hit.collider.transform == this.PlayerCar)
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
