// Stand-in for the Unity engine: Application. The host answers LoadLevel: it builds the level's scene.
namespace UnityEngine {
	public static class Application {
		// Registered by the host: builds the objects of a level.
		public static System.Action<int> levelBuilder;
		// The folder the host names for saved data.
		public static string persistentDataPath = ".";
		internal static int pendingLevel = -1;
		static int m_loadedLevel;

		public static int loadedLevel { get { return m_loadedLevel; } }

		// As in Unity, the level changes at the end of the frame.
		public static void LoadLevel(int index) { pendingLevel = index; }

		internal static void Load() {
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (go.transform.parent == null && !go.dontDestroyOnLoad) Engine.DestroyNow(go);
			}
			m_loadedLevel = index;
			Engine.BuildScene(delegate { levelBuilder(index); });
		}

		public static void Quit() { System.Console.WriteLine("Application.Quit"); }
	}
}
