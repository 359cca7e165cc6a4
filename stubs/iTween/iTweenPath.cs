// Stands in for iTweenPath, the path component that comes with the iTween plugin: a named list of
// world points set in the editor. Written from the game's use: the camera flights read its nodes
// and move along them with iTween.PointOnPath.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
}
