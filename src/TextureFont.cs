using UnityEngine;

/// <summary>
/// The font textures of the hole list's numbers.
/// </summary>
public class TextureFont : MonoBehaviour {
}
