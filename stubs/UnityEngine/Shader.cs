// Stand-in for the Unity engine: Shader (a name only).
namespace UnityEngine {
	public class Shader : Object {
		public static Shader Find(string name) {
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}
}
