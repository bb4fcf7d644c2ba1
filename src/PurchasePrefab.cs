using UnityEngine;

/// <summary>
/// One pack of the store; the prefab fills the fields.
/// </summary>
public class PurchasePrefab : MonoBehaviour {
	public GameObject back;
	public GameObject getType;
	public GameObject payMoneyType;
	public GameObject payMoneyType2;
	public GameObject[] payMoney = new GameObject[4];
	public GameObject[] payMoneyBack = new GameObject[4];
	public GameObject[] payCrash = new GameObject[4];
	public GameObject[] payCrashBack = new GameObject[4];
	public GameObject crashParent;
	public GameObject goldParent;
	public GameObject expParent;
	public GameObject crashSign;
	public GameObject goldSign;
	public GameObject expSign;
}
