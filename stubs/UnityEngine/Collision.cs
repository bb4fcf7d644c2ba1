// Stand-in for the Unity engine: Collision.
namespace UnityEngine {
	public class Collision {
		internal Vector3 normal;

		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
