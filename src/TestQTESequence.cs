/*
 * A test quick-time sequence: QTETrigger reports the player entering and leaving, and while
 * inactive with the player inside, Update prompts each frame and starts the sequence when Q is
 * held. Most state and transition overrides are empty.
 */
using TELSALIA;
using UnityEngine;

public class TestQTESequence : QuicktimeSequence
{
    bool m_playerInTrigger;



    public override void SequenceStart(SequenceData a_seqData)
    {
        base.SequenceStart(a_seqData);

    }

    public override void SequenceStartFromScratch(Object a_gameData)
    {
        
    }

    public override void SequencePause()
    {
        
    }

    public override void SequenceResume()
    {
        
    }

    public override void SequenceEnd()
    {
        base.SequenceEnd();
    }

    public override void TriggerSequenceEnd(bool a_success)
    {
        
    }

    public override void OnEnterState(int a_stateId)
    {
        
    }

    public override void OnUpdateState(int a_stateId, float a_time)
    {
        
    }

    public override void OnExitState(int a_stateId)
    {
        
    }

    public override void OnEnterTransition(int a_tranId)
    {
        
    }

    public override void OnUpdateTransition(int a_tranId, float a_time)
    {
        
    }

    public override void OnExitTransition(int a_tranId)
    {
        
    }




    public override void Update()
    {
        base.Update();

        // m_active, set in startQTE, stops the prompt and repeated starts after the first Q press.
        if (!m_active && m_playerInTrigger)
        {
            Utilities.Assert("Press 'q' to start QTE");
            if (Input.GetKey(KeyCode.Q))
            {
                Utilities.Assert("Starting QTE");
                startQTE();
            }
        }
    }


    void startQTE()
    {
        // Start sequence
        base.SequenceStart(null);

        // With a Type first argument the null binds to the Type overload, so only the player
        // provider changes; the request is refused if either side is locked.
        ProviderController.providerControl.RequestChangeProvider(typeof(QTEPlayerProvider), null);

        m_active = true;


    }


    public void OnQTETriggerEnter(Collider a_collider)
    {
        m_playerInTrigger = true;
    }


    public void OnQTETriggerExit(Collider a_collider)
    {
        m_playerInTrigger = false;
    }

}
