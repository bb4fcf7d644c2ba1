// Stand-in for the Unity engine: Physics.
namespace UnityEngine {
	public static class Physics {
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, -5);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			return false;
		}

		internal static void Step(float dt) {
		}
	}
}
