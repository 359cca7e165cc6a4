/*
 * One save slot: the level data, name and id, plus a display name, save time, save id and current
 * sequence id held in private fields behind accessors.
 */
using UnityEngine;
using System;


[System.Serializable]
public class SaveData
{
    public LevelData m_levelData; // save data which send argument
    public  string m_levelName; // save level name
    public int m_levelId;
    private string m_gameName;
    private DateTime m_saveTime;
    private int m_saveId;
    private int m_currentSeqId;

    public SaveData(){

    }

    public int CurrentSeqId{
        get { return m_currentSeqId; }
        set { m_currentSeqId = value; }
    }

    public string GameName
    {
        get { return m_gameName; }
        set { m_gameName = value; }
    }

    public void SaveTime()
    {
        // Local clock time; GSFinalSaveData.AddGameSaveData calls this when a slot is added.
        m_saveTime = DateTime.Now;
    }

    public DateTime GetSaveTime()
    {
        return m_saveTime;
    }

    public void SetSaveId(int id)
    {
        m_saveId = id;
    }

    public int GetSaveId()
    {
        return m_saveId;
    }

}
