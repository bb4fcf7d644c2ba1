using UnityEngine;

/// <summary>
/// A number of up to five digits: numParent[0] holds five digits, numParent[4] one.
/// </summary>
public class NumDisplayPrefab : MonoBehaviour {
	public Transform[] numParent = new Transform[5];
	public GameObject wang_wang;
	public GameObject wang_qian;
	public GameObject wang_bai;
	public GameObject wang_shi;
	public GameObject wang_ge;
	public GameObject qian_qian;
	public GameObject qian_bai;
	public GameObject qian_shi;
	public GameObject qian_ge;
	public GameObject bai_bai;
	public GameObject bai_shi;
	public GameObject bai_ge;
	public GameObject shi_shi;
	public GameObject shi_ge;
	public GameObject ge_ge;
}
