/*
 * When an object enters the trigger and is tagged "car", the level manager gets an OnBridge
 * message and input is disabled. Any other entering object is destroyed.
 */
using UnityEngine;

public class BridgeTrigger : MonoBehaviour {

    void OnTriggerEnter(Collider a_collider)
    {
        if(a_collider.gameObject.tag == "car")
        {
            GameManager.levelManager.SendMessage("OnBridge", SendMessageOptions.DontRequireReceiver);
            GameManager.inputManager.Enabled = false;
        } else {
            //Delete all other objects
            Destroy(a_collider.gameObject);
        }
    }
}
