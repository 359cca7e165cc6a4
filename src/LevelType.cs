/// <summary>
/// Kind of scene a Level entry is. Ads sit at the top in Game levels and at the bottom otherwise,
/// and are refreshed when the kind changes between two levels.
/// </summary>
public enum LevelType
{
	Game,
	Menu,
	Loading
}
