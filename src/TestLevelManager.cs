/*
 * A GameLevel whose Pause and Resume overrides do nothing.
 */
using TELSALIA;
using UnityEngine;

public class TestLevelManager : GameLevel
{




    public override void Pause()
    {
    }




    public override void Resume()
    {
    }
}
