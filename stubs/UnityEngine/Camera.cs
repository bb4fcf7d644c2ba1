// Stand-in for the Unity engine: Camera (a perspective camera of 60 degrees over the 800 x 480 screen).
namespace UnityEngine {
	public class Camera : Behaviour {
		/// <summary>
		/// This is fixed here, while Unity's Camera has a settable fieldOfView that defaults to 60
		/// degrees.
		/// </summary>
		const float fieldOfView = 60f;

		float HalfHeight(float depth) { return depth * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float h = HalfHeight(p.z);
			float w = h * Screen.width / Screen.height;
			Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (Mathf.Abs(local.z) < 1e-6f) return new Vector3(0, 0, 0);
			float h = HalfHeight(local.z);
			float w = h * Screen.width / Screen.height;
			return new Vector3((local.x / w + 1f) * 0.5f * Screen.width, (local.y / h + 1f) * 0.5f * Screen.height, local.z);
		}
	}
}
