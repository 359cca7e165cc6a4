/*
 * While a quick-time event runs, turns the head-look effect off; DeInitialize sets it back to full
 * and re-enables locomotion, and the per-frame hooks do nothing.
 */
using UnityEngine;
using TELSALIA;

public class QTEPlayerProvider : PlayerProvider
{
    private PlayerState _state;

    /// <summary>
    /// Exposes the shared TPSController state cached on Initialize; it is null before the first
    /// Initialize.
    /// </summary>
    public PlayerState playerState
    {
        get { return _state; }
    }


    public override void Initialize(PlayerController a_player, CameraController a_camera)
    {
        base.Initialize(a_player, a_camera);

        _state = TPSController._state;
        _state.m_headLookController.effect = 0.0f;

        Debug.Log("QTE Player provider initialized");
    }
	

    public override void DeInitialize()
    {
        base.DeInitialize();

        Debug.Log("QTE Player provider deinitialized");
        _state.m_headLookController.effect = 1.0f;

        _state.m_locomotion.isEnabled = true;
    }


    public override void OnInputUpdate()
    {

    }


    public override void OnMovementUpdate()
    {
    
    }


    public override void OnAnimationUpdate()
    {

    }
}
