// Stand-in for the Unity engine: AsyncOperation (always done).
namespace UnityEngine {
	public class AsyncOperation {
	}
}
