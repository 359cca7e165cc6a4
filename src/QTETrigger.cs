/*
 * Forwards trigger enter and exit events to a TestQTESequence, and deactivates its own object at
 * Start when no sequence is assigned.
 */
using TELSALIA;
using UnityEngine;

public class QTETrigger : MonoBehaviour
{
    public TestQTESequence m_seqRef;




    void Start()
    {
        if (!m_seqRef)
        {
            Utilities.Assert("Sequence undefined! Shutting down.");
            gameObject.active = false;
        }
    }




    void OnTriggerEnter(Collider a_collider)
    {
        m_seqRef.OnQTETriggerEnter(a_collider);
    }


    void OnTriggerExit(Collider a_collider)
    {
        m_seqRef.OnQTETriggerExit(a_collider);
    }

}
