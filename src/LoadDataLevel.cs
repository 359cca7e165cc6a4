using TELSALIA;
using UnityEngine;

/// <summary>
/// Loading level: pause is turned off, sealed so subclasses cannot turn it back on.
/// </summary>
public class LoadDataLevel : LevelManager
{

    public override void Awake()
    {
        base.Awake();
    }

    public sealed override bool CanPause()
    {
        return false;
    }

    /// <summary>
    /// Loads the level named "lvlName" in the start data itself: MoveToLevel would send it back here.
    /// </summary>
    public override void StartLevel(LevelData a_startData)
    {
        base.StartLevel(a_startData);
        Application.LoadLevel((string)a_startData.GetData("lvlName"));
    }

    void OnGUI()
    {
    }

    public override void Pause()
    {
    }


    public override void Resume()
    {
    }
}
