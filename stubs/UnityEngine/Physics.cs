// Stand-in for the Unity engine: Physics, plain and enough for a golf ball on a course. Rigidbodies move with
// gravity in the FixedUpdate steps; a rigidbody's sphere against box colliders (BoxCollider, MeshCollider: the
// transform's box) and spheres stops sinking in and loses its speed into the surface but for one step's fall
// under gravity; collision and trigger messages go to both sides. Raycasts hit colliders on the layers of the
// mask, not those that hold the origin.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Physics {
		internal const int DefaultRaycastLayers = ~(1 << 2);
		static List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();
		static List<KeyValuePair<Collider, Collider>> inside = new List<KeyValuePair<Collider, Collider>>();

		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		internal static void Reset() {
			touching.Clear();
			inside.Clear();
			gravity = new Vector3(0, -9.81f, 0);
		}

		static List<Collider> colliders() {
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Engine.objects) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					Collider col = c as Collider;
					if (col != null && col.enabled && !col.grown) all.Add(col);
				}
			}
			return all;
		}

		internal static void Step(float dt) {
			List<Collider> all = colliders();
			List<KeyValuePair<Collider, Collider>> nowTouching = new List<KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Collider, Collider>> nowInside = new List<KeyValuePair<Collider, Collider>>();
			foreach (Collider own in all) {
				Rigidbody body = own.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
				SphereCollider sphere = own as SphereCollider;
				// Only a non-trigger SphereCollider with a rigidbody on its object is moved and
				// pushed out here; Unity simulates rigidbodies with any collider shape, while here
				// two colliders neither of which is such a sphere never collide.
				if (body == null || body.grown || sphere == null || own.isTrigger) continue;
				if (!body.isKinematic) {
					// Velocity changes only by the summed force, acceleration and gravity: no drag
					// is applied and the body is never rotated, unlike Unity's rigidbodies.
					Vector3 a = body.acceleration + body.force / body.mass + (body.useGravity ? gravity : Vector3.zero);
					body.velocity = body.velocity + a * dt;
					body.position = body.position + body.velocity * dt;
				}
				body.force = Vector3.zero;
				body.acceleration = Vector3.zero;
				foreach (Collider other in all) {
					if (other.gameObject == own.gameObject) continue;
					Vector3 normal;
					float depth;
					if (!sphere.Overlaps(other, out normal, out depth)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(own, other);
					if (other.isTrigger) {
						nowInside.Add(pair);
						continue;
					}
					if (body.isKinematic) continue;
					body.position = body.position + normal * depth;
					// A body resting under gravity still carries this step's small speed into the surface.
					float into = Vector3.Dot(body.velocity, normal);
					float rest = body.useGravity ? System.Math.Min(0, Vector3.Dot(gravity, normal) * dt) : 0;
					if (into < rest) body.velocity = body.velocity - normal * (into - rest);
					nowTouching.Add(pair);
					Collision collision = new Collision();
					collision.normal = normal;
					Collision back = new Collision();
					back.normal = -normal;
					collision.collider = other;
					back.collider = own;
					string message = touching.Contains(pair) ? "OnCollisionStay" : "OnCollisionEnter";
					Engine.SendTo(own.gameObject, message, collision);
					Engine.SendTo(other.gameObject, message, back);
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in touching) {
				if (nowTouching.Contains(pair) || pair.Key.destroyed || pair.Value.destroyed) continue;
				Collision collision = new Collision();
				collision.collider = pair.Value;
				Collision back = new Collision();
				back.collider = pair.Key;
				Engine.SendTo(pair.Key.gameObject, "OnCollisionExit", collision);
				Engine.SendTo(pair.Value.gameObject, "OnCollisionExit", back);
			}
			foreach (KeyValuePair<Collider, Collider> pair in nowInside) {
				string message = inside.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
				Engine.SendTo(pair.Key.gameObject, message, pair.Value);
				Engine.SendTo(pair.Value.gameObject, message, pair.Key);
			}
			foreach (KeyValuePair<Collider, Collider> pair in inside) {
				if (nowInside.Contains(pair) || pair.Key.destroyed || pair.Value.destroyed) continue;
				Engine.SendTo(pair.Key.gameObject, "OnTriggerExit", pair.Value);
				Engine.SendTo(pair.Value.gameObject, "OnTriggerExit", pair.Key);
			}
			touching = nowTouching;
			inside = nowInside;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0) return false;
			bool found = false;
			foreach (Collider c in colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t;
				Vector3 normal;
				if (!c.Raycast(origin, dir, out t, out normal) || t > distance) continue;
				if (found && t >= hitInfo.distance) continue;
				found = true;
				hitInfo.collider = c;
				hitInfo.distance = t;
				hitInfo.point = origin + dir * t;
				hitInfo.normal = normal;
			}
			return found;
		}
	}
}
