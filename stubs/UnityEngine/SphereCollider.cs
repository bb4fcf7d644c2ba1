// Stand-in for the Unity engine: SphereCollider.
namespace UnityEngine {
	public class SphereCollider : Collider {
		public float radius { get; set; } = 0.5f;
	}
}
