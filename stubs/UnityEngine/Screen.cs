// Stand-in for the Unity engine: Screen, 800 x 480, the size the game's art is laid out for.
namespace UnityEngine {
	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}
}
