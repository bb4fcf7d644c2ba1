// Stand-in for the Unity engine: Behaviour.
namespace UnityEngine {
	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}
}
