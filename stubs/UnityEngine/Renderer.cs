// Stand-in for the Unity engine: Renderer (nothing is drawn; materials are kept).
namespace UnityEngine {
	public class Renderer : Component {
		Material[] m_materials;

		public bool enabled { get; set; } = true;

		public Material material {
			get { return materials[0]; }
			set { materials = new Material[] { value }; }
		}

		public Material[] materials {
			get {
				// A blank renderer has two blank materials: the art's own count isn't here, and the game
				// reads up to the second.
				if (m_materials == null || m_materials.Length == 0) {
					m_materials = new Material[2];
					for (int i = 0; i < m_materials.Length; i++) {
						m_materials[i] = new Material();
						m_materials[i].name = name + " " + i;
					}
				}
				return m_materials;
			}
			set { m_materials = value; }
		}

		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }

		internal override void AfterClone() { if (m_materials != null) m_materials = (Material[])m_materials.Clone(); }
	}
}
