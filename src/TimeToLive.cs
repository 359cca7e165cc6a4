/*
 * Destroys its object m_timeToLive seconds after Start, four by default.
 */
using UnityEngine;

public class TimeToLive : MonoBehaviour {
    public float m_timeToLive = 4.0f;

    void Start()
    {
        Destroy(gameObject, m_timeToLive);
    }
}
