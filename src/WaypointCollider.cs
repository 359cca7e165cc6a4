/*
 * Each frame, finds colliders within 80 units on the layers in lm_grab_layer and sends each
 * collider's name to main as a colliderInfo message. The trigger handlers are empty.
 */
using UnityEngine;

public class WaypointCollider : MonoBehaviour 
{
		public Collider[] colliders;
		public LayerMask lm_grab_layer;
		public int i_grab_layer;
		public GameObject main ;
		
	void Start () 
	{
		i_grab_layer = lm_grab_layer.value;
		
	}
	
	void Update () 
	{
		 colliders = Physics.OverlapSphere(this.transform.position , 80 ,i_grab_layer );
		
		foreach(Collider cols  in colliders)
		{
			 main.SendMessage("colliderInfo",cols.name,SendMessageOptions.RequireReceiver);
		}
	}
	
	void OnTriggerEnter( Collider collision )
	{
	}
	void OnTriggerStay( Collider collision )
	{
	}
	
	void OnTriggerExit( Collider collision)
	{
	}
	
}
