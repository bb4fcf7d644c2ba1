// Stand-in for the Unity engine: SphereCollider (radius times the transform's largest scale).
namespace UnityEngine {
	public class SphereCollider : Collider {
		public float radius { get; set; } = 0.5f;

		internal float worldRadius {
			get { Vector3 s = transform.lossyScale; return radius * Mathf.Abs(System.Math.Max(s.x, System.Math.Max(s.y, s.z))); }
		}

		internal override Vector3 ClosestPoint(Vector3 p) {
			Vector3 d = p - transform.position;
			return d.magnitude <= worldRadius ? p : transform.position + d.normalized * worldRadius;
		}

		internal override bool Raycast(Vector3 o, Vector3 d, out float t, out Vector3 normal) {
			Vector3 oc = o - transform.position;
			float r = worldRadius;
			float b = Vector3.Dot(oc, d), c = oc.sqrMagnitude - r * r;
			t = 0;
			normal = Vector3.up;
			if (c <= 0) return false;
			float disc = b * b - c;
			if (disc < 0) return false;
			t = -b - Mathf.Sqrt(disc);
			if (t < 0) return false;
			normal = (o + d * t - transform.position).normalized;
			return true;
		}

		// How far this sphere sinks into the other collider, and the way out.
		internal bool Overlaps(Collider other, out Vector3 normal, out float depth) {
			Vector3 c = transform.position;
			Vector3 p = other.ClosestPoint(c);
			Vector3 d = c - p;
			float r = worldRadius;
			normal = Vector3.up;
			depth = 0;
			if (d.sqrMagnitude > r * r) return false;
			if (d.sqrMagnitude > 1e-12f) {
				normal = d.normalized;
				depth = r - d.magnitude;
			} else {
				// The centre is inside a box: out through its top.
				depth = other.max.y - c.y + r;
			}
			return true;
		}
	}
}
