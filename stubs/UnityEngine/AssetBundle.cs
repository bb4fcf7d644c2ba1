// Stand-in for the Unity engine: AssetBundle (answered from the host's assets).
namespace UnityEngine {
	public class AssetBundle : Object {
		public AssetBundleRequest LoadAsync(string name, System.Type type) {
			AssetBundleRequest r = new AssetBundleRequest();
			r.asset = Resources.Load(name);
			return r;
		}

		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
