/// <summary>
/// Music volume slider: sets HypeSoundManager.BG_VOLUME.
/// </summary>
public class DragObjectBg : DragObject {
	protected override float volume {
		get { return HypeSoundManager.BG_VOLUME; }
		set { HypeSoundManager.BG_VOLUME = value; }
	}
	
	protected override float volumeMax {
		get { return HypeSoundManager.BG_VOLUME_MAX; }
	}
}
