using UnityEngine;

/// <summary>
/// One scratch card; the prefab fills the fields.
/// </summary>
public class ChestSinglePrefab : MonoBehaviour {
	public GameObject back;
	public GameObject pic;
}
