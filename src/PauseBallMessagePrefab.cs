using UnityEngine;

/// <summary>
/// One special ball of the pause menu; the prefab fills the fields.
/// </summary>
public class PauseBallMessagePrefab : MonoBehaviour {
	public GameObject button;
	public GameObject back;
	public GameObject sign;
	public GameObject sellType;
	public GameObject sellParent;
	public GameObject[] num = new GameObject[3];
}
