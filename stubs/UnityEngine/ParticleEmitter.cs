// Stand-in for the Unity engine: ParticleEmitter (settings kept; nothing is drawn).
namespace UnityEngine {
	public class ParticleEmitter : Component {
		public bool emit { get; set; } = true;
		public float minEmission { get; set; }
		public float maxEmission { get; set; }
		public float minEnergy { get; set; }
		public float maxEnergy { get; set; }
		public float minSize { get; set; }
		public float maxSize { get; set; }
	}
}
