/// <summary>
/// The shot tips; GameData.tipIndex picks one.
/// </summary>
public static class TipsInfo {
	/// <summary>
	/// A tip index from 0 to 4 is valid; any other value is out of range for shotTips.
	/// </summary>
	public const int SHOT_TIPS_COUNT = 5;
	public static string[] shotTips = new string[SHOT_TIPS_COUNT];

	/// <summary>
	/// Fills shotTips in place; until init runs, every entry is null.
	/// </summary>
	public static void init() {
		shotTips[0] = "the longer the club, the farther|and the less exact the shot";
		shotTips[1] = "stop the needle in the white zone|for a nice shot";
		shotTips[2] = "aim into the wind|to keep the ball on line";
		shotTips[3] = "from the bunker|use the sand wedge";
		shotTips[4] = "special balls help|on hard holes";
	}
}
