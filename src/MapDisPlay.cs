using UnityEngine;

/// <summary>
/// The minimap's corners, placed by SceneBuild.
/// </summary>
public class MapDisPlay : MonoBehaviour {
	public Transform shape1;
	public Transform shape2;
	public Transform shape3;
	public Transform shape4;
}
