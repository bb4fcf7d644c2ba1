using UnityEngine;

/// <summary>
/// Marks the sky of a course (SceneBuild adds it).
/// </summary>
public class Sky : MonoBehaviour {
}
