// Stand-in for the Unity engine: ParticleAnimator (settings kept).
namespace UnityEngine {
	public class ParticleAnimator : Component {
		public Vector3 force { get; set; }
		public Vector3 localRotationAxis { get; set; }
	}
}
