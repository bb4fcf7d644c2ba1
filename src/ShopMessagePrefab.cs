using UnityEngine;

/// <summary>
/// One card of the shop's clothes, gloves and cues; the prefab fills the fields.
/// </summary>
public class ShopMessagePrefab : MonoBehaviour {
	public GameObject background;
	public GameObject pic;
	public GameObject boyPic;
	public GameObject sellType;
	public GameObject sellNumParent;
	public GameObject lockParent;
	public GameObject isUse;

	// Shows or hides the price and its currency.
	public void setSellnumParent(bool flag) {
		sellType.active = flag;
		sellNumParent.SetActiveRecursively(flag);
	}
}
