using UnityEngine;
using System;

public enum GameButton {
	Accel,
	Fire1,
	Pause,
	Reset,
	Reverse,
	Turret
}

public enum GameJoystick {
	Movement,
	Steering
}

/// <summary>
/// Per-level game input read from Unity's Input manager; each button and axis is looked up by the
/// name of its enum value. A disabled manager, or a button or axis switched off, reports nothing.
/// Switching a single button or axis off survives Enabled changes.
/// </summary>
public class InputManager : MonoBehaviour {
	#region private members
	private bool m_enabled;
	private bool[] m_buttonStates;
	private bool[] m_axisStates;
	#endregion
	
	#region Properties
	public bool Enabled {
		get { return m_enabled; }
		set { m_enabled = value; }
	}
	#endregion
	
	/// <summary>
	/// Turns the manager and every button and axis on.
	/// </summary>
	public void Initialize() {
		m_enabled = true;
		m_buttonStates = new bool[Enum.GetValues(typeof(GameButton)).Length];
		m_axisStates = new bool[Enum.GetValues(typeof(GameJoystick)).Length];
		for (int i = 0; i < m_buttonStates.Length; i++) {
			m_buttonStates[i] = true;
		}
		for (int i = 0; i < m_axisStates.Length; i++) {
			m_axisStates[i] = true;
		}
	}
	
	#region Buttons
	public bool getButton(GameButton a_button) {
		return isOn(a_button) && Input.GetButton(a_button.ToString());
	}
	
	public bool getButtonDown(GameButton a_button) {
		return isOn(a_button) && Input.GetButtonDown(a_button.ToString());
	}
	
	public bool getButtonUp(GameButton a_button) {
		return isOn(a_button) && Input.GetButtonUp(a_button.ToString());
	}
	
	public void setButtonState(GameButton a_button, bool a_state) {
		m_buttonStates[(int)a_button] = a_state;
	}
	
	private bool isOn(GameButton a_button) {
		return m_enabled && m_buttonStates[(int)a_button];
	}
	#endregion
	
	#region Axes
	/// <summary>
	/// The axis value is in x; y is 0.
	/// </summary>
	public Vector2 getAxis(GameJoystick a_axis) {
		if (!m_enabled || !m_axisStates[(int)a_axis]) {
			return new Vector2(0f, 0f);
		}
		return new Vector2(Input.GetAxis(a_axis.ToString()), 0f);
	}
	
	public void setAxisState(GameJoystick a_axis, bool a_state) {
		m_axisStates[(int)a_axis] = a_state;
	}
	#endregion
}
