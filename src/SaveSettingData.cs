/*
 * An empty serializable class with only a parameterless constructor.
 */
using UnityEngine;

[System.Serializable]
public class SaveSettingData {
	public SaveSettingData () {
	
	}
	
}
