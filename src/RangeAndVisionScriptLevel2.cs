/*
 * Sphere trigger that activates the thug follower when the player car enters. When the car leaves,
 * it destroys the thug car and deactivates the follower.
 */
using UnityEngine;

public class RangeAndVisionScriptLevel2 : MonoBehaviour
{

    public AIFollowThug m_aiFollowThug;
    public Thug_CarControl m_aiThugCar;

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "car")
        {

            SphereCollider _sphere = GetComponent<SphereCollider>();
            // After entry the sphere is 50000 units, so the exit below fires only once the car is
            // that far away.
            _sphere.radius = 50000;

            m_aiFollowThug._isActive = true;
            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>Collided with thug");
        }
    }

    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag == "car")
        {

            SphereCollider _sphere = GetComponent<SphereCollider>();
            _sphere.radius = 20000;

            Destroy(m_aiThugCar.gameObject);
            m_aiFollowThug._isActive = false;
        }
    }
}
