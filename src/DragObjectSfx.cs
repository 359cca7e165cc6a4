/// <summary>
/// Effects volume slider: sets HypeSoundManager.SFX_VOLUME.
/// </summary>
public class DragObjectSfx : DragObject {
	protected override float volume {
		get { return HypeSoundManager.SFX_VOLUME; }
		set { HypeSoundManager.SFX_VOLUME = value; }
	}
	
	protected override float volumeMax {
		get { return HypeSoundManager.SFX_VOLUME_MAX; }
	}
}
