// Stand-in for the Unity engine: Object (names, Instantiate, Destroy, and the == rules for destroyed objects).
namespace UnityEngine {
	public class Object {
		string m_name = "";
		internal bool destroyed;
		internal bool dontDestroyOnLoad;

		public string name {
			get { Component c = this as Component; return c != null && c.m_go != null ? c.m_go.name : m_name; }
			set { Component c = this as Component; if (c != null && c.m_go != null) c.m_go.name = value; else m_name = value; }
		}

		public static Object Instantiate(Object original) {
			GameObject go = original as GameObject;
			if (go != null) return Engine.Clone(go);
			Component c = original as Component;
			if (c != null) {
				GameObject copy = Engine.Clone(c.gameObject);
				return copy.components[c.gameObject.components.IndexOf(c)];
			}
			Object o = (Object)original.MemberwiseClone();
			o.name = original.name + "(Clone)";
			original.CopyTo(o);
			return o;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object o = Instantiate(original);
			Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
			t.position = position;
			t.rotation = rotation;
			return o;
		}

		public static void Destroy(Object obj) {
			if (obj != null) Engine.toDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj) {
			if (obj != null) Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			Component c = obj as Component;
			(c != null ? c.gameObject : obj).dontDestroyOnLoad = true;
		}

		// Assets whose state must not be shared with the original after Instantiate.
		internal virtual void CopyTo(Object copy) { }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		/// <summary>
		/// Equals compares references only, unlike Unity, whose Equals treats a destroyed object as
		/// null the way == does.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}
}
