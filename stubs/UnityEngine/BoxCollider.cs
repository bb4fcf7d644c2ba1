// Stand-in for the Unity engine: BoxCollider (a box of the transform's position and scale).
namespace UnityEngine {
	public class BoxCollider : Collider {
	}
}
