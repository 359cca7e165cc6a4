/// <summary>
/// Page ids of the pause menu (UIPageIndex.m_Id) and the button ids of its pages
/// (UIPageButtonHolder.m_buttonId).
/// </summary>
public enum PauseUIPageIndex
{
	Main,
	Options,
	Quit,
	Sound,
	Controls
}

public enum PausePageButtons
{
	Continue,
	RestrtCheckpoint,
	RestrtLevel,
	Options,
	QuitLevel
}

public enum PauseOptionsPageButtons
{
	Sound,
	Controls,
	EndOptions
}

public enum PauseQuitPageButtons
{
	Cancel,
	Quit
}

public enum PauseSoundPageButtons
{
	EndSound
}

public enum PauseControlsPageButtons
{
	EndControls
}
