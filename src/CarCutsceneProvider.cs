/*
 * Player cutscene provider that freezes the rigidbody's position and rotation while active and
 * releases all constraints when deactivated; its per-frame updates do nothing.
 */
using UnityEngine;

public class CarCutsceneProvider : PlayerCutsceneProvider {
	public override void Initialize(PlayerController a_player, CameraController a_camera) {
		base.Initialize(a_player, a_camera);
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;

	}

	public override void DeInitialize() {
		base.DeInitialize();
		rigidbody.constraints = RigidbodyConstraints.None;
	}
	public override void OnInputUpdate() { }
	public override void OnMovementUpdate() {
	}

	public override void OnAnimationUpdate() { }
}
