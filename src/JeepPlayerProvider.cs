/*
 * While active, hides the player renderer and stops the motor taking control; DeInitialize turns
 * both back on, and the per-frame hooks are empty.
 */
using UnityEngine;
using TELSALIA;

public class JeepPlayerProvider : PlayerProvider
{
    public Renderer playerRenderer;

    public override void Initialize(PlayerController a_player, CameraController a_camera)
    {
        base.Initialize(a_player, a_camera);
        // playerRenderer must be assigned in the inspector, as it is dereferenced here.
        playerRenderer.enabled = false;
        TPSController._state.m_motor.canControl = false;
    }


    public override void DeInitialize()
    {
        base.DeInitialize();
        playerRenderer.enabled = true;
        TPSController._state.m_motor.canControl = true;
        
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
