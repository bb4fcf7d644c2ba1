// Stand-in for the Unity engine: PhysicMaterial (the game reads its name: the kind of ground).
namespace UnityEngine {
	public class PhysicMaterial : Object {
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }
	}
}
