// Stand-in for the Unity engine: Component.
namespace UnityEngine {
	public class Component : Object {
		internal GameObject m_go;
		// Grown by a placeholder: it stands for art that isn't here.
		internal bool grown;

		public GameObject gameObject { get { return m_go; } }
		public Transform transform { get { return m_go.transform; } }
		public Animation animation { get { return m_go.animation; } }
		public Camera camera { get { return m_go.camera; } }
		public Collider collider { get { return m_go.collider; } }
		public GUITexture guiTexture { get { return m_go.guiTexture; } }
		public Renderer renderer { get { return m_go.renderer; } }
		public Rigidbody rigidbody { get { return m_go.rigidbody; } }

		public T GetComponent<T>() where T : Component { return m_go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_go.GetComponentsInChildren<T>(); }

		// Built-in components give up state they must not share with the original after Instantiate.
		internal virtual void AfterClone() { }
	}
}
