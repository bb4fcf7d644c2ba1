// Stand-in for the Unity engine: WWW. There is no network here: a download ends at once with an error.
namespace UnityEngine {
	public class WWW : System.IDisposable {
		string m_error;

		public static WWW LoadFromCacheOrDownload(string url, int version) {
			WWW w = new WWW();
			w.m_error = "no network: " + url;
			return w;
		}

		public string error { get { return m_error; } }
		public float progress { get { return 1f; } }
		public AssetBundle assetBundle { get { return null; } }

		public void Dispose() { }
	}
}
