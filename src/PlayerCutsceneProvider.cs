/*
 * Abstract base for cutscene player providers: it adds a CutsceneType field and leaves all
 * per-frame hooks empty, so subclasses override only what they need.
 */
using UnityEngine;
using TELSALIA;

public abstract class PlayerCutsceneProvider : PlayerProvider
{
    public CutsceneType m_type;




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
