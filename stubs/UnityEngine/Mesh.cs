// Stand-in for the Unity engine: Mesh (arrays kept; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine {
	public class Mesh : Object {
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];

		public void Clear() {
			vertices = new Vector3[0];
			normals = new Vector3[0];
			uv = new Vector2[0];
			triangles = new int[0];
		}

		public void CombineMeshes(CombineInstance[] combine) {
			List<Vector3> v = new List<Vector3>();
			List<Vector3> n = new List<Vector3>();
			List<Vector2> u = new List<Vector2>();
			List<int> t = new List<int>();
			foreach (CombineInstance c in combine) {
				if (c.mesh == null) continue;
				int start = v.Count;
				foreach (Vector3 p in c.mesh.vertices) {
					Vector4 w = c.transform * new Vector4(p.x, p.y, p.z, 1);
					v.Add(new Vector3(w.x, w.y, w.z));
				}
				// Normals are copied unchanged, unlike Unity, which turns them by each instance's
				// transform.
				n.AddRange(c.mesh.normals);
				u.AddRange(c.mesh.uv);
				foreach (int i in c.mesh.triangles) t.Add(start + i);
			}
			vertices = v.ToArray();
			normals = n.ToArray();
			uv = u.ToArray();
			triangles = t.ToArray();
		}
	}
}
