/*
 * Abstract base of player providers: Initialize stores the player, camera and the GameManager's
 * input manager and marks the provider initialized, DeInitialize clears that flag, and subclasses
 * supply the input, movement and animation hooks.
 */
using UnityEngine;
using TELSALIA;

public abstract class PlayerProvider : MonoBehaviour
{
    protected CameraController m_camera;
    protected PlayerController m_player;
    protected bool m_initialized = false;
    protected InputManager m_inputManager;

    [HideInInspector]
    public bool m_isInstanced;


    public virtual void Initialize(PlayerController a_player, CameraController a_camera)
    {
        m_camera = a_camera;
        m_player = a_player;
        m_inputManager = GameManager.inputManager;
        m_initialized = true;
    }

    public virtual void DeInitialize()
    {
        m_initialized = false;
    }

    public abstract void OnInputUpdate();

    public abstract void OnMovementUpdate();

    public abstract void OnAnimationUpdate();

}
