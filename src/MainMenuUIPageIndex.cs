/// <summary>
/// Page ids of the main menu's pages and the button ids of its story page.
/// </summary>
public enum MainMenuUIPageIndex
{
	Main,
	Options,
	Story,
	Sound
}

public enum MainMenuStoryPageButtons
{
	Level1,
	Level2,
	Level3,
	Level4,
	Level5,
	Level6,
	BackButton
}
