// Stand-in for the Unity engine: GUITexture (nothing is drawn; the player's screen command lists them).
namespace UnityEngine {
	public class GUITexture : GUIElement {
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }

		internal override Rect Inset() { return pixelInset; }
	}
}
