// Stand-in for the Unity engine: Mathf.
namespace UnityEngine {
	public static class Mathf {
		public const float PI = 3.14159274f;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Abs(float f) { return System.Math.Abs(f); }
		public static int Abs(int i) { return System.Math.Abs(i); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Pow(float f, float p) { return (float)System.Math.Pow(f, p); }
		public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : (v > max ? max : v); }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
	}
}
