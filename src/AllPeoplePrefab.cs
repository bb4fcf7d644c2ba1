using UnityEngine;

/// <summary>
/// One golfer of the golfer choice; the prefab fills the fields.
/// </summary>
public class AllPeoplePrefab : MonoBehaviour {
	public GameObject back;
	public GameObject people;
	public GameObject yichuan;
	public GameObject notHasLevelParent;
}
