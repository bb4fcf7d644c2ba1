using UnityEngine;

/// <summary>
/// The "new" badge on a tab button of scene 3.
/// </summary>
public class SkillUIDisplay : MonoBehaviour {
	public GameObject newSign;

	public void hide(){
		newSign.active = false;
	}
}
