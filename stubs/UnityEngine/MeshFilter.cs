// Stand-in for the Unity engine: MeshFilter. Reading mesh gives the filter its own copy of a shared
// mesh, as in Unity, so changing it leaves the original and the other filters alone.
namespace UnityEngine {
	public class MeshFilter : Component {
		Mesh m_mesh;
		bool own;

		public Mesh mesh {
			get {
				if (m_mesh == null) { m_mesh = new Mesh(); m_mesh.name = name; }
				else if (!own) m_mesh = (Mesh)Instantiate(m_mesh);
				own = true;
				return m_mesh;
			}
			set { m_mesh = value; own = true; }
		}
		public Mesh sharedMesh { get { return m_mesh != null ? m_mesh : mesh; } set { m_mesh = value; own = false; } }

		internal override void AfterClone() { own = false; }
	}
}
