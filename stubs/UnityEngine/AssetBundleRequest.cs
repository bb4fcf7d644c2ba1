// Stand-in for the Unity engine: AssetBundleRequest (done at once).
namespace UnityEngine {
	public class AssetBundleRequest : AsyncOperation {
		public Object asset { get; internal set; }
	}
}
