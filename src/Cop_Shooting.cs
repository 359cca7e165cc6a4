using System;
using UnityEngine;

/// <summary>
/// Aims at the car that aiFollowCop targets and fires quickly once m_isActive is set; it starts
/// false so the cop only follows before it shoots.
/// </summary>
public class Cop_Shooting : MonoBehaviour
{
	public Transform PlayerCar;

	public GameObject projectile;

	public Transform spawnPoint;

	public AIFollowCop aiFollowCop;

	private float projectileForce = 5000f;

	private float projectileLifetime = -1f;

	public LayerMask collidableLayers = -1;

	private float delay;

	public Animation thugAnimation;

	public float m_BulletSpeed = 40f;

	public bool m_isActive;

	private void Start()
	{
		this.m_isActive = false;
		this.thugAnimation["Thug_DriveBazookaShoot_02"].layer = 1;
		this.thugAnimation["Thug_DriveBazookaShoot_02"].wrapMode = WrapMode.Once;
	}

	private void Update()
	{
		// The player car is re-read every frame from the parent of the follow target, so a change
		// of target also changes the shooting target.
		this.PlayerCar = this.aiFollowCop.target[0].transform.parent;
		Vector3 b = this.PlayerCar.rigidbody.velocity * Time.deltaTime;
		Vector3 b2 = b + this.PlayerCar.position;
		Vector3 vector = b2 - this.spawnPoint.position;
		float num = UnityEngine.Random.Range(-1f, 1f);
		float num2 = num * 0.5f;
		// The random spread of up to 0.5 degrees is turned into radians, e.g. 1 * 0.5 *
		// 0.0174532924 is about 0.0087.
		num2 *= 0.0174532924f;
		this.spawnPoint.transform.LookAt(this.PlayerCar);
		Vector3 forward = this.spawnPoint.transform.forward;
		float x = forward.x * Mathf.Cos(num2) - forward.y * Mathf.Sin(num2);
		float y = forward.y * Mathf.Cos(num2) + forward.x * Mathf.Sin(num2);
		forward.x = x;
		forward.y = y;
		float z = forward.z * Mathf.Cos(num2) - forward.x * Mathf.Sin(num2);
		x = forward.z * Mathf.Sin(num2) + forward.x * Mathf.Cos(num2);
		forward.z = z;
		forward.x = x;
		if (this.projectile != null)
		{
			// A shot happens at most once every 0.2 seconds, and only after EscapeCop has set
			// m_isActive.
			if (Time.time > this.delay && this.m_isActive)
			{
				// The shot goes along the spawn point's forward direction after LookAt, not along
				// the computed lead vector or the spread vector.
				vector = this.spawnPoint.forward;
				this.delay = Time.time + 0.2f;
				this.thugAnimation.Play("Thug_DriveBazookaShoot_02");
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.projectile, this.spawnPoint.position, this.spawnPoint.transform.rotation);
				// The bullet receives its velocity through FireBullet, and DontRequireReceiver
				// keeps a prefab without that method from logging an error.
				gameObject.SendMessage("FireBullet", vector * this.m_BulletSpeed, SendMessageOptions.DontRequireReceiver);
			}
		}
		// This raycast only writes log output; it does not change whether or where the cop shoots.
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
