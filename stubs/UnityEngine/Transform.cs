// Stand-in for the Unity engine: Transform (parent and children, local and world position, rotation and scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		Transform m_parent;
		Vector3 m_localPosition;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = Vector3.one;

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		public Transform parent {
			get { return m_parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				SetParentLocal(value);
				position = p;
				rotation = r;
				Vector3 ps = m_parent == null ? Vector3.one : m_parent.lossyScale;
				m_localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		internal void SetParentLocal(Transform value) {
			if (m_parent != null) m_parent.children.Remove(this);
			m_parent = value;
			if (value != null) value.children.Add(this);
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		/// <summary>
		/// Scales multiply axis by axis with rotations ignored; Unity derives the lossy scale from
		/// the whole rotated matrix, so a rotated child of a non-uniformly scaled parent gets other
		/// values there.
		/// </summary>
		internal Vector3 lossyScale {
			get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
		}

		internal Vector3 TransformPoint(Vector3 p) {
			Vector3 local = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, p);
			return m_parent == null ? local : m_parent.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 inParent = m_parent == null ? p : m_parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(m_localRotation) * (inParent - m_localPosition);
			return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
		}

		public Vector3 position {
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value, Vector3.up); }
		}

		public Vector3 right {
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
		}

		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(position, rotation, lossyScale); } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
