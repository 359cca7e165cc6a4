/*
 * Drives the player through a barrel knock-back: OnBarrelImpact switches to this provider and
 * launches the player, Initialize plays a start clip followed by a looping mid-air clip,
 * OnAnimationUpdate plays a stand-up clip on landing, and OnMovementUpdate reverts to the default
 * provider once it finishes. When setEndParams asked for a level-ending impact, the stand-up is
 * skipped and OnInputUpdate instead counts down and then messages the parent sequence once.
 */
using UnityEngine;
using TELSALIA;

public class PlayerBarrelImpactProvider : PlayerProvider
{
    private PlayerState _state;

    private string anim_ImpactStart = "Don_Falling_Reaction";
    private string anim_ImpactLoop = "Don_Falling_Midfly";
    private string anim_ImpactEnd = "Don_Falling_standup";

    bool m_landed;
    bool m_gottenUp;
    /// <summary>
    /// Set on impact and cleared only when reverting after standing up, so further barrel impacts
    /// are ignored in between.
    /// </summary>
    bool m_inImpact;
    bool m_endLevelOnImpact;
    float m_timeBeforeEnd;
    GameSequence m_parentSequence;
    float m_currentTimeBeforeEnd;
    bool m_ended;

    public bool ImpactFree
    {
        get { return !m_inImpact; }
    }

    public override void Initialize(PlayerController a_player, CameraController a_camera)
    {
        base.Initialize(a_player, a_camera);

        // The countdown is copied from m_timeBeforeEnd, so setEndParams must run before this
        // provider is initialized to take effect.
        m_currentTimeBeforeEnd = m_timeBeforeEnd;
        m_ended = false;

        _state = TPSController._state;
        _state.m_motor.canControl = false;

        animation[anim_ImpactStart].wrapMode = WrapMode.Once;
        animation[anim_ImpactStart].layer = 5;

        animation[anim_ImpactLoop].wrapMode = WrapMode.Loop;
        animation[anim_ImpactLoop].layer = 5;

        animation[anim_ImpactEnd].wrapMode = WrapMode.Once;
        animation[anim_ImpactEnd].layer = 5;

        animation.SyncLayer(5);

        // Stop mode halts other animations on the same layer first; the loop clip is queued to
        // start after the start clip ends.
        animation.Play(anim_ImpactStart, AnimationPlayMode.Stop);
        animation.PlayQueued(anim_ImpactLoop);
    }


    public override void DeInitialize()
    {
        base.DeInitialize();
        _state.m_motor.canControl = true;

        Debug.Log("Deinit Barrel provider");

        animation.Stop(anim_ImpactEnd);
    }


    public override void OnInputUpdate()
    {
        if (m_endLevelOnImpact && !m_ended)
        {
            // Example: with m_timeBeforeEnd at 3 and 0.02 s frames the sequence is informed after
            // 150 frames; m_ended then stops the countdown.
            m_currentTimeBeforeEnd -= Time.deltaTime;
            Debug.Log("Time end : " + m_currentTimeBeforeEnd);

            if (m_currentTimeBeforeEnd <= 0f)
                InformSequenceOfEnd();
        }
    }


    public override void OnMovementUpdate()
    {
        if (m_gottenUp)
        {
            m_inImpact = false;
            ProviderController.providerControl.RequestRevertToDefaultPlayerProvider();
        }
    }


    public override void OnAnimationUpdate()
    {
        if (!m_landed)
        {
            if (_state.m_motor.grounded)
            {
                Debug.Log("Landed");

                if (!m_endLevelOnImpact)
                    animation.Play(anim_ImpactEnd, AnimationPlayMode.Stop);

                m_landed = true;
            }
        }
        else
        {
            // Once landed, the player counts as up as soon as the end clip is not playing; after a
            // level-ending impact, which skips that clip, he stays down through the countdown.
            if (!m_endLevelOnImpact && !animation.IsPlaying(anim_ImpactEnd))
            {
                Debug.Log("GottenUp");
                m_gottenUp = true;
            }
        }
    }


    void OnBarrelImpact(Collision collision)
    {
        if (!m_inImpact)
        {
            ProviderController.providerControl.RequestChangePlayerProvider(this);

            // Knocks the player up and forward, 8 units per second on each of Y and Z in the
            // motor's velocity.
            _state.m_motor.SetVelocity(new Vector3(0f, 8f, 8f));

            m_inImpact = true;
            m_gottenUp = false;
            m_landed = false;
        }
    }


    public void setEndParams(GameplaySequence a_seq, bool a_endLevel, float a_timeBeforeEnd)
    {
        m_parentSequence = a_seq;

        m_endLevelOnImpact = a_endLevel;
        m_timeBeforeEnd = a_timeBeforeEnd;
    }

    void InformSequenceOfEnd()
    {
        Debug.Log("Informing sequence of end");

        m_parentSequence.SendMessage("LevelEndOnImpact", SendMessageOptions.DontRequireReceiver);

        m_ended = true;
    }
	
}
