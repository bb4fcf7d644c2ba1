using UnityEngine;

/// <summary>
/// The art is laid out for an 800 x 480 screen; ScreenScale stretches it to the real one.
/// </summary>
public static class GlobalDefine {
	public static Vector2 ScreenScale = new Vector2(1, 1);

	public static void init() {
		ScreenScale = new Vector2(Screen.width / 800f, Screen.height / 480f);
	}
}
