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
				if (m_materials == null || m_materials.Length == 0) {
					Material m = new Material();
					m.name = name;
					m_materials = new Material[] { m };
				}
				return m_materials;
			}
			set { m_materials = value; }
		}

		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }

		internal override void AfterClone() { if (m_materials != null) m_materials = (Material[])m_materials.Clone(); }
	}
}
