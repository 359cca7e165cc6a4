// Stands in for iTween, the third-party tweening plugin (a MonoBehaviour in the global namespace)
// that the game imported into its Assets. Written from the game's calls only: Hash, Stop,
// RotateTo, MoveTo and the EaseType values the scripts name. Each tween is an iTween component
// on its target that advances in Update and removes itself when done. PointOnPath and Ease serve
// iTweenPath's paths (iTweenPath.cs).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType {
		linear,
		easeOutCubic
	}
	
	private enum TweenKind {
		Move,
		Rotate
	}
	
	#region private members
	private TweenKind m_kind;
	private Vector3 m_from;
	private Vector3 m_to;
	private float m_time;
	private EaseType m_easeType = EaseType.linear;
	private bool m_ignoreTimeScale;
	private GameObject m_onCompleteTarget;
	private string m_onComplete;
	private float m_elapsed;
	private float m_lastRealTime;
	#endregion
	
	#region Statics
	/// <summary>
	/// Pairs the arguments as key, value, key, value...
	/// </summary>
	public static Hashtable Hash(params object[] a_args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < a_args.Length; i += 2) {
			hash[a_args[i]] = a_args[i + 1];
		}
		return hash;
	}
	
	/// <summary>
	/// Stops every tween on a_target (not on its children) where it is; no oncomplete is sent.
	/// </summary>
	public static void Stop(GameObject a_target) {
		foreach (iTween tween in a_target.GetComponentsInChildren<iTween>()) {
			if (tween.gameObject == a_target) {
				tween.enabled = false;
				Destroy(tween);
			}
		}
	}
	
	/// <summary>
	/// Moves a_target's world position to a_position in a_time seconds of scaled time, linearly.
	/// </summary>
	public static void MoveTo(GameObject a_target, Vector3 a_position, float a_time) {
		iTween tween = a_target.AddComponent<iTween>();
		tween.m_kind = TweenKind.Move;
		tween.m_from = a_target.transform.position;
		tween.m_to = a_position;
		tween.m_time = a_time;
	}
	
	/// <summary>
	/// Turns a_target's world rotation about y to the angle "y" (degrees) the short way round, in
	/// "time" seconds. Also reads "easetype", "ignoretimescale" (real time instead of scaled time),
	/// "oncomplete" (message sent at the end) and "oncompletetarget" (its receiver, else a_target).
	/// </summary>
	public static void RotateTo(GameObject a_target, Hashtable a_args) {
		iTween tween = a_target.AddComponent<iTween>();
		tween.m_kind = TweenKind.Rotate;
		tween.m_from = a_target.transform.eulerAngles;
		tween.m_to = tween.m_from;
		tween.m_to.y = tween.m_from.y + DeltaAngle(tween.m_from.y, (float)a_args["y"]);
		tween.m_time = (float)a_args["time"];
		if (a_args.Contains("easetype")) {
			tween.m_easeType = (EaseType)a_args["easetype"];
		}
		if (a_args.Contains("ignoretimescale")) {
			tween.m_ignoreTimeScale = (bool)a_args["ignoretimescale"];
		}
		tween.m_onCompleteTarget = a_args["oncompletetarget"] as GameObject;
		tween.m_onComplete = a_args["oncomplete"] as string;
	}
	
	/// <summary>
	/// Signed shortest turn from a_from to a_to, in -180..180 degrees.
	/// </summary>
	private static float DeltaAngle(float a_from, float a_to) {
		float delta = (a_to - a_from) % 360f;
		if (delta > 180f) {
			delta -= 360f;
		} else if (delta < -180f) {
			delta += 360f;
		}
		return delta;
	}
	#endregion
	
	#region Unity
	void Awake() {
		m_lastRealTime = Time.realtimeSinceStartup;
	}
	
	void Update() {
		if (m_ignoreTimeScale) {
			float now = Time.realtimeSinceStartup;
			m_elapsed += now - m_lastRealTime;
			m_lastRealTime = now;
		} else {
			m_elapsed += Time.deltaTime;
		}
		float t = (m_elapsed >= m_time) ? 1f : m_elapsed / m_time;
		Vector3 value = m_from + (m_to - m_from) * Ease(m_easeType, t);
		if (m_kind == TweenKind.Move) {
			transform.position = value;
		} else {
			transform.eulerAngles = value;
		}
		if (t >= 1f) {
			enabled = false;
			Destroy(this);
			if (m_onComplete != null) {
				GameObject receiver = (m_onCompleteTarget != null) ? m_onCompleteTarget : gameObject;
				receiver.SendMessage(m_onComplete, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	#endregion
	
	/// <summary>
	/// The point at a_percent (0..1) of the way along the polyline a_path, by length.
	/// </summary>
	public static Vector3 PointOnPath(Vector3[] a_path, float a_percent) {
		float length = 0f;
		for (int i = 1; i < a_path.Length; i++) {
			length += Vector3.Distance(a_path[i - 1], a_path[i]);
		}
		float left = Mathf.Clamp01(a_percent) * length;
		for (int i = 1; i < a_path.Length; i++) {
			float segment = Vector3.Distance(a_path[i - 1], a_path[i]);
			if (left <= segment && segment > 0f) {
				return Vector3.Lerp(a_path[i - 1], a_path[i], left / segment);
			}
			left -= segment;
		}
		return a_path[a_path.Length - 1];
	}
	
	/// <summary>
	/// The eased progress for a time fraction a_t (0..1).
	/// </summary>
	public static float Ease(EaseType a_easeType, float a_t) {
		if (a_easeType == EaseType.easeOutCubic) {
			float u = 1f - a_t;
			return 1f - u * u * u;
		}
		return a_t;
	}
}
