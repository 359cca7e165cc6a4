using UnityEngine;

public class RocketShoot : MonoBehaviour
{
	public GameObject CopShoot;

	public Transform SpawnPoint1;

	public Transform SpawnPoint2;

	private GameObject m_shooter;

	private Transform m_player;

	private void Start()
	{
		m_player = (GameManager.levelManager as GameLevel).playerRef.transform;
	}

	/// <summary>
	/// Spawns the shooter at the spawn point farther from the player. Each entry replaces the
	/// shooter spawned before, and an exit destroys the one there is.
	/// </summary>
	public void OnTriggerEnter(Collider collision)
	{
		Destroy(m_shooter);
		float distanceToSpawn2 = Vector3.Distance(m_player.position, SpawnPoint2.position);
		float distanceToSpawn1 = Vector3.Distance(m_player.position, SpawnPoint1.position);
		if (distanceToSpawn2 > distanceToSpawn1)
		{
			m_shooter = (GameObject)Instantiate(CopShoot, SpawnPoint2.position, SpawnPoint2.rotation);
		}
		else
		{
			m_shooter = (GameObject)Instantiate(CopShoot, SpawnPoint1.position, SpawnPoint1.rotation);
		}
	}

	public void OnTriggerExit(Collider collision)
	{
		Destroy(m_shooter);
	}
}
