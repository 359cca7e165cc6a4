/*
 * Keeps the in-memory list of saved games and writes it to a file under
 * Application.persistentDataPath through SaveSerializeCache. StartSaveRequest adds the game
 * manager's current save data and writes the whole list; m_isBusy turns away a second request
 * while a save is running. StartLoadRequest reads the file and merges its entries into the same
 * list. Initialize must create the list before any save or load.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using TELSALIA;
public class SaveManager : MonoBehaviour
{
    string m_fullPathFileName;
    string _fileName = "Don2SaveFile.txt"; //File Name

    bool m_isBusy;

    public bool m_isLoadedRequest = false;

    public GSFinalSaveData _gsFinalSaveData;

    void Awake()
    {
        // The path is built in Awake, so it is ready before any request.
        m_fullPathFileName = Application.persistentDataPath + "/" + _fileName;
    }

    void GSSaveData()
    {
        try
        {
            SaveSerializeCache.Instance.Serialize(_gsFinalSaveData, m_fullPathFileName);
            Utilities.Assert("StartSaveRequest in Final GSSaveData SaveManager............ gggggggggggggg : " + _gsFinalSaveData.Count());
            m_isBusy = false;
        }
        catch (Exception e)
        {
            Debug.Log("SaveManager Exception : " + e.Message);
            // A failed write frees the manager too; the next save writes the whole list again.
            m_isBusy = false;
        }
    }

    GSFinalSaveData GSLoadData()
    {
        return SaveSerializeCache.Instance.Deserialize(m_fullPathFileName);
    }

    void AddSavedData(SaveData _saveData)
    {
        int seqId = _saveData.m_levelData.m_SequenceId;

        // Entries are matched by sequence id: when the id is already present, the stored entry
        // stays and the new data is dropped.
        if (_gsFinalSaveData.FindSeqId(seqId) == false)
        {
            _gsFinalSaveData.AddGameSaveData(_saveData);
        }

    }

    /// <summary>
    /// Starts the save (ChainedSaveRequest) unless one is busy; says whether it started.
    /// </summary>
    public bool StartSaveRequest()
    {
        Debug.Log("start save Requesg from SaveManager Managers.........");
        if (m_isBusy) return false;
        StartCoroutine(ChainedSaveRequest());
        return true;
    }

    IEnumerator ChainedSaveRequest()
    {
        m_isBusy = true;
        AddSavedData(GameManager.gameManager.getSaveData());
        GSSaveData();
        // The save runs in the coroutine's first step, before this yield, so it finishes during
        // the StartSaveRequest call.
        yield return 0;
    }

    public GSFinalSaveData StartLoadRequest()
    {       
        GSFinalSaveData _loadDataList = GSLoadData();
        // The flag allows the merge only during a load request; AddLoadDataList clears it again.
        m_isLoadedRequest = true;
        AddLoadDataList(_loadDataList);
        return _loadDataList;
    }

    void AddLoadDataList(GSFinalSaveData _loadDataList)
    {
        if (m_isLoadedRequest)
        {
            for (int i = 0; i < _loadDataList.Count(); i++)
            {
                AddSavedData(_loadDataList._listGameSaveData[i]);
            }
            m_isLoadedRequest = false;
        }
    }

    public void Initialize()
    {
        _gsFinalSaveData = new GSFinalSaveData();
    }

    public void ClearAll()
    {
        try
        {

            // Writes an empty list to the file first, then empties the in-memory list.
            SaveSerializeCache.Instance.ClearAll(new GSFinalSaveData(), m_fullPathFileName);
            _gsFinalSaveData.ClearAll();
            m_isBusy = false;
        }
        catch (Exception e)
        {
            Debug.Log("SaveManager Clear All Exception : " + e.Message);
        }
    }
}
