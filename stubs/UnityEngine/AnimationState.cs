// Stand-in for the Unity engine: AnimationState.
namespace UnityEngine {
	public class AnimationState {
		public float speed { get; set; } = 1f;
	}
}
