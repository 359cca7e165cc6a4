using UnityEngine;
using System.Collections;

/// <summary>
/// Serializable state holding the ids of the CCTV cams.
/// </summary>
[System.Serializable]
public class CCTV_StatusMap {
	
	/// <summary>
	/// Holds one id per camera, in the same order as the camera list.
	/// </summary>
	public int[] camList;
}

/// <summary>
/// State Management for CCTV Cams, Serializable State Object Holding Status for Cameras, Only IDS, 
/// T/F on Loading is automatically decided bythe CAM Scripts.
/// This script will only Set the Cams ids on loading
/// </summary>
public class CCTVcamStateManagerScript : MonoBehaviour {
	
	/// <summary>
	/// All the CamsObjects
	/// </summary>
	public CCTVcamScript[] CamList;
	
	/// <summary>
	/// Recursively Serializable Param.
	/// </summary>
	public CCTV_StatusMap camStatus;
	
	// Use this for initialization
	void Start () {
		// The array is rebuilt from the cameras' own ids at start, so any earlier contents are
		// replaced.
		camStatus.camList = new int[CamList.Length];	
		for (int i= 0; i< CamList.Length; i++)
		{
			Debug.Log("CCTV Cam: "+i+ " --> " +CamList[i].camUniqueID);
			camStatus.camList[i] = CamList[i].camUniqueID;	
		}
		StartCoroutine(SyncCCTV());
	}
	
	
	/// <summary>
	/// Sync Update. To be called after RefreshData of parent Object.
	/// </summary>
	/// <returns>
	/// The CC.
	/// </returns>
	IEnumerator SyncCCTV()
	{
		// The wait gives saved data time to be loaded into camStatus before it is copied back onto
		// the cameras.
		yield return new WaitForSeconds(5f);
		// If the lengths differ, nothing is applied. CamList is checked for null only after its
		// Length has already been read.
		if((camStatus.camList.Length == CamList.Length)&& CamList != null)
		{	
			for(int i = 0; i < CamList.Length;i++)
			{
				CamList[i].camUniqueID = camStatus.camList[i];
				// Only cameras with a positive id are switched on. An id of zero or below leaves
				// the camera as it is.
				if(CamList[i].camUniqueID>0)
				{
					CamList[i].SetCanON();	
				}
			}	
		}
	}
	
	
	/// <summary>
	/// Updates the values. from the Serializable Data
	/// </summary>
	public void UpdateValues()
	{
		// Assumes camStatus.camList is at least as long as CamList.
		for (int i= 0; i< CamList.Length; i++)
		{
			camStatus.camList[i] = CamList[i].camUniqueID;	
			CamList[i].DisplayData();
			Debug.Log("New Cam: "+i+ " --> " + camStatus.camList[i]);
		}
	}
}
