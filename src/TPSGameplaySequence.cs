using UnityEngine;

/// <summary>
/// Base for the third-person level steps: moves the hero to where a saved step left him.
/// </summary>
public abstract class TPSGameplaySequence : GameplaySequence
{
	/// <summary>
	/// Moves the hero to the "playerpos" of the loaded data; nothing happens on a fresh start.
	/// </summary>
	protected void relocatePlayer()
	{
		if (m_loadedData == null)
			return;
		// Saved vectors come back as Vector until deserialized.
		m_loadedData.DeSerializeData();
		object position = m_loadedData.GetData("playerpos");
		if (position != null)
			relocatePlayer((Vector3)position);
	}

	protected void relocatePlayer(Vector3 a_position)
	{
		(GameManager.levelManager as GameLevel).playerRef.transform.position = a_position;
	}
}
