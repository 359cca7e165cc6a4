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
