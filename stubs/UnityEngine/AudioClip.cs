// Stand-in for the Unity engine: AudioClip (a blank clip lasts 1 s).
namespace UnityEngine {
	public class AudioClip : Object {
		internal float length = 1f;
	}
}
