// Stand-in for the Unity engine: MeshCollider (collides as its box).
namespace UnityEngine {
	public class MeshCollider : Collider {
		public Mesh sharedMesh { get; set; }
	}
}
