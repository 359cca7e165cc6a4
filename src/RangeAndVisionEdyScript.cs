/*
 * Sphere trigger that starts at m_visionRadius. Any collider that enters widens it to
 * m_chaseRadius and starts the chase. The player car leaving shrinks it back and ends the chase.
 */
using UnityEngine;

public class RangeAndVisionEdyScript : MonoBehaviour
{
    public AIChaseScript m_aiChase;

    public float m_chaseRadius = 200;
    public float m_visionRadius = 30;

    // Use this for initialization
    void Start()
    {
        SphereCollider _sphere = GetComponent<SphereCollider>();
        _sphere.radius = m_visionRadius;

    }

    void OnTriggerEnter(Collider collision)
    {

        SphereCollider _sphere = GetComponent<SphereCollider>();
        // With the defaults, the player must get 200 units away before the exit fires, not 30.
        _sphere.radius = m_chaseRadius;

        m_aiChase.ThugOnTriggerEnter();
        Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>Collided with thug");
    }

    void OnTriggerExit(Collider collision)
    {
        // Only the player car leaving ends the chase.
        if (collision.gameObject.tag != "car")
            return;

        SphereCollider _sphere = GetComponent<SphereCollider>();
        _sphere.radius = m_visionRadius;

        m_aiChase.ThugOnTriggerExit();
    }
}
