using UnityEngine;

/// <summary>
/// One hole of the hole list; the prefab fills the fields.
/// </summary>
public class SmallMapPrefab : MonoBehaviour {
	public GUITexture background;
	public GUITexture[] star = new GUITexture[3];
}
