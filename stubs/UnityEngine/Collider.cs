// Stand-in for the Unity engine: Collider. A box collider (and a mesh collider) is the box of its transform's
// position and scale; a grown placeholder collider has no shape and takes no part in physics.
namespace UnityEngine {
	public class Collider : Component {
		public PhysicMaterial sharedMaterial { get; set; }
		public bool isTrigger { get; set; }
		public bool enabled { get; set; } = true;

		internal virtual Vector3 size { get { return Vector3.one; } }
		internal Vector3 min { get { return transform.position - half(Vector3.Scale(transform.lossyScale, size)); } }
		internal Vector3 max { get { return transform.position + half(Vector3.Scale(transform.lossyScale, size)); } }

		static Vector3 half(Vector3 s) {
			return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f;
		}

		internal virtual Vector3 ClosestPoint(Vector3 p) {
			Vector3 lo = min, hi = max;
			return new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
		}

		// The ray's distance to the box, not from inside it (slab method).
		internal virtual bool Raycast(Vector3 o, Vector3 d, out float t, out Vector3 normal) {
			Vector3 lo = min, hi = max;
			t = 0;
			normal = Vector3.up;
			if (o.x > lo.x && o.x < hi.x && o.y > lo.y && o.y < hi.y && o.z > lo.z && o.z < hi.z) return false;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, los = { lo.x, lo.y, lo.z }, his = { hi.x, hi.y, hi.z };
			int axis = 1;
			float sign = 1;
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs(ds[i]) < 1e-8f) {
					if (os[i] < los[i] || os[i] > his[i]) return false;
					continue;
				}
				float t1 = (los[i] - os[i]) / ds[i], t2 = (his[i] - os[i]) / ds[i];
				float s = -1;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1; }
				if (t1 > near) { near = t1; axis = i; sign = s; }
				if (t2 < far) far = t2;
				if (near > far || far < 0) return false;
			}
			if (near < 0) return false;
			t = near;
			normal = axis == 0 ? new Vector3(sign, 0, 0) : (axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign));
			return true;
		}
	}
}
