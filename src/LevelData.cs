/*
 * A serializable string-keyed store for level state plus a sequence id and SequenceData; AddData
 * keeps Vector3 values as Vector and DeSerializeDatas turns them back into Vector3 before they are
 * read.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LevelData {
    public int m_SequenceId = 0;
    private Dictionary<string, object> _saveLevelDataList;
    public SequenceData m_seqData;
	public LevelData () {
        _saveLevelDataList = new Dictionary<string, object>();
	}

    private Vector3 ConvertInVec3(Vector vec)
    {
        Vector3 temp = new Vector3(vec.X, vec.Y, vec.Z);
        return temp;
    }

    //convert in Vec
    private Vector ConvertinVec(Vector3 vec)
    {
        Vector temp = new Vector(vec.x, vec.y, vec.z);
        return temp;
    }

    public bool AddData(string key, object data)
    {
        // The check is exact type equality, so only Vector3 values are converted; null and any
        // other type are stored unchanged, and both branches return true.
        if (data != null &&  data.GetType() == typeof(Vector3))
        {
            _saveLevelDataList[key] = ConvertinVec((Vector3)data);
            return true;
        }
        else
        {
            _saveLevelDataList[key] = data;
        }
        return true;
    }

    public object GetData(string key)
    {
        if (_saveLevelDataList.ContainsKey(key))
        {
            return _saveLevelDataList[key];
        }
        // Missing keys and keys stored with a null value both give null.
        return null;
    }

    /**
     * convert from vector to vector3 before load
     * call before restore
     */
    public void DeSerializeDatas()
    {
        // Keys are copied first because assigning through the indexer while enumerating the
        // dictionary's own Keys would invalidate that enumeration.
        List<string> _keys = new List<string>(_saveLevelDataList.Keys);

        foreach (string key in _keys)
        {
            object value = GetData(key);
            if (value != null && GetData(key).GetType() == typeof(Vector))
            {
                _saveLevelDataList[key] = ConvertInVec3((Vector)GetData(key));
            }
        }
        _keys.Clear();
    }

    public int Count()
    {
        return _saveLevelDataList.Count;
    }

    public int FindSeqId()
    {
        return 0;
    }
}
