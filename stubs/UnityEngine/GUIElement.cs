// Stand-in for the Unity engine: GUIElement. Its screen rect is position x width + inset.x, position y height
// + inset.y, inset size. While the finger is on named objects, a named one's rect is a rect around the point where
// the finger went down, wide enough for a short drag.
namespace UnityEngine {
	public class GUIElement : Behaviour {
		internal virtual Rect Inset() { return new Rect(0, 0, 0, 0); }

		public Rect GetScreenRect() {
			if (Input.over.Contains(gameObject)) {
				Vector3 m = Input.offScreen;
				return new Rect(m.x - 100, m.y - 100, 200, 200);
			}
			Rect inset = Inset();
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + inset.x, p.y * Screen.height + inset.y, inset.width, inset.height);
		}
	}
}
