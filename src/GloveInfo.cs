/// <summary>
/// The gloves: power and accuracy they add, price (sellType 0 gold, 1 money) and the level that
/// sells them at the listed price. Glove 0 is the one every golfer starts with.
/// </summary>
public static class GloveInfo {
	public const int GLOVE_COUNT = 11;

	public struct Glove {
		public int power;
		public int acc;
		public int sellType;
		public int sellNum;
		public int level;
	}

	public static Glove[] gloveInfo = new Glove[GLOVE_COUNT];

	public static void init() {
		for (int i = 0; i < GLOVE_COUNT; i++) {
			gloveInfo[i].power = i;
			gloveInfo[i].acc = i + i / 2;
			gloveInfo[i].level = i <= 1 ? 1 : 3 * (i - 1);
			// Every third glove costs money; the others gold.
			gloveInfo[i].sellType = i % 3 == 2 ? 1 : 0;
			gloveInfo[i].sellNum = gloveInfo[i].sellType == 1 ? 10 * i : 300 * i;
		}
	}
}
