using System;
using System.IO;
using System.Runtime.Serialization;

/// <summary>
/// Reads and writes the save file. The serializer is built once and kept here. [Serializable]
/// types are written field by field, private fields included. Values that LevelData and
/// SequenceData keep as object must be built-in types (int, float, string, bool...) or listed as
/// known types here (Vector3 is kept as Vector; level 6-3 stores ObjectStatusMap and
/// CCTV_StatusMap).
/// </summary>
public class SaveSerializeCache {
	#region STATICS
	private static SaveSerializeCache m_instance = new SaveSerializeCache();
	
	public static SaveSerializeCache Instance {
		get { return m_instance; }
	}
	#endregion
	
	#region private members
	private DataContractSerializer m_serializer = new DataContractSerializer(typeof(GSFinalSaveData),
		new Type[] { typeof(Vector), typeof(ObjectStatusMap), typeof(CCTV_StatusMap) });
	#endregion
	
	#region Serialization
	/// <summary>
	/// Replaces the file with a_data.
	/// </summary>
	public void Serialize(GSFinalSaveData a_data, string a_path) {
		using (FileStream stream = new FileStream(a_path, FileMode.Create)) {
			m_serializer.WriteObject(stream, a_data);
		}
	}
	
	/// <summary>
	/// Without a file there is nothing saved yet, so an empty list is returned.
	/// </summary>
	public GSFinalSaveData Deserialize(string a_path) {
		if (!File.Exists(a_path)) {
			return new GSFinalSaveData();
		}
		using (FileStream stream = new FileStream(a_path, FileMode.Open)) {
			return (GSFinalSaveData)m_serializer.ReadObject(stream);
		}
	}
	
	/// <summary>
	/// Overwrites the file with a_empty.
	/// </summary>
	public void ClearAll(GSFinalSaveData a_empty, string a_path) {
		Serialize(a_empty, a_path);
	}
	#endregion
}
