// Stand-in for UnityEngine.Transform (Unity 3.x API): a local pose under a parent, with the world pose worked out from it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
		public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return m_parent; }
			// Local scale is left as it was, whereas Unity also changes it so the world scale
			// stays the same.
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				m_parent?.m_children.Remove(this);
				m_parent = value;
				value?.m_children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return m_children.Count; } }

		/// <summary>Finds a child by name, or a descendant by a path such as "a/b".</summary>
		public Transform Find(string a_name)
		{
			Transform current = this;
			foreach (string part in a_name.Split('/'))
			{
				current = current.m_children.Find(c => c.name == part);
				if (current == null) return null;
			}
			return current;
		}

		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

		public void Translate(Vector3 a_translation) { position = position + TransformDirection(a_translation); }
		public void Translate(float a_x, float a_y, float a_z) { Translate(new Vector3(a_x, a_y, a_z)); }
		public void Rotate(Vector3 a_eulerAngles) { m_localRotation = m_localRotation * Quaternion.Euler(a_eulerAngles); }

		public void RotateAround(Vector3 a_point, Vector3 a_axis, float a_angle)
		{
			Quaternion turn = Quaternion.AngleAxis(a_angle, a_axis);
			position = a_point + turn * (position - a_point);
			rotation = turn * rotation;
		}

		public void LookAt(Transform a_target) { LookAt(a_target.position); }

		public void LookAt(Vector3 a_worldPosition)
		{
			Vector3 direction = a_worldPosition - position;
			if (direction.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(direction);
		}

		public Vector3 TransformDirection(Vector3 a_direction) { return rotation * a_direction; }

		public Vector3 TransformPoint(Vector3 a_point)
		{
			Vector3 local = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, a_point);
			return m_parent == null ? local : m_parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 a_point)
		{
			Vector3 inParent = m_parent == null ? a_point : m_parent.InverseTransformPoint(a_point);
			Vector3 p = Quaternion.Inverse(m_localRotation) * (inParent - m_localPosition);
			return new Vector3(p.x / m_localScale.x, p.y / m_localScale.y, p.z / m_localScale.z);
		}
	}
}
