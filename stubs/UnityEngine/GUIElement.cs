// Stand-in for the Unity engine: GUIElement. Its screen rect is position x width + inset.x, position y height
// + inset.y, inset size; while the finger is on named objects, a named one's rect is a small rect around the pointer.
namespace UnityEngine {
	public class GUIElement : Behaviour {
		internal virtual Rect Inset() { return new Rect(0, 0, 0, 0); }

		public Rect GetScreenRect() {
			if (Input.over.Contains(gameObject)) {
				Vector3 m = Input.mousePosition;
				return new Rect(m.x - 1, m.y - 1, 2, 2);
			}
			Rect inset = Inset();
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + inset.x, p.y * Screen.height + inset.y, inset.width, inset.height);
		}
	}
}
