using UnityEngine;

/// <summary>
/// Starts the tutorial: the tutorial hole (the second hole of the built-in course pack, a par 3) in
/// tourism mode, through the middle scene.
/// </summary>
public class TeachControler : MonoBehaviour {
	public const int TEACH_BIG_INDEX = 3;
	public const int TEACH_SMALL_INDEX = 2;

	public void teachStart () {
		GameData.isTeachMode = true;
		GameData.PLAY_MODE = 1;
		SceneMessage.sceneBigIndex = TEACH_BIG_INDEX;
		SceneMessage.sceneSmallIndex = TEACH_SMALL_INDEX;
		GameData.lastSceneIndex = Application.loadedLevel;
		GameData.mustToSceneIndex = 2;
		Application.LoadLevel(GameData.middelSceneIndex);
	}
}
