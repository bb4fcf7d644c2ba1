using UnityEngine;

/// <summary>
/// Marks the water of a course (SceneBuild adds it).
/// </summary>
public class River : MonoBehaviour {
}
