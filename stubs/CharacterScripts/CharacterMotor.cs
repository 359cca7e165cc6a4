// Stands in for CharacterMotor, the engine's standard character script (Standard Assets) that walks a character
// from an input direction. Written from the game's use: canControl, inputMoveDirection, movement.maxForwardSpeed,
// grounded and SetVelocity. It moves its own transform each frame: on the ground at maxForwardSpeed along the
// input direction (while canControl), and after SetVelocity through the air under gravity until it is back down
// at the height it left from.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	public bool canControl = true;
	public Vector3 inputMoveDirection = Vector3.zero;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public bool grounded = true;

	private Vector3 m_velocity;
	private float m_groundHeight;

	/// <summary>Launches the character: it leaves the ground and flies with this velocity.</summary>
	public void SetVelocity(Vector3 a_velocity) {
		m_groundHeight = transform.position.y;
		m_velocity = a_velocity;
		grounded = false;
	}

	void Update() {
		Vector3 position = transform.position;
		if (grounded) {
			Vector3 input = canControl ? inputMoveDirection : Vector3.zero;
			input.y = 0f;
			if (input.sqrMagnitude > 1f)
				input.Normalize();
			transform.position = position + input * movement.maxForwardSpeed * Time.deltaTime;
			return;
		}
		m_velocity.y -= movement.gravity * Time.deltaTime;
		position += m_velocity * Time.deltaTime;
		if (m_velocity.y < 0f && position.y <= m_groundHeight) {
			position.y = m_groundHeight;
			m_velocity = Vector3.zero;
			grounded = true;
		}
		transform.position = position;
	}
}

/// <summary>The motor's walking settings.</summary>
public class CharacterMotorMovement {
	public float maxForwardSpeed = 3f;
	public float gravity = 10f;
}
