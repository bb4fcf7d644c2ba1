// Stand-in for the Unity engine: GUIText (nothing is drawn; the player's screen command lists them).
namespace UnityEngine {
	public class GUIText : GUIElement {
		public string text { get; set; } = "";
	}
}
