using UnityEngine;
using System.Collections;

public class StreetLightDestroy : MonoBehaviour 
{
	/// <summary>
	/// Start runs as a coroutine, waiting twenty seconds of scaled game time before destroying this
	/// object.
	/// </summary>
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(20f);
		Destroy(this.gameObject);
	}
}
