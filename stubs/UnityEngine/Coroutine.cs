// Stand-in for the Unity engine: Coroutine (what StartCoroutine returns; a coroutine can wait on it).
namespace UnityEngine {
	public class Coroutine {
		internal bool done = true;
	}
}
