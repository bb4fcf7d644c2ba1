// The player's scenes: what Unity's scene files would create, level by level. The rest of each
// scene grows from the engine's filling of inspector fields. A component that a scene's objects
// refer to but that belongs to another scene is there only as an inactive object.
using UnityEngine;

public static class Scenes {
	public static void Build(int level) {
		switch (level) {
		case 0:
			root<MainUI>();
			// The sound clips kept across scenes.
			root<AudioUnload>();
			golfer();
			menuOnly();
			break;
		case 1:
			root<ModeMaster>();
			break;
		case 2:
			root<CT_Game>();
			golfer();
			inactive<ModeMaster>();
			inactive<ChooseBigMapUI>();
			inactive<CT_Champion>();
			break;
		case 3:
			// The panels are made by CommonMaster when it opens them.
			Engine.LeaveEmpty(root<CommonMaster>(), "shopUI", "skillUI", "achievementUI", "choosePeopleUI");
			golfer();
			menuOnly();
			break;
		case 4:
			root<MiddleScene>();
			break;
		}
	}

	// The menus' CT_Achievement refers to the hole's golfer, result and championship.
	static void menuOnly() {
		inactive<CT_Player>();
		inactive<CT_Result>();
		inactive<CT_Champion>();
	}

	// The golfer model that PeopleDisplay dresses.
	static void golfer() {
		root<PeopleDisplay>().people = Assets.Golfer();
	}

	static T root<T>() where T : Component {
		GameObject go = new GameObject();
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	static void inactive<T>() where T : Component {
		root<T>().gameObject.active = false;
	}
}
