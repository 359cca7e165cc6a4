/*
 * A serializable string-keyed store of sequence state; like LevelData, it stores Vector3 values as
 * Vector through AddData and turns them back into Vector3 in DeSerializeData, which must run
 * before values are read as Vector3.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SequenceData
{
    /// <summary>
    /// Public, so entries written here directly skip the Vector3 conversion in AddData.
    /// </summary>
    public Dictionary<string, object> _saveSeqDataList;

    public SequenceData()
    {
        _saveSeqDataList = new Dictionary<string, object>();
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
        if (data != null && data.GetType() == typeof(Vector3))
        {
            _saveSeqDataList[key] = ConvertinVec((Vector3)data);
            return true;
        }
        else
        {
            _saveSeqDataList[key] = data;
        }
        return true;
    }

    public object GetData(string key)
    {
        if (_saveSeqDataList.ContainsKey(key))
        {
            return _saveSeqDataList[key];
        }
        // Returns null for a missing key and for a key stored as null alike.
        return null;
    }

    /**
     * convert from vector to vector3 before load
     */
    public void DeSerializeData()
    {
        // The keys are copied because replacing values while enumerating the dictionary's Keys
        // would invalidate the enumeration.
        List<string> _keys = new List<string>(_saveSeqDataList.Keys);

        foreach (string key in _keys)
        {
            if (GetData(key) != null && GetData(key).GetType() == typeof(Vector))
            {
                _saveSeqDataList[key] = ConvertInVec3((Vector)GetData(key));
            }
        }
        _keys.Clear();
    }

    public int Count()
    {
        return _saveSeqDataList.Count;
    }

}
