/*
 * Holds a list of SaveData slots: AddGameSaveData stamps each with a one-based id, a generated
 * name and the current time before appending it, and the other methods read, count, search or
 * empty the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class GSFinalSaveData
{
    public List<SaveData> _listGameSaveData;
    private List<SaveSettingData> _listGameSettingData;

    public GSFinalSaveData()
    {
        _listGameSaveData = new List<SaveData>();
    }

    public void AddGameSaveData(SaveData _saveData)
    {
        // The id is the count plus one, so with two saves the new one gets id 3 and name
        // "TestGamePlay 3"; after ClearAll numbering starts at 1 again.
        _saveData.SetSaveId(_listGameSaveData.Count + 1);
        _saveData.GameName = "TestGamePlay " + _saveData.GetSaveId();

        _saveData.SaveTime();

        _listGameSaveData.Add(_saveData);
    }

    public SaveData GetGameSaveData(int index)
    {
        if (index >= 0 && _listGameSaveData.Count > index)
        {
            return _listGameSaveData[index];
        }
        return null;
    }

    public int Count()
    {
        return _listGameSaveData.Count;
    }

    public bool FindSeqId(int _seqId)
    {
        for( int i = 0; i < Count();i++)
        {
            SaveData _data = _listGameSaveData[i];
            if(_seqId == _data.m_levelData.m_SequenceId)
            {
                return true;
            }
        }
        return false;
    }

    public void ClearAll()
    {
        _listGameSaveData.Clear();
    }
}
