// Stand-in for the Unity engine: Matrix4x4 (a transform's local-to-world matrix).
namespace UnityEngine {
	/// <summary>
	/// Unlike Unity's Matrix4x4, which holds sixteen elements, this keeps only a position, rotation
	/// and scale.
	/// </summary>
	public struct Matrix4x4 {
		internal Vector3 position;
		internal Quaternion rotation;
		internal Vector3 scale;

		internal Matrix4x4(Vector3 position, Quaternion rotation, Vector3 scale) {
			this.position = position; this.rotation = rotation; this.scale = scale;
		}

		public static Vector4 operator *(Matrix4x4 m, Vector4 v) {
			Vector3 p = m.rotation * Vector3.Scale(m.scale, new Vector3(v.x, v.y, v.z)) + m.position * v.w;
			return new Vector4(p.x, p.y, p.z, v.w);
		}
	}
}
