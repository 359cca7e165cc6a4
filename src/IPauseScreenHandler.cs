/// <summary>
/// Receiver of the pause pages' choices (PausePage and PauseQuitPage send these by name).
/// </summary>
public interface IPauseScreenHandler
{
	void OnResumeGame();
	void OnRestartCheckpoint();
	void OnRestartLevel();
	void OnQuitGame();
}
