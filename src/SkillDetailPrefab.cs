using UnityEngine;

/// <summary>
/// One skill tile of the skill tree; the prefab fills the fields.
/// </summary>
public class SkillDetailPrefab : MonoBehaviour {
	public GameObject pic;
	public GameObject back;
	public GameObject num;
}
