// Stand-in for the Unity engine: Rigidbody, moved by Physics in FixedUpdate steps (a grown one stays still).
namespace UnityEngine {
	public class Rigidbody : Component {
		internal Vector3 force;
		internal Vector3 acceleration;

		public Vector3 velocity { get; set; }
		internal Vector3 angularVelocity { get; set; }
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

		public void AddTorque(Vector3 torque) {
			Vector3 w = angularVelocity + torque / mass * Time.fixedDeltaTime;
			if (w.magnitude > maxAngularVelocity) w = w.normalized * maxAngularVelocity;
			angularVelocity = w;
		}
	}
}
