// Stand-in for the Unity engine: RaycastHit.
namespace UnityEngine {
	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		internal float distance;
	}
}
