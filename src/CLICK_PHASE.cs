/// <summary>
/// Phases of a click: 0 down, 1 held, 2 up.
/// </summary>
public static class CLICK_PHASE {
	public const int TOUCH_PHASE_DOWN = 0;
	public const int TOUCH_PHASE_MOVE = 1;
	public const int TOUCH_PHASE_UP = 2;
}
