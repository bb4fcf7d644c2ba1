// Stand-in for the Unity engine: BoxCollider (a box of the transform's position and scale, times its size).
namespace UnityEngine {
	public class BoxCollider : Collider {
		internal Vector3 boxSize = Vector3.one;

		internal override Vector3 size { get { return boxSize; } }
	}
}
