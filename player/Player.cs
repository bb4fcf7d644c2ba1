// The Unity player's part: starts the game (a fresh process: the game's statics anew, level 0),
// runs frames, and drives the input from commands. Used by the program and by the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Player {
	public const float FrameTime = 1f / 30f;
	static readonly Assembly game = typeof(MainUI).Assembly;
	List<GameObject> over = new List<GameObject>();
	Vector3 pointer;
	bool down;
	public bool quit;

	static Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

	// The game's statics as the process starts, before any game code has run.
	static Player() {
		foreach (Type t in game.GetTypes()) {
			if (t.ContainsGenericParameters) continue;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!f.IsLiteral && !f.IsInitOnly) initial[f] = copy(f.GetValue(null));
			}
		}
	}

	// Arrays are copied, and collections start empty, as they do at the start.
	static object copy(object value) {
		if (value is Array) return ((Array)value).Clone();
		if (value is ICollection && value.GetType().GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(value.GetType());
		return value;
	}

	public Player(string saveFolder) {
		Engine.Reset();
		// A fresh process: every static of the game back to its initial value.
		foreach (KeyValuePair<FieldInfo, object> pair in initial) pair.Key.SetValue(null, copy(pair.Value));
		Assets.Reset();
		Application.persistentDataPath = saveFolder;
		Resources.loader = Assets.Load;
		Animation.motions = Assets.Motions;
		Application.levelBuilder = Scenes.Build;
		Application.LoadLevel(0);
		Frame();
	}

	public void Frame() {
		if (over.Count > 0) Input.SetPointerOn(over, pointer, down); else Input.SetPointer(pointer, down);
		Engine.Frame();
	}

	public void Wait(float seconds) {
		int frames = (int)Math.Round(seconds / FrameTime);
		for (int i = 0; i < frames; i++) Frame();
	}

	public void Tap(params string[] paths) {
		Down(paths);
		Up();
	}

	public void Down(params string[] paths) {
		over.Clear();
		foreach (string p in paths) over.Add(Find(p));
		pointer = Vector3.zero;
		down = true;
		Frame();
	}

	public void Down(float x, float y) {
		over.Clear();
		pointer = new Vector3(x, y, 0);
		down = true;
		Frame();
	}

	// Moves the finger by dx, dy over 10 frames (over named objects too).
	public void Move(float dx, float dy) {
		for (int i = 0; i < 10; i++) {
			pointer = pointer + new Vector3(dx / 10f, dy / 10f, 0);
			Frame();
		}
	}

	public void Up() {
		down = false;
		Frame();
		over.Clear();
	}

	public void Key(string name) {
		Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name));
		Frame();
	}

	/// <summary>
	/// Every active GUITexture (hierarchy path, texture, rect) and GUIText.
	/// </summary>
	public string Screen() {
		StringBuilder s = new StringBuilder();
		s.Append("level ").Append(Application.loadedLevel).Append('\n');
		foreach (GameObject go in Engine.objects) {
			if (!go.activeInHierarchy) continue;
			GUITexture t = null;
			GUIText text = null;
			foreach (Component c in go.components) {
				if (c is GUITexture) t = (GUITexture)c;
				if (c is GUIText) text = (GUIText)c;
			}
			if (t != null && t.enabled) {
				s.Append(PathOf(go.transform)).Append("  ").Append(t.texture == null ? "-" : t.texture.name).Append("  ").Append(t.GetScreenRect()).Append('\n');
			}
			if (text != null && text.enabled) s.Append(PathOf(go.transform)).Append("  \"").Append(text.text).Append("\"\n");
		}
		return s.ToString();
	}

	static string PathOf(Transform t) {
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	/// <summary>
	/// A live object named by fields from a component type: "ShopUI.chooseButton[2]",
	/// "ShopUI.clothDetail[3].ShopMessagePrefab.background" (a GameObject step followed by a
	/// component type steps into that component). Private fields count.
	/// </summary>
	public GameObject Find(string path) {
		object value = Resolve(path);
		GameObject go = value as GameObject;
		if (go == null && value is Component) go = ((Component)value).gameObject;
		if (go == null) throw new ArgumentException("not an object: " + path);
		return go;
	}

	public object Resolve(string path) {
		string[] steps = path.Split('.');
		Type first = game.GetType(steps[0]);
		if (first == null) throw new ArgumentException("no component type " + steps[0]);
		object value = Engine.Find(first);
		if (value == null) throw new ArgumentException("no live " + steps[0]);
		for (int i = 1; i < steps.Length; i++) {
			Type component = game.GetType(steps[i]);
			if (component != null && value is GameObject) {
				value = ((GameObject)value).GetComponent(component);
				continue;
			}
			string name = steps[i];
			int index = -1;
			int bracket = name.IndexOf('[');
			if (bracket >= 0) {
				index = int.Parse(name.Substring(bracket + 1, name.Length - bracket - 2));
				name = name.Substring(0, bracket);
			}
			FieldInfo f = null;
			for (Type t = value.GetType(); t != null && f == null; t = t.BaseType) {
				f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
			}
			if (f == null) throw new ArgumentException("no field " + name + " in " + path);
			value = f.GetValue(value);
			if (index >= 0) value = ((IList)value)[index];
			if (value == null) throw new ArgumentException("null at " + steps[i] + " in " + path);
		}
		return value;
	}

	/// <summary>
	/// Runs one command line; what "screen" prints is returned.
	/// </summary>
	public string Run(string line) {
		string[] w = line.Trim().Split(new char[] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		string[] rest = new string[w.Length - 1];
		Array.Copy(w, 1, rest, 0, rest.Length);
		switch (w[0]) {
		case "tap":
			Tap(rest);
			break;
		case "down":
			float x;
			if (rest.Length == 2 && float.TryParse(rest[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) {
				Down(x, float.Parse(rest[1], CultureInfo.InvariantCulture));
			} else {
				Down(rest);
			}
			break;
		case "move":
			Move(float.Parse(rest[0], CultureInfo.InvariantCulture), float.Parse(rest[1], CultureInfo.InvariantCulture));
			break;
		case "up":
			Up();
			break;
		case "key":
			Key(rest[0]);
			break;
		case "wait":
			Wait(float.Parse(rest[0], CultureInfo.InvariantCulture));
			break;
		case "screen":
			return Screen();
		case "quit":
			quit = true;
			break;
		default:
			throw new ArgumentException("unknown command " + w[0]);
		}
		return "";
	}
}
