// Stand-in for the Unity engine: Time. A frame is 1/30 s of game time; realtimeSinceStartup counts frames too,
// so a run repeats exactly.
namespace UnityEngine {
	public static class Time {
		internal const float frame = 1f / 30f;
		static float m_time;
		static float m_realtime;
		static float m_timeScale = 1f;
		internal static int frameCount;
		internal static bool inFixedStep;

		public static float time { get { return m_time; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frame * m_timeScale; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float realtimeSinceStartup { get { return m_realtime; } }
		public static float timeScale { get { return m_timeScale; } set { m_timeScale = value; } }

		internal static void Reset() {
			m_time = 0;
			m_realtime = 0;
			m_timeScale = 1f;
			frameCount = 0;
			fixedDeltaTime = 0.02f;
		}

		internal static void Advance() {
			frameCount++;
			m_time += frame * m_timeScale;
			m_realtime += frame;
		}
	}
}
