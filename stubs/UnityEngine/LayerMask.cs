// Stand-in for the Unity engine: LayerMask (the project's layer names).
namespace UnityEngine {
	public struct LayerMask {
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "Ball", "NoMaterial", "Setting", "GUi", "AllPeople", "Raycast" };

		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
	}
}
