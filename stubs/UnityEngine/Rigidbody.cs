// Stand-in for the Unity engine: Rigidbody, moved by Physics in FixedUpdate steps (a grown one stays still).
namespace UnityEngine {
	public class Rigidbody : Component {
		internal Vector3 force;
		internal Vector3 acceleration;

		public Vector3 velocity { get; set; }
		public float maxAngularVelocity { get; set; } = 7f;
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		internal float mass = 1f;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 f, ForceMode mode) {
			if (mode == ForceMode.Force) force = force + f;
			else if (mode == ForceMode.Acceleration) acceleration = acceleration + f;
			else if (mode == ForceMode.Impulse) velocity = velocity + f / mass;
			else velocity = velocity + f;
		}

		// The ball's spin isn't simulated; maxAngularVelocity is only kept.
		public void AddTorque(Vector3 torque) { }
	}
}
