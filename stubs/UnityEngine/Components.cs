// Stand-in for UnityEngine's built-in components (Unity 3.x API). They keep the state that scripts read back:
// audio plays for its clip's length, animations run for theirs, rigidbodies move by their velocity (no gravity, no
// collision response); rendering, particles and lights only store what they are given.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationPlayMode { Stop, Queue, Mix }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public enum AudioRolloffMode { Logarithmic, Linear }
	public enum LightRenderMode { Auto, ForcePixel, ForceVertex }

	public class AudioClip : Object
	{
		internal float m_length;
		public float length { get { return m_length; } }
	}

	/// <summary>Plays from Play until Stop or until its clip's length has passed in real time (looping clips play on).</summary>
	public class AudioSource : Behaviour
	{
		private float m_startTime;
		private bool m_playing;

		public float volume { get; set; } = 1f;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public bool bypassEffects { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }

		private float elapsed { get { return Time.realtimeSinceStartup - m_startTime; } }
		public bool isPlaying { get { return m_playing && clip != null && (loop || elapsed < clip.length); } }
		/// <summary>
		/// Samples are counted at a fixed 44100 per second here, while Unity counts them at the
		/// clip's own frequency.
		/// </summary>
		public int timeSamples { get { return isPlaying ? (int)(elapsed % clip.length * 44100f) : 0; } }

		public void Play()
		{
			m_playing = true;
			m_startTime = Time.realtimeSinceStartup;
		}

		public void Stop() { m_playing = false; }
		/// <summary>
		/// PlayOneShot plays nothing in this stub and leaves isPlaying unchanged, unlike Unity,
		/// which plays the clip once alongside the source's own clip.
		/// </summary>
		public void PlayOneShot(AudioClip a_clip) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency { get; set; } = 5000f;
	}

	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference a_ref) { return !ReferenceEquals(a_ref, null); }
	}

	public class AnimationClip : Object
	{
		internal float m_length;
		public float length { get { return m_length; } }
	}

	public sealed class AnimationState : TrackedReference
	{
		internal string m_name;
		internal float m_length;
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; }
		public int layer { get; set; }
		public bool enabled { get; set; }
		public WrapMode wrapMode { get; set; }
		public string name { get { return m_name; } }
		public float length { get { return m_length; } }
		internal bool playing { get { return enabled && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || time < m_length); } }
	}

	/// <summary>One state per clip (null for an unknown name); a state plays until its clip's length has passed, or on when it loops.
	/// The default clip plays by itself when the object starts, unless playAutomatically is off.</summary>
	public class Animation : Behaviour
	{
		internal readonly List<AnimationState> m_states = new List<AnimationState>();
		private string m_queued;
		private WrapMode m_wrapMode;
		[System.NonSerialized] internal bool m_started;
		public bool playAutomatically = true;
		public AnimationClip clip;

		public AnimationState this[string a_name] { get { return m_states.Find(s => s.m_name == a_name); } }

		public WrapMode wrapMode
		{
			get { return m_wrapMode; }
			set { m_wrapMode = value; foreach (AnimationState s in m_states) s.wrapMode = value; }
		}

		public bool isPlaying { get { return m_states.Exists(s => s.playing); } }
		public bool IsPlaying(string a_name) { AnimationState s = this[a_name]; return s != null && s.playing; }

		public bool Play() { return m_states.Count > 0 && Play(m_states[0].m_name); }
		[System.Obsolete]
		public bool Play(string a_name, AnimationPlayMode a_mode) { return Play(a_name); }

		/// <summary>Plays the clip and stops the others of its layer; a clip already playing does not rewind.</summary>
		public bool Play(string a_name)
		{
			AnimationState state = this[a_name];
			if (state == null) return false;
			foreach (AnimationState s in m_states)
			{
				if (s != state && s.layer == state.layer) Stop(s);
			}
			if (!state.playing) state.time = 0f;
			state.enabled = true;
			state.weight = 1f;
			return true;
		}

		public void CrossFade(string a_name) { Play(a_name); }
		/// <summary>
		/// The fade length is ignored here and the clip starts at once at full weight, unlike
		/// Unity, which blends it in over that time.
		/// </summary>
		public void CrossFade(string a_name, float a_fadeLength) { Play(a_name); }

		public AnimationState PlayQueued(string a_name)
		{
			// Only one name waits here, so a later call while a clip plays replaces the earlier
			// one, and the clip's own state is returned; Unity queues each call and returns a new
			// state for the queued copy.
			if (isPlaying) m_queued = a_name;
			else Play(a_name);
			return this[a_name];
		}

		public void Stop() { foreach (AnimationState s in m_states) Stop(s); }
		public void Stop(string a_name) { AnimationState s = this[a_name]; if (s != null) Stop(s); }
		/// <summary>
		/// An empty body: Unity matches the playback speed of the layer's animations, this stub
		/// changes nothing.
		/// </summary>
		public void SyncLayer(int a_layer) { }

		private static void Stop(AnimationState a_state)
		{
			a_state.enabled = false;
			a_state.time = 0f;
		}

		/// <summary>On its object's first frame: plays the default clip when it plays automatically.</summary>
		internal void Start()
		{
			m_started = true;
			if (!playAutomatically || clip == null) return;
			if (this[clip.name] == null) AddClip(clip.name, clip.length);
			Play(clip.name);
		}

		internal void AddClip(string a_name, float a_length)
		{
			m_states.Add(new AnimationState { m_name = a_name, m_length = a_length, wrapMode = m_wrapMode });
		}

		internal void Step(float a_deltaTime)
		{
			if (!m_enabled || !gameObject.active) return;
			foreach (AnimationState s in m_states)
			{
				if (!s.enabled) continue;
				s.time += a_deltaTime * s.speed;
				if (!s.playing && s.wrapMode != WrapMode.ClampForever) Stop(s);
			}
			if (m_queued != null && !isPlaying)
			{
				Play(m_queued);
				m_queued = null;
			}
		}
	}

	/// <summary>A non-kinematic body moves by its velocity on each fixed step; forces change the velocity. No gravity and
	/// no collision response.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public Vector3 centerOfMass { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public bool freezeRotation { get; set; }
		public bool useConeFriction { get; set; }
		public float maxAngularVelocity { get; set; } = 7f;
		public int solverIterationCount { get; set; } = 6;
		public RigidbodyConstraints constraints { get; set; }
		public Vector3 position { get { return transform.position; } }

		public void AddForce(Vector3 a_force) { AddForce(a_force, ForceMode.Force); }

		public void AddForce(Vector3 a_force, ForceMode a_mode)
		{
			switch (a_mode)
			{
				case ForceMode.Force: velocity += a_force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += a_force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += a_force / mass; break;
				default: velocity += a_force; break;
			}
		}

		public void AddRelativeForce(Vector3 a_force) { AddForce(transform.TransformDirection(a_force), ForceMode.Force); }
		public void AddRelativeForce(Vector3 a_force, ForceMode a_mode) { AddForce(transform.TransformDirection(a_force), a_mode); }
		public void AddExplosionForce(float a_force, Vector3 a_position, float a_radius) { AddExplosionForce(a_force, a_position, a_radius, 0f, ForceMode.Force); }

		/// <summary>Pushes away from the explosion, falling off linearly to nothing at the radius.</summary>
		public void AddExplosionForce(float a_force, Vector3 a_position, float a_radius, float a_upwardsModifier, ForceMode a_mode)
		{
			// a_upwardsModifier is ignored here, unlike Unity, which lifts the push by taking the
			// explosion point that far below the body.
			Vector3 away = position - a_position;
			float distance = away.magnitude;
			if (a_radius > 0f && distance > a_radius) return;
			AddForce(away.normalized * (a_radius > 0f ? a_force * (1f - distance / a_radius) : a_force), a_mode);
		}

		internal void Step(float a_deltaTime)
		{
			if (isKinematic || constraints == RigidbodyConstraints.FreezeAll || !gameObject.active) return;
			if (drag > 0f) velocity *= Mathf.Clamp01(1f - drag * a_deltaTime);
			transform.position = transform.position + velocity * a_deltaTime;
			if (!freezeRotation && angularVelocity.sqrMagnitude > 0f)
			{
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * a_deltaTime * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public Vector3 center { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}

	public class CapsuleCollider : Collider { }

	public class CharacterController : Collider
	{
		public Vector3 velocity { get; set; }
	}

	public class WheelCollider : Collider
	{
		public float motorTorque { get; set; }
		public float steerAngle { get; set; }
		public float rpm { get; set; }
		/// <summary>
		/// A plain settable value that starts true and never changes by itself; Unity's is
		/// read-only and comes from the wheel touching ground.
		/// </summary>
		public bool isGrounded { get; set; } = true;
	}

	public class Joint : Component { }
	public class HingeJoint : Joint { }

	/// <summary>A perspective camera: ScreenPointToRay casts from its position through the screen point.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		public Ray ScreenPointToRay(Vector3 a_screenPoint)
		{
			float tan = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2f * a_screenPoint.x / Screen.width - 1f) * tan * aspect, (2f * a_screenPoint.y / Screen.height - 1f) * tan, 1f);
			// The ray starts at the camera's position here, while Unity's starts on the near clip
			// plane.
			return new Ray(transform.position, transform.rotation * local);
		}

		public Matrix4x4 cameraToWorldMatrix { get { return Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(1f, 1f, -1f)); } }
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();
		public Color color { get; set; } = Color.white;
		public void SetFloat(string a_name, float a_value) { m_properties[a_name] = a_value; }
		public void SetColor(string a_name, Color a_value) { m_properties[a_name] = a_value; }
		public void SetTexture(string a_name, Texture a_value) { m_properties[a_name] = a_value; }
		public void SetMatrix(string a_name, Matrix4x4 a_value) { m_properties[a_name] = a_value; }
	}

	public class Renderer : Component
	{
		private Material[] m_materials = { new Material() };
		public bool enabled { get; set; } = true;
		/// <summary>
		/// material and sharedMaterial return the same object here, so changing one changes what
		/// the other returns; Unity copies the shared material the first time material is read.
		/// </summary>
		public Material material { get { return m_materials[0]; } }
		public Material sharedMaterial { get { return m_materials[0]; } }
		public Material[] materials { get { return m_materials; } set { m_materials = value; } }
		public Material[] sharedMaterials { get { return m_materials; } set { m_materials = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		private readonly Color[] m_pixels;
		public Texture2D(int a_width, int a_height) { width = a_width; height = a_height; m_pixels = new Color[a_width * a_height]; }
		public void SetPixel(int a_x, int a_y, Color a_color) { m_pixels[a_y * width + a_x] = a_color; }
		public void Apply() { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
		public float minEmission { get; set; }
		public float maxEmission { get; set; }
	}

	public class Light : Behaviour
	{
		public LightRenderMode renderMode { get; set; }
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text { get; set; }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
	}
}
