// Stand-in for UnityEngine's maths and plain data types (Unity 3.x API): vectors, quaternions (Unity's ZXY Euler
// angles in degrees), Mathf, Random, Color, Rect, LayerMask, Matrix4x4, Ray and the hit, touch and collision records.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Provides the vector, quaternion and scalar maths that the scripts use, with plain formulas.
	/// Quaternion.Euler multiplies axis rotations about y, x and z in that order, so a vector is
	/// turned about z first. LookRotation builds an orthonormal basis from forward and up and
	/// converts it to a quaternion. Matrix4x4 keeps sixteen floats row by row for TRS and for its
	/// Gauss-Jordan inverse. The other structs are records that the host fills through their
	/// constructors.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2(float a_x, float a_y) { x = a_x; y = a_y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float a_x, float a_y, float a_z) { x = a_x; y = a_y; z = a_z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }
		public void Normalize() { this = normalized; }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }

		/// <summary>The angle in degrees between two directions.</summary>
		public static float Angle(Vector3 a, Vector3 b)
		{
			return (float)Math.Acos(Mathf.Clamp(Dot(a.normalized, b.normalized), -1f, 1f)) * Mathf.Rad2Deg;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object a_other) { return a_other is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float a_x, float a_y, float a_z, float a_w) { x = a_x; y = a_y; z = a_z; w = a_w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion AngleAxis(float a_angle, Vector3 a_axis)
		{
			Vector3 n = a_axis.normalized * (float)Math.Sin(a_angle * Mathf.Deg2Rad * 0.5f);
			return new Quaternion(n.x, n.y, n.z, (float)Math.Cos(a_angle * Mathf.Deg2Rad * 0.5f));
		}

		/// <summary>Unity's order: z, then x, then y, in degrees.</summary>
		public static Quaternion Euler(Vector3 a_euler)
		{
			return AngleAxis(a_euler.y, Vector3.up) * AngleAxis(a_euler.x, Vector3.right) * AngleAxis(a_euler.z, Vector3.forward);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * (y * z - w * x);
				float ex, ey, ez;
				if (Math.Abs(m12) < 0.99999f)
				{
					ex = (float)Math.Asin(-m12);
					ey = (float)Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
					ez = (float)Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				}
				else
				{
					ex = m12 < 0f ? Mathf.PI / 2f : -Mathf.PI / 2f;
					ey = (float)Math.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
					ez = 0f;
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		private static float Degrees(float a_radians)
		{
			float d = a_radians * Mathf.Rad2Deg % 360f;
			return d < 0f ? d + 360f : d + 0f;
		}

		public static Quaternion LookRotation(Vector3 a_forward) { return LookRotation(a_forward, Vector3.up); }

		public static Quaternion LookRotation(Vector3 a_forward, Vector3 a_up)
		{
			Vector3 f = a_forward.normalized;
			Vector3 r = Vector3.Cross(a_up, f);
			if (r.sqrMagnitude < 1E-10f) r = Vector3.Cross(Vector3.forward, f);
			r.Normalize();
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float s2 = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
			return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, 0.25f * s2, (r.y - u.x) / s2);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float cos = Dot(a, b);
			if (cos < 0f)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				cos = -cos;
			}
			float wa = 1f - t, wb = t;
			if (cos < 0.9995f)
			{
				double angle = Math.Acos(cos), sin = Math.Sin(angle);
				wa = (float)(Math.Sin((1f - t) * angle) / sin);
				wb = (float)(Math.Sin(t * angle) / sin);
			}
			Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static float Angle(Quaternion a, Quaternion b)
		{
			return (float)Math.Acos(Math.Min(Math.Abs(Dot(a, b)), 1f)) * 2f * Mathf.Rad2Deg;
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float value) { return a == b ? 0f : Clamp01((value - a) / (b - a)); }
	}

	public static class Random
	{
		/// <summary>
		/// The generator is seeded with 0, so every run draws the same sequence, unlike Unity,
		/// whose generator starts from a different seed each run.
		/// </summary>
		internal static System.Random s_random = new System.Random(0);

		/// <summary>An int in [min, max): max is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned, unlike Unity's float Range,
		/// which includes both ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float a_r, float a_g, float a_b, float a_a = 1f) { r = a_r; g = a_g; b = a_b; a = a_a; }

		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public Rect(float a_x, float a_y, float a_width, float a_height) { x = a_x; y = a_y; width = a_width; height = a_height; }
		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }
	}

	public struct LayerMask
	{
		private int m_mask;
		public int value { get { return m_mask; } set { m_mask = value; } }
		public static implicit operator int(LayerMask a_mask) { return a_mask.m_mask; }
		public static implicit operator LayerMask(int a_mask) { return new LayerMask { m_mask = a_mask }; }
	}

	/// <summary>A 4x4 matrix, row-major.</summary>
	public struct Matrix4x4
	{
		/// <summary>
		/// A default-constructed matrix holds a null array here, so reading its inverse throws a
		/// NullReferenceException, unlike Unity, whose default matrix is all zeros.
		/// </summary>
		internal float[] m_values;

		internal static Matrix4x4 TRS(Vector3 a_position, Quaternion a_rotation, Vector3 a_scale)
		{
			Vector3 c0 = a_rotation * new Vector3(a_scale.x, 0f, 0f), c1 = a_rotation * new Vector3(0f, a_scale.y, 0f), c2 = a_rotation * new Vector3(0f, 0f, a_scale.z);
			return new Matrix4x4 { m_values = new float[] { c0.x, c1.x, c2.x, a_position.x, c0.y, c1.y, c2.y, a_position.y, c0.z, c1.z, c2.z, a_position.z, 0f, 0f, 0f, 1f } };
		}

		/// <summary>The inverse by Gauss-Jordan elimination.</summary>
		public Matrix4x4 inverse
		{
			get
			{
				double[,] m = new double[4, 8];
				for (int i = 0; i < 4; i++)
				{
					for (int j = 0; j < 4; j++) m[i, j] = m_values[i * 4 + j];
					m[i, i + 4] = 1;
				}
				for (int col = 0; col < 4; col++)
				{
					int pivot = col;
					for (int i = col + 1; i < 4; i++) if (Math.Abs(m[i, col]) > Math.Abs(m[pivot, col])) pivot = i;
					for (int j = 0; j < 8; j++) { double t = m[col, j]; m[col, j] = m[pivot, j]; m[pivot, j] = t; }
					double p = m[col, col];
					for (int j = 0; j < 8; j++) m[col, j] /= p;
					for (int i = 0; i < 4; i++)
					{
						if (i == col) continue;
						double f = m[i, col];
						for (int j = 0; j < 8; j++) m[i, j] -= f * m[col, j];
					}
				}
				float[] result = new float[16];
				for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) result[i * 4 + j] = (float)m[i, j + 4];
				return new Matrix4x4 { m_values = result };
			}
		}
	}

	public struct Ray
	{
		private Vector3 m_origin, m_direction;
		public Ray(Vector3 a_origin, Vector3 a_direction) { m_origin = a_origin; m_direction = a_direction.normalized; }
		public Vector3 origin { get { return m_origin; } }
		public Vector3 direction { get { return m_direction; } }
	}

	public struct RaycastHit
	{
		internal Collider m_collider;
		internal Vector3 m_point;
		internal float m_distance;
		public Collider collider { get { return m_collider; } }
		public Vector3 point { get { return m_point; } }
		public float distance { get { return m_distance; } }
		/// <summary>
		/// This always gives the collider's transform, unlike Unity, which gives the transform of
		/// the collider's attached rigidbody when it has one.
		/// </summary>
		public Transform transform { get { return m_collider == null ? null : m_collider.transform; } }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float a_time, float a_value) { time = a_time; value = a_value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] a_keys) { keys = a_keys; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		private Vector2 m_position;
		private TouchPhase m_phase;
		/// <summary>For the host, which sets the touches of a frame.</summary>
		public Touch(Vector2 a_position, TouchPhase a_phase) { m_position = a_position; m_phase = a_phase; }
		public Vector2 position { get { return m_position; } }
		public TouchPhase phase { get { return m_phase; } }
	}

	public struct ContactPoint
	{
		private Vector3 m_point, m_normal;
		private Collider m_thisCollider, m_otherCollider;
		/// <summary>For the host, which delivers collisions.</summary>
		public ContactPoint(Vector3 a_point, Vector3 a_normal, Collider a_thisCollider, Collider a_otherCollider)
		{
			m_point = a_point;
			m_normal = a_normal;
			m_thisCollider = a_thisCollider;
			m_otherCollider = a_otherCollider;
		}
		public Vector3 point { get { return m_point; } }
		public Vector3 normal { get { return m_normal; } }
		public Collider thisCollider { get { return m_thisCollider; } }
		public Collider otherCollider { get { return m_otherCollider; } }
	}

	public class Collision
	{
		private readonly Collider m_collider;
		private readonly ContactPoint[] m_contacts;
		private readonly Vector3 m_relativeVelocity;
		/// <summary>For the host, which delivers collisions: the other collider, the contacts and the relative velocity.</summary>
		public Collision(Collider a_collider, ContactPoint[] a_contacts, Vector3 a_relativeVelocity)
		{
			m_collider = a_collider;
			m_contacts = a_contacts ?? new ContactPoint[0];
			m_relativeVelocity = a_relativeVelocity;
		}
		public Collider collider { get { return m_collider; } }
		public ContactPoint[] contacts { get { return m_contacts; } }
		public Vector3 relativeVelocity { get { return m_relativeVelocity; } }
		public GameObject gameObject { get { return m_collider == null ? null : m_collider.gameObject; } }
		public Rigidbody rigidbody { get { return m_collider == null ? null : m_collider.attachedRigidbody; } }
	}
}
