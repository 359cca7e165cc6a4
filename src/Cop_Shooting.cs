/*
 * Each frame this aims a spawn point at the parent of the AIFollowCop's first target. While
 * m_isActive is true, it fires a projectile from that point at most once every 0.2 seconds. Firing
 * plays a one-shot animation, and the bullet gets its velocity by message, not by force. Shooting
 * stays off until something else sets m_isActive, as EscapeCop does after its wait.
 */
using UnityEngine;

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
		m_isActive = false;
		// Layer 1 lets the shoot clip play over base-layer clips, and WrapMode.Once stops it after
		// one pass, so each shot replays it.
		thugAnimation["Thug_DriveBazookaShoot_02"].layer = 1;
		thugAnimation["Thug_DriveBazookaShoot_02"].wrapMode = WrapMode.Once;
	}

	private void Update()
	{
		// This is read again every frame, so the aim follows whatever the first target is parented
		// to at that moment.
		PlayerCar = aiFollowCop.target[0].transform.parent;
		// This aims one frame ahead: position plus velocity times frame time, e.g. 20 units per
		// second at 0.02 s adds 0.4 units.
		Vector3 shotDirection = PlayerCar.rigidbody.velocity * Time.deltaTime + PlayerCar.position - spawnPoint.position;
		float spread = Random.Range(-1f, 1f) * 0.5f;
		// The random spread of up to 0.5 degrees is turned into radians, e.g. 1 * 0.5 *
		// Mathf.Deg2Rad is about 0.0087.
		spread *= Mathf.Deg2Rad;
		spawnPoint.transform.LookAt(PlayerCar);
		Vector3 forward = spawnPoint.transform.forward;
		float x = forward.x * Mathf.Cos(spread) - forward.y * Mathf.Sin(spread);
		float y = forward.y * Mathf.Cos(spread) + forward.x * Mathf.Sin(spread);
		forward.x = x;
		forward.y = y;
		float z = forward.z * Mathf.Cos(spread) - forward.x * Mathf.Sin(spread);
		x = forward.z * Mathf.Sin(spread) + forward.x * Mathf.Cos(spread);
		forward.z = z;
		forward.x = x;
		if (projectile != null)
		{
			if (Time.time > delay && m_isActive)
			{
				// When firing, the direction becomes the spawn point's forward after LookAt, so
				// the bullet and the raycast below use the straight aim, not the lead point.
				shotDirection = spawnPoint.forward;
				// A shot at Time.time 3.0 blocks the next one until after 3.2.
				delay = Time.time + 0.2f;
				thugAnimation.Play("Thug_DriveBazookaShoot_02");
				GameObject bullet = (GameObject)Instantiate(projectile, spawnPoint.position, spawnPoint.transform.rotation);
				// The velocity, forward times m_BulletSpeed (40 by default), goes to a FireBullet
				// receiver; a prefab without one just ignores it.
				bullet.SendMessage("FireBullet", shotDirection * m_BulletSpeed, SendMessageOptions.DontRequireReceiver);
			}
		}
		RaycastHit hit;
		// This tests up to 30 units along the shot direction against collidableLayers (-1, every
		// layer, by default) and only logs the result.
		if (Physics.Raycast(spawnPoint.position, shotDirection, out hit, 30f, collidableLayers))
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
