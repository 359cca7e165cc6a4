using System;
using UnityEngine;

public class RocketShoot : MonoBehaviour
{
	public GameObject CopShoot;

	public Transform SpawnPoint1;

	public Transform SpawnPoint2;

	private GameObject m_Object;

	private Transform m_player;

	private void Start()
	{
		this.m_player = (GameManager.levelManager as GameLevel).playerRef.transform;
	}

	/// <summary>
	/// Spawns the shooter at the spawn point farther from the player. Each entry replaces the
	/// shooter spawned before, and an exit destroys the one there is.
	/// </summary>
	public void OnTriggerEnter(Collider collision)
	{
		UnityEngine.Object.Destroy(this.m_Object);
		float num = Vector3.Distance(this.m_player.position, this.SpawnPoint2.position);
		float num2 = Vector3.Distance(this.m_player.position, this.SpawnPoint1.position);
		if (num > num2)
		{
			this.m_Object = (GameObject)UnityEngine.Object.Instantiate(this.CopShoot, this.SpawnPoint2.position, this.SpawnPoint2.rotation);
		}
		else
		{
			this.m_Object = (GameObject)UnityEngine.Object.Instantiate(this.CopShoot, this.SpawnPoint1.position, this.SpawnPoint1.rotation);
		}
	}

	public void OnTriggerExit(Collider collision)
	{
		UnityEngine.Object.Destroy(this.m_Object);
	}
}
