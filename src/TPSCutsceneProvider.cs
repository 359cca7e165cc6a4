/*
 * During a cutscene, hides the player renderer, zeroes the motor's move direction and takes
 * control from it; DeInitialize shows the renderer and returns control.
 */
using UnityEngine;
using TELSALIA;

public class TPSCutsceneProvider : PlayerCutsceneProvider
{
    public Renderer playerRenderer;



    public override void Initialize(PlayerController a_player, CameraController a_camera)
    {
        base.Initialize(a_player, a_camera);
        playerRenderer.enabled = false;
        // Zeroed before control is removed, so no previous move direction is left set while
        // control is off.
        TPSController._state.m_motor.inputMoveDirection = Vector3.zero;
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
