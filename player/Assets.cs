// The player's assets: the game's resource folders by kind, each answered with a blank placeholder
// named after its path. No art is here.
using System.Collections.Generic;
using UnityEngine;

public static class Assets {
	static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

	public static void Reset() {
		loaded.Clear();
	}

	static bool under(string path, params string[] folders) {
		foreach (string f in folders) if (path.StartsWith(f)) return true;
		return false;
	}

	public static Object Load(string path) {
		Object asset;
		if (loaded.TryGetValue(path, out asset)) return asset;
		asset = Make(path);
		if (asset != null) loaded[path] = asset;
		return asset;
	}

	static Object Make(string path) {
		if (under(path, "Gaming/model/prefabs") && path.Contains("/ch")) {
			return Course(path);
		}
		if (under(path, "Gaming/Prefab/", "Gaming/prefab/", "Gaming/model/prefabs")) {
			return Engine.Placeholder(path, null, true);
		}
		if (under(path, "Gaming/Texture/", "Gaming/Map/", "Gaming/model/texture")) {
			return Blank(path, under(path, "Gaming/Map/") ? 200 : 64);
		}
		if (under(path, "Gaming/Audio/")) {
			AudioClip clip = new AudioClip();
			clip.name = path;
			return clip;
		}
		if (under(path, "Gaming/Model/infos/")) {
			TextAsset text = new TextAsset("0");
			text.name = path;
			return text;
		}
		if (under(path, "Gaming/Metarial/")) {
			Material m = new Material();
			m.name = path;
			return m;
		}
		return null;
	}

	// The animation clips that slide a panel in from where the code puts it, and back out: the local
	// position at the start and at the end.
	public static readonly Dictionary<string, Vector3[]> Motions = new Dictionary<string, Vector3[]> {
		{ "AchInnerRightAppear", new Vector3[] { new Vector3(4, 0, 0), Vector3.zero } },
		{ "AchInnerRightDisAppear", new Vector3[] { Vector3.zero, new Vector3(4, 0, 0) } },
		{ "AchRightAppear", new Vector3[] { new Vector3(0, 4, 0), Vector3.zero } },
		{ "AchRightDisAppear", new Vector3[] { Vector3.zero, new Vector3(0, 4, 0) } },
		{ "shopInnerRightAppear", new Vector3[] { new Vector3(5, 0, 0), Vector3.zero } },
		{ "shopInnerRightDisAppear", new Vector3[] { Vector3.zero, new Vector3(5, 0, 0) } },
	};

	// Hole lengths by par.
	public static float HoleLength(int par) {
		return par == 3 ? 140 : (par == 4 ? 320 : 470);
	}
	public const float GreenHalf = 10f;
	// Half the width of the hole's gap in the green.
	public const float CupHalf = 0.075f;

	// The aim signs along the hole are at most this far apart, within a full shot.
	const float SignStep = 200;

	/// <summary>
	/// A blank placeholder course "Gaming/model/prefabs{b}/ch{b}_{s}": flat ground, fairway around and green
	/// at the hole, with the tee (start) at the origin and the hole (end) straight ahead by the par's length;
	/// the aim signs sign1, sign2, … evenly along the line, the last at the hole; water beside the fairway;
	/// shape1–shape4 the minimap's corners; out of bounds all around. It is whole content: its parts have
	/// only the components given here.
	/// </summary>
	static GameObject Course(string path) {
		string[] name = path.Substring(path.LastIndexOf("/ch") + 3).Split('_');
		int par = SceneMessage.sceneStandardBar[int.Parse(name[0]) - 1, int.Parse(name[1]) - 1];
		float length = HoleLength(par);
		GameObject course = part(path, null);
		Vector3 hole = new Vector3(0, 0, length);
		part("start", course.transform);
		part("end", course.transform).transform.position = hole;
		int signs = (int)System.Math.Ceiling(length / SignStep);
		for (int i = 1; i <= signs; i++) part("sign" + i, course.transform).transform.position = hole * i / signs;
		float half = length + 50;
		Vector3[] corners = { new Vector3(-half, 0, -50), new Vector3(half, 0, -50), new Vector3(half, 0, length + 50), new Vector3(-half, 0, length + 50) };
		for (int i = 0; i < 4; i++) part("shape" + (i + 1), course.transform).transform.position = corners[i];
		Ring(course, "collider_fairway", "fairway", hole, half, GreenHalf, 0);
		Ring(course, "collider_green", "green", hole, GreenHalf, CupHalf, 0.001f);
		// Beyond the course: out of bounds.
		Ring(course, "collider_inbound", "inbound", hole, half + 1000, half, 0);
		// Water left of the line, short of the first sign, its surface just above the fairway.
		Box(course, "water", "water", hole / signs + new Vector3(-40, -0.49f, -20), new Vector3(40, 1, 60)).isTrigger = true;
		return course;
	}

	// A part of the course: out of the scene like the prefab, and whole: it grows no component.
	static GameObject part(string name, Transform parent) {
		GameObject go = Engine.Placeholder(name, parent, true);
		go.placeholder = false;
		return go;
	}

	// Four boxes a unit deep, their tops at top, covering the square of half-width outer around center but
	// for the square gap of half-width inner.
	static void Ring(GameObject course, string name, string material, Vector3 center, float outer, float inner, float top) {
		float a = (outer + inner) / 2, b = (outer - inner) / 2;
		Vector3[] offsets = { new Vector3(-a, 0, -b), new Vector3(a, 0, b), new Vector3(b, 0, -a), new Vector3(-b, 0, a) };
		Vector3 tall = new Vector3(outer - inner, 1, outer + inner), wide = new Vector3(outer + inner, 1, outer - inner);
		for (int i = 0; i < 4; i++) Box(course, name, material, center + offsets[i] + new Vector3(0, top - 0.5f, 0), i < 2 ? tall : wide);
	}

	// A box of ground of that physic material, its centre and size.
	static BoxCollider Box(GameObject course, string name, string material, Vector3 position, Vector3 size) {
		GameObject box = part(name, course.transform);
		box.transform.position = position;
		box.transform.localScale = size;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		collider.sharedMaterial = new PhysicMaterial(material);
		return collider;
	}

	// The golfer model's parts, by the names PeoplePrefab looks them up under "boy" and "girl".
	static readonly string[] boyParts = {
		"boy_A_body", "boy_A_DuanKu", "boy_B_leg_L", "boy_B_leg_R", "boy_B_shose_L", "boy_B_shose_R", "boy_A_hair",
		"boy_A_head", "boy_B_head", "boy_body 1", "boy_BoZi", "boy_hand", "boy_DuanKu", "boy_KuZi", "boy_leg_L",
		"boy_leg_R", "boy_shose_L", "boy_shose_R", "boy_HuangZhuang_vampire", "boy_HuangZhuang_XiaoChou",
		"boy_HuanZhuang_SputerMan_PiFeng", "boy_B_YanJin"
	};
	static readonly string[] girlParts = {
		"girl_body", "girl_A_YuanJian_Duanku", "girl_A_YuanJian_hair1", "girl_A_YuanJian_hair2", "girl_A_YuanJian_hair3",
		"girl_A_YuanJian_hair4", "girl_A_YuanJian_TouShi", "girl_B_YuanJian_body", "girl_B_YuanJian_Kuzi",
		"girl_B_YuanJian_hair", "girl_B_YuanJian_shose_L", "girl_B_YuanJian_shose_R", "girl_clothes_1", "girl_clothes_3",
		"girl_clothes_4", "girl_clothes_6", "girl_clothes_7", "girl_clothes_10", "girl_A_head", "girl_B_head",
		"girl_DuaiKu", "girl_hand", "girl_HuDieJie_01", "girl_HuDieJie_02", "girl_HuDieJie_03", "girl_KuZi",
		"girl_leg_L", "girl_leg_R", "girl_QunZi", "girl_shoes_L", "girl_shoes_R", "girl_XueZi_L", "girl_XueZi_R",
		"gloves_1", "girl_A_YuanJian", "girl_B_YuanJian", "girl_HuanZhuang_clothes"
	};

	/// <summary>
	/// The golfer model's prefab: a blank placeholder with the parts that PeoplePrefab finds by name.
	/// </summary>
	public static GameObject Golfer() {
		GameObject golfer = (GameObject)Load("Gaming/Prefab/People");
		if (golfer.transform.childCount == 0) {
			parts(Engine.Placeholder("boy", golfer.transform, true), boyParts);
			parts(Engine.Placeholder("girl", golfer.transform, true), girlParts);
		}
		return golfer;
	}

	static void parts(GameObject parent, string[] names) {
		foreach (string name in names) Engine.Placeholder(name, parent.transform, true);
	}

	// An opaque white texture.
	public static Texture2D Blank(string name, int size) {
		Texture2D t = new Texture2D(size, size);
		Color[] white = new Color[size * size];
		for (int i = 0; i < white.Length; i++) white[i] = new Color(1, 1, 1, 1);
		t.SetPixels(white);
		t.name = name;
		return t;
	}
}
