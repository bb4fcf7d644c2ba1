// Stand-in for the Unity engine: the engine's own loop, which the host (player/) drives.
// Messages by name, Start before the first Update, FixedUpdate steps, Invoke, coroutines, deferred Destroy,
// level loads, placeholders and the filling of inspector fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine {
	public static class Engine {
		internal class Invocation {
			internal MonoBehaviour owner;
			internal string method;
			internal float time;
			internal Invocation(MonoBehaviour owner, string method, float time) { this.owner = owner; this.method = method; this.time = time; }
		}

		internal class Routine {
			internal MonoBehaviour owner;
			internal string name;
			internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
			internal float until;
			internal Coroutine waitOn;
			internal int frame;
			internal Coroutine handle = new Coroutine();
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		static List<Component> building;
		static float fixedTime;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Starts the engine afresh: no objects, time 0, the fixed random seed.
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			toDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			Animation.moving.Clear();
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			Random.Seed(1);
			Application.pendingLevel = -1;
		}

		// One frame: Start, FixedUpdate steps with physics, Invoke, Update, coroutines, LateUpdate, destroys, level load.
		public static void Frame() {
			Time.Advance();
			Input.BeginFrame();
			StartPending();
			fixedTime += Time.deltaTime;
			// This loop has no cap on steps per frame, so a long frame can send many FixedUpdate
			// calls; in Unity, Time.maximumDeltaTime bounds the catch-up.
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f) {
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Send("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			foreach (Invocation i in invokes.ToArray()) {
				if (i.time > Time.time || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method);
			}
			StartPending();
			Send("Update");
			foreach (Routine r in routines.ToArray()) {
				if (!routines.Contains(r) || r.frame == Time.frameCount) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (Time.time < r.until || (r.waitOn != null && !r.waitOn.done)) continue;
				Step(r);
			}
			Animation.Sample();
			Send("LateUpdate");
			while (toDestroy.Count > 0) {
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (Application.pendingLevel >= 0) Application.Load();
		}

		// The host builds a scene inside this: fields are filled once all its objects exist, then Awake is sent.
		public static void BuildScene(Action build) {
			building = new List<Component>();
			build();
			for (int i = 0; i < building.Count; i++) Fill(building[i]);
			List<Component> built = building;
			building = null;
			foreach (Component c in built) if (c is MonoBehaviour) Added((MonoBehaviour)c);
		}

		// A placeholder GameObject: scene, prefab or art content that isn't here. A prefab is kept out of the scene.
		public static GameObject Placeholder(string name, Transform parent, bool prefab) {
			GameObject go = new GameObject(name, parent, true);
			if (prefab && parent == null) {
				go.inScene = false;
				objects.Remove(go);
			}
			return go;
		}

		// The live component of that type in the loaded scenes (the first made), or null.
		public static Component Find(Type type) {
			// Unlike Unity's FindObjectOfType, this also returns components on inactive objects,
			// skipping only destroyed ones.
			foreach (GameObject go in objects) {
				if (go.destroyed) continue;
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		internal static void Added(MonoBehaviour b) {
			if (building != null && b.gameObject.inScene) { building.Add(b); return; }
			if (b.gameObject.activeInHierarchy && b.gameObject.inScene) Awake(b);
		}

		// An object and its children that have become active in the hierarchy get Awake.
		internal static void Wake(GameObject go) {
			if (building != null || !go.inScene || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken) Awake(b);
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		static void Awake(MonoBehaviour b) {
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static void StartPending() {
			foreach (MonoBehaviour b in behaviours.ToArray()) StartNow(b);
		}

		internal static void StartNow(MonoBehaviour b) {
			if (building != null || b.started || b.destroyed || !b.enabled || !b.gameObject.inScene || !b.gameObject.activeInHierarchy) return;
			Awake(b);
			b.started = true;
			Call(b, "Start");
		}

		static void Send(string message) {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (!b.started || b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) continue;
				Call(b, message);
			}
		}

		// Sends a message to every live behaviour of one object (collisions and triggers).
		internal static void SendTo(GameObject go, string message, object arg) {
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.started && !b.destroyed && b.enabled && go.activeInHierarchy) Call(b, message, arg);
			}
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args) {
			Type type = b.GetType();
			string key = type.FullName + "." + name + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType) {
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (mi.Name == name && mi.GetParameters().Length == args.Length) { m = mi; break; }
					}
				}
				methods[key] = m;
			}
			if (m == null) return null;
			try {
				return m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				// Unity logs an exception of a message and goes on, and so does this loop.
				Console.Error.WriteLine(type.Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// Unity refuses to start a coroutine on an inactive object; here the first step runs at
		/// once anyway, and the next frame drops the routine if the object is still inactive.
		/// </summary>
		internal static Coroutine StartRoutine(MonoBehaviour owner, string name, IEnumerator e) {
			Routine r = new Routine();
			r.owner = owner;
			r.name = name;
			r.stack.Push(e);
			r.handle.done = false;
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r) {
			r.frame = Time.frameCount;
			r.until = 0;
			r.waitOn = null;
			while (r.stack.Count > 0) {
				IEnumerator top = r.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Console.Error.WriteLine(r.owner.GetType().Name + " coroutine: " + e);
					r.stack.Clear();
					break;
				}
				if (!more) { r.stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator) { r.stack.Push((IEnumerator)current); continue; }
				if (current is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)current).seconds;
				else if (current is Coroutine) r.waitOn = (Coroutine)current;
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}

		/// <summary>
		/// No OnDestroy message is sent here, though Unity calls OnDestroy when a behaviour or its
		/// object is destroyed.
		/// </summary>
		internal static void DestroyNow(Object o) {
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) Forget(c);
				go.transform.SetParentLocal(null);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component comp = o as Component;
			// A Transform is skipped silently; Unity logs an error instead of destroying it.
			if (comp is Transform) return;
			if (comp != null) {
				comp.gameObject.components.Remove(comp);
				Forget(comp);
				return;
			}
			o.destroyed = true;
		}

		static void Forget(Component c) {
			c.destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Remove(b);
			invokes.RemoveAll(i => i.owner == b);
			routines.RemoveAll(r => r.owner == b);
		}

		// Instantiate: copies the hierarchy with its components, and points references inside the copy at the copies.
		internal static GameObject Clone(GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = original.transform.position;
			copy.transform.localRotation = original.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map) {
				Component c = pair.Key as Component;
				if (c != null && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			List<GameObject> all = new List<GameObject>();
			foreach (Object o in map.Values) if (o is GameObject) all.Add((GameObject)o);
			foreach (GameObject go in all) {
				go.inScene = true;
				objects.Add(go);
				foreach (Component c in go.components) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null) { behaviours.Add(b); }
				}
			}
			foreach (GameObject go in all) {
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null) Added(b);
				}
			}
			return copy;
		}

		static GameObject CloneTree(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			GameObject ng = new GameObject(g.name, parent, g.placeholder);
			if (ng.inScene) { objects.Remove(ng); ng.inScene = false; }
			ng.m_active = g.m_active;
			ng.layer = g.layer;
			map[g] = ng;
			map[g.transform] = ng.transform;
			ng.transform.localPosition = g.transform.localPosition;
			ng.transform.localRotation = g.transform.localRotation;
			ng.transform.localScale = g.transform.localScale;
			foreach (Component c in g.components) {
				if (c is Transform) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_go = ng;
				ng.components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in g.transform.children) CloneTree(child.gameObject, ng.transform, map);
			return ng;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			bool builtIn = from.GetType().Assembly == typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				BindingFlags flags = BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public | (builtIn ? BindingFlags.NonPublic : 0);
				foreach (FieldInfo f in t.GetFields(flags)) {
					// Private fields of game scripts are not copied, so the copy keeps their
					// initializer values; Unity also copies private fields marked SerializeField.
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					// An array of value types or a List keeps pointing at the original's object,
					// so the copy and the original share it; Unity's Instantiate gives the copy
					// its own.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			MonoBehaviour b = to as MonoBehaviour;
			if (b != null) {
				b.enabled = ((Behaviour)from).enabled;
				b.awoken = false;
				b.started = false;
			}
			to.AfterClone();
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			Object mapped;
			if (o != null && map.TryGetValue(o, out mapped)) return mapped;
			Array a = value as Array;
			if (a != null && a.Rank == 1 && !a.GetType().GetElementType().IsValueType) {
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		static bool IsGameType(Type t) {
			return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Engine).Assembly;
		}

		// Fields that the game's own code sets to a value (clearing one to null doesn't count): it sets them
		// itself, so they are not inspector values.
		static HashSet<FieldInfo> written;

		static HashSet<FieldInfo> writtenByCode(Assembly game) {
			if (written != null) return written;
			written = new HashSet<FieldInfo>();
			Dictionary<short, OpCode> codes = new Dictionary<short, OpCode>();
			foreach (FieldInfo f in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				OpCode c = (OpCode)f.GetValue(null);
				codes[c.Value] = c;
			}
			BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (Type t in game.GetTypes()) {
				foreach (MethodInfo m in t.GetMethods(all)) {
					MethodBody body = m.GetMethodBody();
					if (body == null) continue;
					byte[] il = body.GetILAsByteArray();
					int i = 0;
					OpCode last = OpCodes.Nop;
					while (i < il.Length) {
						short value = il[i] == 0xFE ? (short)(0xFE00 | il[i + 1]) : il[i];
						i += il[i] == 0xFE ? 2 : 1;
						OpCode op = codes[value];
						if (op == OpCodes.Stfld && last != OpCodes.Ldnull) written.Add(m.Module.ResolveField(BitConverter.ToInt32(il, i), t.IsGenericType ? t.GetGenericArguments() : null, null));
						i += operandSize(op.OperandType, il, i);
						last = op;
					}
				}
			}
			return written;
		}

		static int operandSize(OperandType type, byte[] il, int i) {
			switch (type) {
			case OperandType.InlineNone: return 0;
			case OperandType.ShortInlineBrTarget:
			case OperandType.ShortInlineI:
			case OperandType.ShortInlineVar: return 1;
			case OperandType.InlineVar: return 2;
			case OperandType.InlineI8:
			case OperandType.InlineR: return 8;
			case OperandType.InlineSwitch: return 4 + 4 * BitConverter.ToInt32(il, i);
			default: return 4;
			}
		}

		// Inspector values: public fields still null get blank assets, placeholder objects or the live game component.
		// Placeholders are children of the component's object, so an inactive object's references stay inactive.
		internal static void Fill(Component c) {
			if (!IsGameType(c.GetType())) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsNotSerialized || f.IsInitOnly || writtenByCode(c.GetType().Assembly).Contains(f)) continue;
				Type t = f.FieldType;
				object value = f.GetValue(c);
				if (t.IsArray && t.GetArrayRank() == 1) {
					Type e = t.GetElementType();
					if (value == null) {
						value = Array.CreateInstance(e, 0);
						f.SetValue(c, value);
					}
					Array a = (Array)value;
					for (int i = 0; i < a.Length; i++) {
						// Null entries are filled too; Unity leaves an unassigned element of an
						// inspector array null.
						if (a.GetValue(i) == null) a.SetValue(Blank(e, f.Name + "[" + i + "]", c), i);
					}
				} else if (value == null) {
					f.SetValue(c, Blank(t, f.Name, c));
				}
			}
		}

		/// <summary>
		/// Unity leaves an unassigned object reference null; here a GameObject, component, texture
		/// or other asset field gets a placeholder or blank asset, and a game-script field is wired
		/// to the live component of its type when one exists.
		/// </summary>
		static object Blank(Type t, string name, Component owner) {
			if (t == typeof(string)) return "";
			if (t == typeof(AnimationCurve)) return new AnimationCurve();
			if (t == typeof(GameObject)) return Placeholder(name, owner.transform, false);
			if (typeof(Component).IsAssignableFrom(t)) {
				if (IsGameType(t) && t != typeof(MonoBehaviour)) {
					Component live = Find(t);
					if (live != null) return live;
					return Placeholder(t.Name, owner.transform, false).AddComponent(t, true);
				}
				return Placeholder(name, owner.transform, false).GetComponent(t);
			}
			if (t == typeof(Texture) || t == typeof(Texture2D)) return Texture2D.Blank(name);
			if (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract) {
				Object o = (Object)Activator.CreateInstance(t, true);
				o.name = name;
				return o;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			return null;
		}
	}
}
