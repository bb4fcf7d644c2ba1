/// <summary>
/// The clothes: 0–10 the boys', 11–21 the girls'. Power and accuracy they add, price (sellType 0
/// gold, 1 money) and the level that sells them at the listed price. Cloth 0 of each is the one a
/// golfer starts with.
/// </summary>
public static class ClothInfo {
	public const int CLOTH_COUNT = 22;

	public struct Cloth {
		public int power;
		public int accury;
		public int sellType;
		public int money;
		public int level;
	}

	public static Cloth[] clothInfo = new Cloth[CLOTH_COUNT];

	public static void init() {
		for (int i = 0; i < CLOTH_COUNT; i++) {
			int k = i % 11;
			clothInfo[i].power = k * 2;
			clothInfo[i].accury = k + k / 2;
			clothInfo[i].level = k <= 1 ? 1 : 3 * (k - 1);
			// Every fourth cloth costs money; the others gold.
			clothInfo[i].sellType = k % 4 == 3 ? 1 : 0;
			clothInfo[i].money = clothInfo[i].sellType == 1 ? 15 * k : 500 * k;
		}
	}
}
