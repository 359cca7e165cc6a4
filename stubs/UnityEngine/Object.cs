// Stand-in for UnityEngine (Unity 3.x API): Object, GameObject, Component, Behaviour and MonoBehaviour.
// Not Unity: a small engine that runs the game's scripts (see Engine.cs for the frame loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Models engine objects over one shared list of all game objects (Engine.s_objects) and each
	/// object's own component list, and leaves waking, messages, coroutines and destruction to the
	/// Engine class. A destroyed Object compares equal to null. AddComponent first adds any
	/// RequireComponent types the object lacks, then creates the component and hands it to
	/// Engine.Awaken. Activation wakes a script on first use or sends OnEnable/OnDisable, and
	/// deactivation stops the script's coroutines. Lookups skip destroyed entries, and Find, tag
	/// search and SendMessage skip inactive objects.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>Base of every engine object; a destroyed object compares equal to null and tests false.</summary>
	public class Object
	{
		internal bool m_destroyed;
		private string m_name = "";

		public virtual string name { get { return m_name; } set { m_name = value; } }

		internal static bool IsNull(Object a_obj) { return ReferenceEquals(a_obj, null) || a_obj.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object a_obj) { return !IsNull(a_obj); }
		public override bool Equals(object a_other) { return a_other is Object o ? this == o : a_other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object a_obj) { Destroy(a_obj, 0f); }
		public static void Destroy(Object a_obj, float a_delay) { if (!IsNull(a_obj)) Engine.ScheduleDestroy(a_obj, a_delay); }
		public static void DestroyObject(Object a_obj) { Destroy(a_obj, 0f); }

		/// <summary>Keeps the whole object (the root of a component's object) across level loads.</summary>
		public static void DontDestroyOnLoad(Object a_obj)
		{
			GameObject go = a_obj as GameObject ?? (a_obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_keepOnLoad = true;
		}

		public static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
		{
			return Engine.Instantiate(a_original, a_position, a_rotation);
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
		[Obsolete("Component.active is obsolete: use gameObject.active")]
		public bool active { get { return m_gameObject.active; } set { m_gameObject.active = value; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type a_type) { return m_gameObject.GetComponent(a_type); }
		public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool a_includeInactive = false) where T : Component { return m_gameObject.GetComponentsInChildren<T>(a_includeInactive); }

		public void SendMessage(string a_method, SendMessageOptions a_options) { m_gameObject.SendMessage(a_method, a_options); }
		public void SendMessage(string a_method, object a_value, SendMessageOptions a_options) { m_gameObject.SendMessage(a_method, a_value, a_options); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		/// <summary>Switching a script on or off sends it OnEnable or OnDisable once it is awake and its object is active.</summary>
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (this is MonoBehaviour mb && mb.m_awoken && m_gameObject.active) Engine.SendEngineMessage(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;

		public Coroutine StartCoroutine(IEnumerator a_routine) { return Engine.StartCoroutine(this, a_routine, null); }
		public Coroutine StartCoroutine(string a_methodName) { return StartCoroutine(a_methodName, null); }

		/// <summary>Calls the named method; an iterator runs as a coroutine that StopCoroutine can stop by that name.</summary>
		public Coroutine StartCoroutine(string a_methodName, object a_value)
		{
			object result = Engine.Call(this, a_methodName, a_value, a_value != null, true);
			return result is IEnumerator routine ? Engine.StartCoroutine(this, routine, a_methodName) : null;
		}

		public void StopCoroutine(string a_methodName) { Engine.StopCoroutines(this, a_methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
		public void Invoke(string a_methodName, float a_time) { Engine.AddInvoke(this, a_methodName, a_time, -1f); }
		public void InvokeRepeating(string a_methodName, float a_time, float a_repeatRate) { Engine.AddInvoke(this, a_methodName, a_time, a_repeatRate); }
		public void CancelInvoke(string a_methodName) { Engine.CancelInvoke(this, a_methodName); }
		public static void print(object a_message) { Debug.Log(a_message); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_keepOnLoad;
		private readonly Transform m_transform;
		private string m_tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string a_name)
		{
			name = a_name;
			m_transform = (Transform)AddComponentInternal(typeof(Transform));
			Engine.s_objects.Add(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which rejects a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag { get { return m_tag; } set { m_tag = value; } }
		public int layer { get; set; }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		/// <summary>Unity 3 activation: switches this object only; its scripts wake on the first activation.</summary>
		public bool active
		{
			get { return m_active; }
			set
			{
				if (m_active == value) return;
				m_active = value;
				foreach (Component c in m_components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
					if (value)
					{
						if (!mb.m_awoken) Engine.Awake(mb);
						else if (mb.m_enabled) Engine.SendEngineMessage(mb, "OnEnable");
					}
					else
					{
						Engine.StopCoroutines(mb, null);
						if (mb.m_awoken && mb.m_enabled) Engine.SendEngineMessage(mb, "OnDisable");
					}
				}
			}
		}

		public void SetActiveRecursively(bool a_state)
		{
			active = a_state;
			foreach (Transform child in m_transform) child.gameObject.SetActiveRecursively(a_state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type a_type)
		{
			foreach (RequireComponent req in a_type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(req.m_type) == null) AddComponent(req.m_type);
			}
			Component c = AddComponentInternal(a_type);
			Engine.Awaken(c);
			return c;
		}

		internal Component AddComponentInternal(Type a_type)
		{
			Component c = (Component)Activator.CreateInstance(a_type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			Engine.Track(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type a_type)
		{
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && a_type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		/// <summary>Finds a component by its class name.</summary>
		public Component GetComponent(string a_type)
		{
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && c.GetType().Name == a_type) return c;
			}
			return null;
		}

		/// <summary>The first component of type T on this object or its children, active objects only.</summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool a_includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			CollectInChildren(found, a_includeInactive);
			return found.ToArray();
		}

		private void CollectInChildren<T>(List<T> a_found, bool a_includeInactive) where T : Component
		{
			if (!a_includeInactive && !m_active) return;
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && c is T t) a_found.Add(t);
			}
			foreach (Transform child in m_transform) child.gameObject.CollectInChildren(a_found, a_includeInactive);
		}

		public void SendMessage(string a_method, SendMessageOptions a_options) { SendMessage(a_method, null, a_options, false); }
		public void SendMessage(string a_method, object a_value, SendMessageOptions a_options) { SendMessage(a_method, a_value, a_options, true); }

		/// <summary>Calls the method on every script of this object; an inactive object receives nothing.</summary>
		private void SendMessage(string a_method, object a_value, SendMessageOptions a_options, bool a_hasValue)
		{
			bool received = false;
			if (m_active && !m_destroyed)
			{
				foreach (Component c in m_components.ToArray())
				{
					if (c is MonoBehaviour mb && !mb.m_destroyed && Engine.HasMethod(mb.GetType(), a_method))
					{
						received = true;
						object result = Engine.Call(mb, a_method, a_value, a_hasValue, true);
						if (result is IEnumerator routine) Engine.StartCoroutine(mb, routine, null);
					}
				}
			}
			if (!received && a_options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + a_method + " has no receiver!");
			}
		}

		/// <summary>The first active object with the name.</summary>
		public static GameObject Find(string a_name)
		{
			// The name must match whole, so a slash-separated path finds nothing here, unlike
			// Unity, which walks such a path down the hierarchy.
			foreach (GameObject go in Engine.s_objects)
			{
				if (!go.m_destroyed && go.m_active && go.name == a_name) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string a_tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.s_objects)
			{
				if (!go.m_destroyed && go.m_active && go.m_tag == a_tag) found.Add(go);
			}
			return found.ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	/// <summary>AddComponent adds the required component first when the object lacks it.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_type;
		public RequireComponent(Type a_type) { m_type = a_type; }
	}
}
