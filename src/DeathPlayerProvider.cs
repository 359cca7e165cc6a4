/*
 * A player provider that only runs the base Initialize and DeInitialize; its input, movement and
 * animation hooks are empty, so it drives nothing while active.
 */
using UnityEngine;
using TELSALIA;

public class DeathPlayerProvider : PlayerProvider
{

    public override void Initialize(PlayerController a_player, CameraController a_camera)
    {
        base.Initialize(a_player, a_camera);
    }


    public override void DeInitialize()
    {
        base.DeInitialize();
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
