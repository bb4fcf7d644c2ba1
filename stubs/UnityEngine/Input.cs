// Stand-in for the Unity engine: Input, mouse and keys only; the host sets them before each frame.
// While the finger is on named objects, the pointer stands outside the screen and only those objects are hit.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static readonly Vector3 offScreen = new Vector3(-10000, -10000, 0);
		static Vector3 m_mousePosition;
		static bool held, wasHeld;
		static List<KeyCode> keys = new List<KeyCode>();
		static List<KeyCode> keysThisFrame = new List<KeyCode>();
		internal static List<GameObject> over = new List<GameObject>();

		public static Vector3 mousePosition { get { return m_mousePosition; } }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKey(KeyCode key) { return keysThisFrame.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysThisFrame.Contains(key); }

		// The host's part: where the finger is (a screen point, or the objects it is on) and whether it is down.
		public static void SetPointer(Vector3 position, bool down) {
			m_mousePosition = position;
			held = down;
			over.Clear();
		}

		// The pointer stands outside the screen, offset by how far the finger has moved.
		public static void SetPointerOn(IEnumerable<GameObject> objects, Vector3 moved, bool down) {
			SetPointer(offScreen + moved, down);
			over.AddRange(objects);
		}

		public static void PressKey(KeyCode key) { keys.Add(key); }

		internal static void Reset() {
			m_mousePosition = offScreen;
			held = wasHeld = lastHeld = false;
			keys.Clear();
			keysThisFrame.Clear();
			over.Clear();
		}

		static bool lastHeld;

		internal static void BeginFrame() {
			wasHeld = lastHeld;
			lastHeld = held;
			keysThisFrame.Clear();
			keysThisFrame.AddRange(keys);
			keys.Clear();
		}
	}
}
