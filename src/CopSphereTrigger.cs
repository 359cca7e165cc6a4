using UnityEngine;

public class CopSphereTrigger : MonoBehaviour 
{
	public AIFollowCop aifollowCop;
	public bool m_NeedSpawning;
	
	void OnTriggerEnter(Collider a_collider)
	{
		// When spawning is enabled, any collider entering turns the cop on and starts its chase,
		// until the cop has been destroyed.
		if(m_NeedSpawning && aifollowCop)
		{
			aifollowCop.gameObject.active = true;
			aifollowCop.gameObject.SetActiveRecursively(true);
			aifollowCop.gameObject.rigidbody.isKinematic = false;
			aifollowCop._isActive = true;
		}
	}
	void OnTriggerExit(Collider a_collider)
	{
		// Any collider leaving destroys the cop, but only once it is active, so an unspawned cop
		// survives; a cop already destroyed is left alone.
		if(aifollowCop && aifollowCop.gameObject.active)
		{
			Destroy(aifollowCop.gameObject);
		}
	}
	
	
}
