// Stand-in for the Unity engine: GameObject (components, layer, active flags, the shortcut properties).
// A placeholder (scene, prefab or art content that isn't here) grows a component the first time the code asks for one.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool placeholder;
		internal bool inScene;
		internal bool m_active = true;
		Transform m_transform;

		public GameObject() : this("New Game Object", null, false) { }

		internal GameObject(string name, Transform parent, bool placeholder) {
			this.name = name;
			this.placeholder = placeholder;
			inScene = parent == null || parent.gameObject.inScene;
			m_transform = new Transform();
			m_transform.m_go = this;
			components.Add(m_transform);
			if (parent != null) m_transform.SetParentLocal(parent);
			if (inScene) Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_transform; } }
		public int layer { get; set; }

		public bool active { get { return m_active; } set { SetActive(value); } }

		public bool activeInHierarchy {
			get { return m_active && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			m_active = value;
			if (value) Engine.Wake(this);
		}

		public void SetActiveRecursively(bool state) {
			SetActive(state);
			foreach (Transform child in m_transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			// Where no component matches, a placeholder that is not destroyed grows one instead of
			// giving null as Unity does, so for example renderer or collider on it returns a new
			// component rather than null.
			return placeholder && !destroyed ? Grow(type) : null;
		}

		Component Grow(Type type) {
			// Base types are swapped for a kind that can be created: a Renderer request grows a
			// MeshRenderer, a Collider a BoxCollider, a GUIElement a GUITexture.
			if (type == typeof(Renderer)) type = typeof(MeshRenderer);
			else if (type == typeof(Collider)) type = typeof(BoxCollider);
			else if (type == typeof(GUIElement)) type = typeof(GUITexture);
			else if (type == typeof(Component) || type == typeof(Behaviour)) type = typeof(MonoBehaviour);
			// A grown component stands for one the object always had: it has already started.
			Component c = AddComponent(type, true);
			// Physics skips grown colliders and rigidbodies, so a grown one is never hit, moved or
			// pushed, unlike a real Unity component.
			c.grown = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) Engine.StartNow(b);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T), false); }

		internal Component AddComponent(Type type, bool fill) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_go = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && inScene) Engine.behaviours.Add(b);
			if (fill) Engine.Fill(c);
			if (b != null) Engine.Added(b);
			return c;
		}

		public T GetComponentInChildren<T>() where T : Component {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// Components of the object and its children that are active in the hierarchy.
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			if (activeInHierarchy) Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component {
			if (!m_active) return;
			foreach (Component c in components) if (c is T) found.Add((T)c);
			foreach (Transform child in m_transform.children) child.gameObject.Collect(found);
		}
	}
}
