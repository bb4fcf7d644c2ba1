using UnityEngine;

/// <summary>
/// Makes the golfer model from its prefab and dresses it: the worn golfer, cloth, cue and glove.
/// </summary>
public class PeopleDisplay : MonoBehaviour {
	// The golfer model's prefab, and the model made from it.
	public GameObject people;
	public GameObject peoplePrefab;

	public void displayInit(){
		displayInit(null);
	}

	public void displayInit(GameObject old){
		GameData.getNowClothIndex();
		displayInit(GameData.nowClothIndex, old);
	}

	/// <summary>
	/// Makes a new model in cloth (0–10 of the worn golfer) where old stood, and removes old.
	/// </summary>
	public void displayInit(int cloth, GameObject old){
		GameData.getNowClothIndex();
		peoplePrefab = Instantiate(people) as GameObject;
		if (old != null) {
			peoplePrefab.transform.parent = old.transform.parent;
			peoplePrefab.transform.position = old.transform.position;
			peoplePrefab.transform.rotation = old.transform.rotation;
			peoplePrefab.transform.localScale = old.transform.localScale;
			DestroyImmediate(old);
		}
		PeoplePrefab model = peoplePrefab.GetComponent<PeoplePrefab>();
		model.init(peoplePrefab);
		model.displayCloth(GameData.nowSexIndex, cloth);
		if (GameData.getNowCueIndex() >= 0) {
			model.displayCue(GameData.getNowCueIndex());
		}
		model.displayGlove(GameData.getNowGloveIndex());
	}

	public void setLayer(string layer){
		foreach (Transform child in peoplePrefab.GetComponentsInChildren<Transform>()) {
			child.gameObject.layer = LayerMask.NameToLayer(layer);
		}
	}
}
