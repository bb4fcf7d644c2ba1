// Stand-in for the Unity engine: Random, from a fixed seed so that a run repeats.
namespace UnityEngine {
	public static class Random {
		internal static System.Random rng = new System.Random(1);

		internal static void Seed(int seed) { rng = new System.Random(seed); }

		public static float value { get { return (float)rng.NextDouble(); } }
		public static float Range(float min, float max) { return min + (max - min) * (float)rng.NextDouble(); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
