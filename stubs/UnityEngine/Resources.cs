// Stand-in for the Unity engine: Resources. The host answers Load with its assets.
namespace UnityEngine {
	public static class Resources {
		// Registered by the host: the asset at a resource path, or null.
		public static System.Func<string, Object> loader;

		public static Object Load(string path) { return loader == null ? null : loader(path); }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
