/*
 * Describes one scene: its type, name, build index and whether it loads through a loading scene.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
	//Editor editable
    public LevelType 	levelType;
	public string 		levelName;
	public int			levelId;
	public bool			requiresLoading = false;
	
	//Unserialized
	[HideInInspector] public LevelManager levelManager;
	[HideInInspector] public bool isActive;
}
