// Stand-in for the Unity engine: MeshFilter.
namespace UnityEngine {
	public class MeshFilter : Component {
		Mesh m_mesh;

		public Mesh mesh {
			get { if (m_mesh == null) { m_mesh = new Mesh(); m_mesh.name = name; } return m_mesh; }
			set { m_mesh = value; }
		}
		public Mesh sharedMesh { get { return mesh; } set { m_mesh = value; } }
	}
}
