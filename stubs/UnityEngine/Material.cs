// Stand-in for the Unity engine: Material (kept values; nothing is drawn).
namespace UnityEngine {
	public class Material : Object {
		public Color color { get; set; } = Color.white;
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
	}
}
