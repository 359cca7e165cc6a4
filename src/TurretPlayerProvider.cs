/*
 * Puts the player on a turret: Initialize holsters the weapon, turns off head look and target
 * snapping, moves the player to the turret's seat transform and disables the movement axis; each
 * input update fires the turret while Fire1 is held; DeInitialize undoes the axis, snapping and
 * holstering and clears the turret.
 */
using UnityEngine;
using System.Collections;
using TELSALIA;

public class TurretPlayerProvider : PlayerProvider
{
    private PlayerState _state;

    public Turret m_currentTurret;
    public bool isFiring;
    private bool isActive;


    public override void Initialize(PlayerController a_player, CameraController a_camera)
    {
        base.Initialize(a_player, a_camera);
        
        _state = TPSController._state;

        TELSALIA.Utilities.Assert("Turret player active");

        _state.m_motor.inputMoveDirection = Vector3.zero;
        _state.m_headLookController.effect = 0.0f;
        _state.m_weaponManager.ToggleHolstering(true);

        TPSController._state.m_playerTargetHud.snappingActive = false;

        isActive = false;

        Debug.Log("Turret : " + m_currentTurret);

        // m_currentTurret must be assigned before this provider is initialized, since its seat
        // transform is read here.
        _state.m_playerTransform.position = m_currentTurret.turretPlayerPosition.position;
        _state.m_playerTransform.rotation = m_currentTurret.turretPlayerPosition.rotation;

        m_inputManager.setAxisState(GameJoystick.Movement, false);
        isActive = true;
    }
	

    public override void DeInitialize()
    {
        base.DeInitialize();
        m_currentTurret = null;
        
        m_inputManager.setAxisState(GameJoystick.Movement, true);
        TPSController._state.m_playerTargetHud.snappingActive = true;
        _state.m_weaponManager.ToggleHolstering(false);
    }


    /// <summary>
    /// Tweens the player to the seat over 2 seconds and sets isActive only after the same 2 seconds
    /// have passed.
    /// </summary>
    IEnumerator MoveTo()
    {
        iTween.MoveTo(m_player.gameObject, m_currentTurret.turretPlayerPosition.position, 2f);

        yield return new WaitForSeconds(2f);

        isActive = true;
    }


    public override void OnInputUpdate()
    {
        _state.fire = m_inputManager.getButton(GameButton.Fire1);
        if (_state.fire)
            m_currentTurret.Fire();

    }


    public override void OnMovementUpdate()
    {
    }


    public override void OnAnimationUpdate()
    {

    }
}
