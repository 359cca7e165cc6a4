// Stand-in for the Unity engine's player loop (not Unity's API): lifecycle messages, frame loop, coroutines,
// invokes, deferred destruction, Instantiate and level loading through the scene table that EngineHost fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Scene
		{
			public int m_index;
			public string m_name;
			public Action m_build;
		}

		private class Invocation
		{
			public MonoBehaviour m_owner;
			public string m_method;
			public float m_time;
			public float m_repeatRate;
		}

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static readonly List<Rigidbody> s_bodies = new List<Rigidbody>();
		internal static readonly List<Animation> s_animations = new List<Animation>();
		internal static readonly List<Scene> s_scenes = new List<Scene>();
		private static readonly List<Coroutine> s_routines = new List<Coroutine>();
		private static readonly List<Invocation> s_invokes = new List<Invocation>();
		private static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
		private static readonly List<Component> s_pendingAwake = new List<Component>();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		private static int s_deferAwake;
		private static int s_pendingLevel = -1;
		private static float s_fixedTime;
		internal static Scene s_loadedScene;

		#region OBJECTS

		internal static void Track(Component a_component)
		{
			if (a_component is MonoBehaviour mb) s_behaviours.Add(mb);
			else if (a_component is Rigidbody body) s_bodies.Add(body);
			else if (a_component is Animation anim) s_animations.Add(anim);
			if (s_deferAwake > 0) s_pendingAwake.Add(a_component);
		}

		/// <summary>Wakes a new script now, or after the scene or clone being built is complete.</summary>
		internal static void Awaken(Component a_component)
		{
			if (s_deferAwake == 0 && a_component is MonoBehaviour mb && mb.gameObject.m_active) Awake(mb);
		}

		internal static void Awake(MonoBehaviour a_mb)
		{
			a_mb.m_awoken = true;
			SendEngineMessage(a_mb, "Awake");
			if (a_mb.m_enabled && a_mb.gameObject.m_active && !a_mb.m_destroyed) SendEngineMessage(a_mb, "OnEnable");
		}

		private static void BeginDeferAwake() { s_deferAwake++; }

		private static void EndDeferAwake()
		{
			if (--s_deferAwake > 0) return;
			Component[] pending = s_pendingAwake.ToArray();
			s_pendingAwake.Clear();
			foreach (Component c in pending)
			{
				if (c is MonoBehaviour mb && !mb.m_destroyed && !mb.m_awoken && mb.gameObject.m_active) Awake(mb);
			}
		}

		internal static void ScheduleDestroy(Object a_obj, float a_delay)
		{
			s_destroys.Add(new KeyValuePair<Object, float>(a_obj, Time.time + a_delay));
		}

		private static void DestroyNow(Object a_obj)
		{
			if (Object.IsNull(a_obj)) return;
			// A Transform passed here falls through every branch and is left as it is with no
			// message, while Unity logs an error when asked to destroy a Transform component.
			if (a_obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.m_components.ToArray()) DestroyComponent(c);
				go.transform.m_parent?.m_children.Remove(go.transform);
				go.m_destroyed = true;
				s_objects.Remove(go);
			}
			else if (a_obj is Component c && !(c is Transform))
			{
				DestroyComponent(c);
				c.gameObject.m_components.Remove(c);
			}
			else if (!(a_obj is Component))
			{
				a_obj.m_destroyed = true;
			}
		}

		private static void DestroyComponent(Component a_component)
		{
			if (a_component is MonoBehaviour mb)
			{
				// Only OnDisable is sent on the way out; this stub never sends OnDestroy, which
				// Unity sends to a script that has been awake when it is destroyed.
				if (mb.m_awoken && mb.m_enabled && mb.gameObject.m_active) SendEngineMessage(mb, "OnDisable");
				StopCoroutines(mb, null);
				s_invokes.RemoveAll(i => i.m_owner == mb);
				s_behaviours.Remove(mb);
			}
			s_bodies.Remove(a_component as Rigidbody);
			s_animations.Remove(a_component as Animation);
			a_component.m_destroyed = true;
		}

		/// <summary>Clones the object tree of a GameObject or component with its components' fields, remapping references
		/// inside the tree, and returns the clone's counterpart of the original.</summary>
		internal static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
		{
			GameObject source = a_original as GameObject ?? ((Component)a_original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			BeginDeferAwake();
			GameObject clone = CloneTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			clone.name = source.name + "(Clone)";
			clone.transform.position = a_position;
			clone.transform.rotation = a_rotation;
			EndDeferAwake();
			return map[a_original];
		}

		private static GameObject CloneTree(GameObject a_source, Transform a_parent, Dictionary<Object, Object> a_map)
		{
			GameObject clone = new GameObject(a_source.name) { tag = a_source.tag, layer = a_source.layer, m_active = a_source.m_active };
			Transform from = a_source.transform, to = clone.transform;
			to.m_localPosition = from.m_localPosition;
			to.m_localRotation = from.m_localRotation;
			to.m_localScale = from.m_localScale;
			if (a_parent != null)
			{
				to.m_parent = a_parent;
				a_parent.m_children.Add(to);
			}
			a_map[a_source] = clone;
			a_map[from] = to;
			foreach (Component c in a_source.m_components)
			{
				if (!(c is Transform) && !c.m_destroyed) a_map[c] = clone.AddComponentInternal(c.GetType());
			}
			foreach (Transform child in from) CloneTree(child.gameObject, to, a_map);
			return clone;
		}

		/// <summary>Copies what Unity serializes: a script's public fields, and all the state of the engine's own components.</summary>
		private static void CopyFields(Component a_from, Component a_to, Dictionary<Object, Object> a_map)
		{
			for (Type t = a_from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unlike Unity's Instantiate, this leaves a private script field marked
					// SerializeField at its default in the clone. It also copies a public field of
					// a type Unity does not serialize, such as a Dictionary, where Unity would not
					// carry that value over.
					if ((f.IsPublic || engineType) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly) f.SetValue(a_to, Remap(f.GetValue(a_from), a_map));
				}
			}
			if (a_from is Behaviour b) ((Behaviour)a_to).m_enabled = b.m_enabled;
			if (a_from is Animation anim) foreach (AnimationState s in anim.m_states) ((Animation)a_to).AddClip(s.m_name, s.m_length);
		}

		private static object Remap(object a_value, Dictionary<Object, Object> a_map)
		{
			if (a_value is Object obj) return a_map.TryGetValue(obj, out Object mapped) ? mapped : obj;
			if (a_value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), a_map), i);
				return copy;
			}
			if (a_value is IList list && a_value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(a_value.GetType());
				foreach (object item in list) copy.Add(Remap(item, a_map));
				return copy;
			}
			// Any other reference, such as an instance of a plain serializable class, ends up
			// shared by the original and the clone here, while Unity's Instantiate gives the clone
			// its own copy.
			return a_value;
		}

		#endregion

		#region MESSAGES

		/// <summary>The methods of that name with at most one parameter, looked up through the base classes, private or public.</summary>
		private static MethodInfo[] FindMethods(Type a_type, string a_name)
		{
			if (!s_methods.TryGetValue(a_type, out Dictionary<string, MethodInfo[]> byName))
			{
				s_methods[a_type] = byName = new Dictionary<string, MethodInfo[]>();
			}
			if (!byName.TryGetValue(a_name, out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = a_type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						int count = m.GetParameters().Length;
						if (m.Name == a_name && count <= 1 && !m.IsAbstract && !list.Exists(o => o.GetParameters().Length == count)) list.Add(m);
					}
				}
				byName[a_name] = found = list.ToArray();
			}
			return found;
		}

		internal static bool HasMethod(Type a_type, string a_name) { return FindMethods(a_type, a_name).Length > 0; }

		/// <summary>Calls a method by name with the value when it takes one; a 0-parameter method is called even when a value is sent.
		/// An exception in the script is logged and the game goes on, as in Unity.</summary>
		internal static object Call(MonoBehaviour a_mb, string a_name, object a_value, bool a_hasValue, bool a_logErrors)
		{
			MethodInfo noArg = null, oneArg = null;
			foreach (MethodInfo m in FindMethods(a_mb.GetType(), a_name))
			{
				if (m.GetParameters().Length == 0) noArg = m;
				else oneArg = m;
			}
			if (a_hasValue && oneArg != null)
			{
				Type p = oneArg.GetParameters()[0].ParameterType;
				if (a_value == null ? p.IsValueType : !p.IsInstanceOfType(a_value)) oneArg = null;
			}
			MethodInfo target = a_hasValue && oneArg != null ? oneArg : noArg;
			if (target == null)
			{
				if (a_logErrors && FindMethods(a_mb.GetType(), a_name).Length > 0) Debug.LogError("Failed to call function " + a_name + " of class " + a_mb.GetType().Name + (a_hasValue ? " with that value" : " without a value"));
				return null;
			}
			try
			{
				return target.Invoke(a_mb, target.GetParameters().Length == 0 ? null : new object[] { a_value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		/// <summary>An engine message with no value (Awake, Start, Update...); an iterator Start runs as a coroutine.</summary>
		internal static void SendEngineMessage(MonoBehaviour a_mb, string a_name)
		{
			object result = Call(a_mb, a_name, null, false, false);
			if (result is IEnumerator routine) StartCoroutine(a_mb, routine, null);
		}

		/// <summary>Sends an engine message with a value to every script of the object (triggers, collisions, mouse).</summary>
		internal static void SendEngineMessage(GameObject a_target, string a_name, object a_value)
		{
			if (!a_target.m_active) return;
			foreach (Component c in a_target.m_components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.m_destroyed && mb.m_awoken) Call(mb, a_name, a_value, a_value != null, false);
			}
		}

		internal static void Broadcast(string a_name, object a_value)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.m_destroyed) SendEngineMessage(go, a_name, a_value);
			}
		}

		#endregion

		#region COROUTINES

		internal static Coroutine StartCoroutine(MonoBehaviour a_owner, IEnumerator a_routine, string a_name)
		{
			Coroutine co = new Coroutine { m_owner = a_owner, m_routine = a_routine, m_name = a_name };
			s_routines.Add(co);
			Advance(co);
			return co;
		}

		/// <summary>Stops the owner's coroutines started under that name, or all of them for a null name.</summary>
		internal static void StopCoroutines(MonoBehaviour a_owner, string a_name)
		{
			foreach (Coroutine co in s_routines)
			{
				if (co.m_owner == a_owner && (a_name == null || co.m_name == a_name)) co.m_done = true;
			}
		}

		private static void Advance(Coroutine a_co)
		{
			bool more;
			try
			{
				more = a_co.m_routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if (!more)
			{
				a_co.m_done = true;
				return;
			}
			object yielded = a_co.m_routine.Current;
			a_co.m_resumeTime = -1f;
			a_co.m_endOfFrame = yielded is WaitForEndOfFrame;
			a_co.m_waitFor = yielded as Coroutine;
			a_co.m_resumeFrame = Time.frameCount + 1;
			if (yielded is WaitForSeconds wait) a_co.m_resumeTime = Time.time + wait.m_seconds;
		}

		private static bool Alive(Coroutine a_co)
		{
			if (!a_co.m_done && (a_co.m_owner.m_destroyed || !a_co.m_owner.gameObject.m_active)) a_co.m_done = true;
			return !a_co.m_done;
		}

		private static void RunCoroutines(bool a_endOfFrame)
		{
			foreach (Coroutine co in s_routines.ToArray())
			{
				if (!Alive(co) || co.m_endOfFrame != a_endOfFrame) continue;
				bool ready = a_endOfFrame
					|| (co.m_resumeTime >= 0f ? Time.time >= co.m_resumeTime : co.m_waitFor != null ? co.m_waitFor.m_done : Time.frameCount >= co.m_resumeFrame);
				if (ready) Advance(co);
			}
			s_routines.RemoveAll(co => co.m_done);
		}

		internal static void AddInvoke(MonoBehaviour a_owner, string a_method, float a_time, float a_repeatRate)
		{
			s_invokes.Add(new Invocation { m_owner = a_owner, m_method = a_method, m_time = Time.time + a_time, m_repeatRate = a_repeatRate });
		}

		internal static void CancelInvoke(MonoBehaviour a_owner, string a_method)
		{
			s_invokes.RemoveAll(i => i.m_owner == a_owner && i.m_method == a_method);
		}

		private static void RunInvokes()
		{
			foreach (Invocation inv in s_invokes.ToArray())
			{
				if (Time.time < inv.m_time || !s_invokes.Contains(inv)) continue;
				if (inv.m_repeatRate > 0f) inv.m_time += inv.m_repeatRate;
				else s_invokes.Remove(inv);
				Call(inv.m_owner, inv.m_method, null, false, true);
			}
		}

		#endregion

		#region LOOP

		private static void ForEachRunning(string a_message)
		{
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (mb.m_started && !mb.m_destroyed && mb.m_enabled && mb.gameObject.m_active) SendEngineMessage(mb, a_message);
			}
		}

		/// <summary>One frame: Start, FixedUpdate on the fixed step, Update, coroutines and invokes, LateUpdate, OnGUI,
		/// end-of-frame coroutines, destruction and a pending level load.</summary>
		internal static void Frame(float a_realDelta)
		{
			if (iPhoneUtils.PlayFrame(a_realDelta)) return;
			Time.s_frameCount++;
			Time.s_realtime += a_realDelta;
			Time.s_deltaTime = a_realDelta * Time.timeScale;
			Time.s_time += Time.s_deltaTime;
			Input.NextFrame();

			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (!mb.m_started && !mb.m_destroyed && mb.m_awoken && mb.m_enabled && mb.gameObject.m_active)
				{
					mb.m_started = true;
					SendEngineMessage(mb, "Start");
				}
			}
			foreach (Animation anim in s_animations.ToArray())
			{
				if (!anim.m_started && anim.m_enabled && anim.gameObject.m_active) anim.Start();
			}

			float frameDelta = Time.s_deltaTime;
			while (Time.fixedDeltaTime > 0f && s_fixedTime + Time.fixedDeltaTime <= Time.s_time)
			{
				s_fixedTime += Time.fixedDeltaTime;
				Time.s_deltaTime = Time.fixedDeltaTime;
				ForEachRunning("FixedUpdate");
				foreach (Rigidbody body in s_bodies.ToArray()) body.Step(Time.fixedDeltaTime);
			}
			Time.s_deltaTime = frameDelta;

			ForEachRunning("Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (Animation anim in s_animations.ToArray()) anim.Step(Time.s_deltaTime);
			ForEachRunning("LateUpdate");
			GUI.s_inOnGUI = true;
			ForEachRunning("OnGUI");
			GUI.s_inOnGUI = false;
			GUI.s_clicks.Clear();
			GUI.s_slides.Clear();
			GUI.s_slider = 0;
			RunCoroutines(true);

			foreach (KeyValuePair<Object, float> pending in s_destroys.ToArray())
			{
				if (pending.Value > Time.s_time) continue;
				s_destroys.Remove(pending);
				DestroyNow(pending.Key);
			}
			if (s_pendingLevel >= 0)
			{
				int level = s_pendingLevel;
				s_pendingLevel = -1;
				LoadScene(level, true);
			}
		}

		#endregion

		#region SCENES

		internal static Scene FindScene(int a_index) { return s_scenes.Find(s => s.m_index == a_index); }

		internal static void RequestLoad(int a_index)
		{
			if (FindScene(a_index) == null) Debug.LogError("Level " + a_index + " couldn't be loaded because it has not been added to the build settings.");
			else s_pendingLevel = a_index;
		}

		internal static void RequestLoad(string a_name)
		{
			Scene scene = s_scenes.Find(s => s.m_name == a_name);
			if (scene == null) Debug.LogError("Level '" + a_name + "' couldn't be loaded because it has not been added to the build settings.");
			else s_pendingLevel = scene.m_index;
		}

		/// <summary>Destroys what DontDestroyOnLoad did not keep, builds the scene (its scripts wake once it is whole),
		/// then sends OnLevelWasLoaded(index) to every object.</summary>
		internal static void LoadScene(int a_index, bool a_notify)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.m_destroyed && go.transform.m_parent == null && !go.m_keepOnLoad) DestroyNow(go);
			}
			s_loadedScene = FindScene(a_index);
			EngineHost.LoadedScenes.Add(s_loadedScene.m_name);
			BeginDeferAwake();
			try
			{
				s_loadedScene.m_build();
			}
			finally
			{
				EndDeferAwake();
			}
			if (a_notify) Broadcast("OnLevelWasLoaded", a_index);
		}

		internal static void Reset()
		{
			foreach (GameObject go in s_objects.ToArray()) go.m_destroyed = true;
			foreach (MonoBehaviour mb in s_behaviours) mb.m_destroyed = true;
			s_objects.Clear();
			s_behaviours.Clear();
			s_bodies.Clear();
			s_animations.Clear();
			s_scenes.Clear();
			s_routines.Clear();
			s_invokes.Clear();
			s_destroys.Clear();
			s_pendingAwake.Clear();
			s_deferAwake = 0;
			s_pendingLevel = -1;
			s_fixedTime = 0f;
			s_loadedScene = null;
		}

		#endregion
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float a_seconds) { m_seconds = a_seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_name;
		internal bool m_done;
		internal bool m_endOfFrame;
		internal float m_resumeTime;
		internal int m_resumeFrame;
		internal Coroutine m_waitFor;
	}

	public class AsyncOperation : YieldInstruction { }
}
