/*
 * Points this object at m_target. With ONCE it turns once and removes this component; otherwise it
 * turns on each physics step. A null target also removes the component.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
    public LookAtType m_lookAtType;

    public Transform m_target;

	// Use this for initialization
    void Start()
    {
        if (m_target == null)
        {
            Destroy(this);
        }

        // look once, and destroy 
        if (m_lookAtType == LookAtType.ONCE)
        {
            transform.LookAt(m_target);
            Destroy(this);
        }
    }

    void FixedUpdate()
    {
        transform.LookAt(m_target);
    }
}
