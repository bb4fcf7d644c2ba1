// Stand-in for the Unity engine: TextAsset.
namespace UnityEngine {
	public class TextAsset : Object {
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; } = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}
}
