using UnityEngine;

/// <summary>
/// One row of the achievement list; the prefab fills the fields.
/// </summary>
public class AchievementPrefab : MonoBehaviour {
	public GameObject back;
	public GameObject New;
	public GameObject noCup;
	public GameObject gold;
	public GameObject argent;
	public GameObject copper;
	public GameObject destribe;
}
