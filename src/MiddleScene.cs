using UnityEngine;

/// <summary>
/// The middle scene (4): every scene change goes through it. It shows its loading picture and
/// loads the scene in GameData.mustToSceneIndex.
/// </summary>
public class MiddleScene : MonoBehaviour {
	public GameObject loading;

	void Start () {
		loading.SetActiveRecursively(true);
		Resources.UnloadUnusedAssets();
		Application.LoadLevel(GameData.mustToSceneIndex);
	}
}
