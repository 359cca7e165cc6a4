using UnityEngine;

/// <summary>
/// Guard death sequence script. Handles sequence of 
/// shooting soldiers in rooms
/// </summary>
public class GuardDeathSequenceScript : MonoBehaviour {
	
	public GameObject spawnRagdoll;
	
	/// <summary>
	/// Requires an AudioSource on this object.
	/// </summary>
	void Start(){
		audio.Play();	
	}
	
	void FixedUpdate(){
		// When the death animation ends, a ragdoll is placed in the same pose and the animated
		// guard is removed.
		if(!gameObject.animation.isPlaying)
		{
			if(spawnRagdoll != null)
			{
				GameObject character = (GameObject)(Instantiate(spawnRagdoll,gameObject.transform.position,gameObject.transform.rotation));
				TELSALIA.AnimUtilities.CopyTransformsRecurse(transform, character.transform, Vector3.zero);
			}
			
			
			// The guard is removed even when no ragdoll prefab is set.
			Object.Destroy(gameObject);
		}
	}
}
