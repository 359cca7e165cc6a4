// Stand-in for UnityEngine.Physics queries (Unity 3.x API): rays, lines and spheres tested against the enabled colliders
// of active objects; a ray that starts inside a collider does not hit it. A sphere collider is tested by its radius,
// a box by its size, any other collider as a sphere of 0.5.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Vector3 a_origin, Vector3 a_direction, float a_distance)
		{
			return Raycast(a_origin, a_direction, out RaycastHit hit, a_distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray a_ray, out RaycastHit a_hit, float a_distance)
		{
			return Raycast(a_ray.origin, a_ray.direction, out a_hit, a_distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray a_ray, out RaycastHit a_hit, float a_distance, int a_layerMask)
		{
			return Raycast(a_ray.origin, a_ray.direction, out a_hit, a_distance, a_layerMask);
		}

		/// <summary>The nearest collider on the ray within the distance whose layer is in the mask.</summary>
		public static bool Raycast(Vector3 a_origin, Vector3 a_direction, out RaycastHit a_hit, float a_distance, int a_layerMask)
		{
			// Only the collider, distance and point are filled in here; Unity's hit also carries
			// the surface normal.
			a_hit = default(RaycastHit);
			Vector3 dir = a_direction.normalized;
			float best = a_distance;
			foreach (Collider c in Colliders(a_layerMask))
			{
				float t = Intersect(c, a_origin, dir);
				if (t >= 0f && t <= best)
				{
					best = t;
					a_hit.m_collider = c;
					a_hit.m_distance = t;
					a_hit.m_point = a_origin + dir * t;
				}
			}
			return a_hit.m_collider != null;
		}

		public static bool Linecast(Vector3 a_start, Vector3 a_end, out RaycastHit a_hit, int a_layerMask)
		{
			return Raycast(a_start, a_end - a_start, out a_hit, Vector3.Distance(a_start, a_end), a_layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 a_position, float a_radius) { return OverlapSphere(a_position, a_radius, DefaultRaycastLayers); }

		public static Collider[] OverlapSphere(Vector3 a_position, float a_radius, int a_layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders(a_layerMask))
			{
				Transform t = c.transform;
				if (c is BoxCollider box)
				{
					Vector3 local = t.InverseTransformPoint(a_position) - box.center, half = box.size * 0.5f;
					Vector3 closest = new Vector3(Mathf.Clamp(local.x, -half.x, half.x), Mathf.Clamp(local.y, -half.y, half.y), Mathf.Clamp(local.z, -half.z, half.z));
					if (Vector3.Distance(t.TransformPoint(closest + box.center), a_position) <= a_radius) found.Add(c);
				}
				else if (Vector3.Distance(Center(c), a_position) <= Radius(c) + a_radius) found.Add(c);
			}
			return found.ToArray();
		}

		private static IEnumerable<Collider> Colliders(int a_layerMask)
		{
			foreach (GameObject go in Engine.s_objects.ToArray())
			{
				if (go.m_destroyed || !go.m_active || (a_layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.m_components)
				{
					if (c is Collider col && !col.m_destroyed && col.enabled) yield return col;
				}
			}
		}

		private static Vector3 Center(Collider a_collider)
		{
			return a_collider.transform.TransformPoint(a_collider is SphereCollider s ? s.center : Vector3.zero);
		}

		private static float Radius(Collider a_collider)
		{
			Vector3 scale = a_collider.transform.localScale;
			return (a_collider is SphereCollider s ? s.radius : 0.5f) * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
		}

		/// <summary>The distance along the ray to the collider's surface (0 from inside), or -1 for a miss.</summary>
		private static float Intersect(Collider a_collider, Vector3 a_origin, Vector3 a_dir)
		{
			if (a_collider is BoxCollider box)
			{
				Transform t = box.transform;
				Vector3 o = t.InverseTransformPoint(a_origin) - box.center;
				Vector3 d = t.InverseTransformPoint(a_origin + a_dir) - box.center - o;
				float near = float.MinValue, far = float.MaxValue;
				float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(ds[i]) < 1E-8f)
					{
						if (Math.Abs(os[i]) > hs[i]) return -1f;
						continue;
					}
					float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					if (near > far) return -1f;
				}
				return near < 0f ? -1f : near;
			}
			Vector3 toCenter = Center(a_collider) - a_origin;
			float r = Radius(a_collider), along = Vector3.Dot(toCenter, a_dir);
			float distSq = toCenter.sqrMagnitude - along * along;
			if (distSq > r * r) return -1f;
			float half = (float)Math.Sqrt(r * r - distSq);
			return along - half < 0f ? -1f : along - half;
		}
	}
}
