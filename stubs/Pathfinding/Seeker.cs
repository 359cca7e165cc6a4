// Stands in for the A* Pathfinding Project (3.0.x API as the game's follower scripts call it):
// Seeker.StartPath searches a path and calls back a frame later with a Path (vectorPath, error);
// a newer request replaces one still pending, which then searches the newer way. No navigation graph is built here, so the path is the
// straight way from start to end. NavmeshController is only a field type in the game.
using System.Collections;
using UnityEngine;
using Pathfinding;

public delegate void OnPathDelegate(Path a_path);

public class Seeker : MonoBehaviour {
	private bool m_pending;
	private Vector3 m_start, m_end;
	private OnPathDelegate m_callback;

	public void StartPath(Vector3 a_start, Vector3 a_end, OnPathDelegate a_callback) {
		StartPath(a_start, a_end, a_callback, -1);
	}

	/// <summary>
	/// a_graphMask picks the graphs to search; with no graphs it changes nothing.
	/// </summary>
	public void StartPath(Vector3 a_start, Vector3 a_end, OnPathDelegate a_callback, int a_graphMask) {
		m_start = a_start;
		m_end = a_end;
		m_callback = a_callback;
		if (!m_pending) {
			m_pending = true;
			StartCoroutine(Search());
		}
	}

	private IEnumerator Search() {
		yield return null;
		m_pending = false;
		if (m_callback != null) {
			Path path = new Path();
			path.vectorPath = new Vector3[] { m_start, m_end };
			m_callback(path);
		}
	}
}

public class NavmeshController : MonoBehaviour {
}

namespace Pathfinding {
	public class Path {
		public bool error;
		public Vector3[] vectorPath;
	}

	public static class Mathfx {
		/// <summary>
		/// Distance from a_point to the segment a_start-a_end (to the nearer end beyond the segment).
		/// </summary>
		public static float DistancePointSegmentStrict(Vector3 a_start, Vector3 a_end, Vector3 a_point) {
			Vector3 segment = a_end - a_start;
			float lengthSqr = Vector3.Dot(segment, segment);
			float t = (lengthSqr == 0f) ? 0f : Mathf.Clamp01(Vector3.Dot(a_point - a_start, segment) / lengthSqr);
			return Vector3.Distance(a_point, a_start + segment * t);
		}
	}
}
