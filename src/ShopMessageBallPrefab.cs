using UnityEngine;

/// <summary>
/// One card of the shop's special balls; the prefab fills the fields.
/// </summary>
public class ShopMessageBallPrefab : MonoBehaviour {
	public GameObject background;
	public GameObject pic;
	public GameObject sellType;
	public GameObject sellNumParent;
	public GameObject hasParent;
}
