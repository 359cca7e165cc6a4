/*
 * Makes a chasing thug fire projectiles at the player car. After m_startDelay seconds, Update runs
 * each frame: it takes the player car as the parent of aiFollowThug's first target, aims the spawn
 * point at it and tilts that aim by a small random angle. At most once every 5 s it plays the
 * bazooka animation and launches a projectile along the tilted direction.
 */
using UnityEngine;
using System.Collections;


public class ThugCar_Shooting : MonoBehaviour {
	
	public Transform PlayerCar;
	private float projectileForce = 1000;
	private float projectileLifetime = -1;
	public GameObject projectile;
	public Transform spawnPoint;
	public LayerMask collidableLayers = -1;
	public AIFollowThug aiFollowThug;
	public float m_startDelay = 4f;
	
	public bool isInFront;
	private float delay;
	public Animation thugAnimation;
	
	public GUIDamage guiDamage;

	// Use this for initialization
	void Start () 
	{
		isInFront = true;
		thugAnimation["Thug_DriveBazookaShoot_02"].layer=1;
		thugAnimation["Thug_DriveBazookaShoot_02"].wrapMode = WrapMode.Once;
		StartCoroutine(StartDelay());
	}
	
	IEnumerator StartDelay()
	{
		yield return new WaitForSeconds(m_startDelay);
		isInFront = false;
	}
	
	void Update () 
	{
		if(isInFront)
		{
			return;
		}
		RaycastHit hit; 
		
		PlayerCar = aiFollowThug.target[0].transform.parent;	
		Vector3 playerPos = PlayerCar.rigidbody.velocity*Time.time;
		Vector3 playerOffset = playerPos + PlayerCar.position;
		Vector3 direction = playerOffset - spawnPoint.position;
		
		float randomAngle = Random.Range(-1.0f,1.0f);
		
		// randomAngle in [-1, 1] times 0.2 gives at most 0.2 degrees, converted to radians next.
		float rotationValue = randomAngle*0.2f; // this 0.2f value serves to determine the angle of rotation deviation to the car
		
		rotationValue *= (Mathf.PI/180);
		
		spawnPoint.transform.LookAt(PlayerCar);
		
		Vector3 dir = spawnPoint.transform.forward;
			
		// Rotates the aim about the z axis and then about the y axis by the same angle; the second
		// step uses the already updated dir.x.
		float xComp = dir.x* Mathf.Cos(rotationValue)-dir.y*Mathf.Sin(rotationValue);
		float yComp = dir.y* Mathf.Cos(rotationValue)+dir.x*Mathf.Sin(rotationValue);
		dir.x = xComp;
		dir.y = yComp;
		float zComp = dir.z*Mathf.Cos(rotationValue) - dir.x*Mathf.Sin(rotationValue);
		xComp = dir.z*Mathf.Sin(rotationValue) + dir.x*Mathf.Cos(rotationValue);
		dir.z = zComp;
		dir.x = xComp;
		
		// *****SHOOTING
		
		if ( projectile != null && Time.time > delay)
		{
			delay = Time.time + 5f; // projectile delay
			
			thugAnimation.Play("Thug_DriveBazookaShoot_02");// plays Thug_DriveBazookaShoot_02 animation upon shooting no matter what the length of the animation
			
			GameObject clone = (GameObject) Instantiate (projectile, spawnPoint.position, spawnPoint.transform.rotation);
			if ( projectileForce > 0)
			{
				clone.rigidbody.AddForce(dir * projectileForce);
			}
			
			// With the default lifetime of -1 this branch is skipped and the clone is not
			// destroyed here.
			if ( projectileLifetime > 0)
			{
				Destroy(clone, projectileLifetime);
			}
			
		}
		
		// ***** RAY CASTING
		if (Physics.Raycast(spawnPoint.position, direction, out hit, 30, collidableLayers))
		{
			if(hit.collider.gameObject == PlayerCar)
			{
			}
		}
	}
}
