// Stand-in for the Unity engine: Collider.
namespace UnityEngine {
	public class Collider : Component {
		public PhysicMaterial sharedMaterial { get; set; }
		public bool isTrigger { get; set; }
		public bool enabled { get; set; } = true;
	}
}
