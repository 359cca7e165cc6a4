/// <summary>
/// Whether BGMManager_L1's current track is still on its way in (a cue or a pending switch) or
/// playing; None until a first track is asked for.
/// </summary>
public enum BGPlayState
{
	None,
	Cueing,
	Playing
}
