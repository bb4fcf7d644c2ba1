using UnityEngine;

/// <summary>
/// The clubs of a round and the cues of the shop. The 10 clubs: 0–2 woods, 3–8 irons, 9 the
/// putter; reach falls from club 0 to club 8. The 5 cues add power and accuracy, with a price
/// (sellType 0 gold, 1 money) and the level that sells them at the listed price.
/// </summary>
public class CueInfo : MonoBehaviour {
	public const int CUE_COUNT = 5;

	public struct Cue {
		public int power;
		public int accury;
		public int sellType;
		public int money;
		public int level;
	}

	public static Cue[] cueProperty = new Cue[CUE_COUNT];

	static float[] cueDistance = new float[10] {230, 210, 195, 180, 165, 150, 135, 120, 100, 40};
	// Upward velocity for each unit of forward velocity at the launch.
	static float[] cueAngle = new float[10] {0.3f, 0.35f, 0.4f, 0.45f, 0.5f, 0.55f, 0.6f, 0.7f, 0.85f, 0f};
	static string[] cueName = new string[10] {"1W", "3W", "5W", "4I", "5I", "6I", "7I", "8I", "SW", "PT"};

	public static void init() {
		for (int i = 0; i < CUE_COUNT; i++) {
			cueProperty[i].power = 4 + i * 4;
			cueProperty[i].accury = 3 + i * 3;
			cueProperty[i].level = 1 + i * 5;
			cueProperty[i].sellType = i % 2;
			cueProperty[i].money = i % 2 == 1 ? 20 + 20 * i : 1000 + 1500 * i;
		}
	}

	public float getCueDis(int index) {
		return cueDistance[index];
	}

	public float getCueAngle(int index) {
		return cueAngle[index];
	}

	public string getCueName(int index) {
		return cueName[index];
	}
}
