using UnityEngine;

/// <summary>
/// One row of the championship list; the prefab fills the fields.
/// </summary>
public class ChampionshipPrefab : MonoBehaviour {
	public GameObject back;
	public GameObject sign;
	public GameObject isHit;
	public GameObject[] cupName = new GameObject[3];
	public GameObject[] star = new GameObject[3];
	public GameObject timeOkObj;
	public GameObject timeNotOkObj;
	public GameObject[] hourNum = new GameObject[3];
	public GameObject[] minNum = new GameObject[2];
	public GameObject[] secNum = new GameObject[2];
}
