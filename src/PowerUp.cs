/// <summary>
/// Levels, golfers and skills. levelExp is the experience within each level. Skills 0–3 add
/// power and 9–12 accuracy (addCount per skill level, 4 levels); 4 genius (experience %), 5 cute
/// and 8 charm (AI strokes), 6–7 focus (accuracy zone %), 13 luck and 14 bargain (gold and money
/// %); see GameData.setOtherSkill.
/// </summary>
public static class PowerUp {
	/// <summary>
	/// GameData.getLevel walks this many levels and returns MAX_LEVEL once experience reaches their
	/// sum.
	/// </summary>
	public const int MAX_LEVEL = 50;
	public const int MAX_POWER = 200;
	public const int MAX_ACC = 200;
	public const int SKILL_COUNT = 15;

	public struct Sex {
		public int level;
	}

	public struct Skill {
		public string destribe;
		public int level;
		public int conditionCount;
		public int condition1;
		public int condition2;
		public int[] addCount;
	}

	/// <summary>
	/// init fills this with 100 + 20 * i: level 1 needs 100 and level 2 another 120, so through
	/// GameData.getLevel 150 experience gives level 2.
	/// </summary>
	public static int[] levelExp = new int[MAX_LEVEL];
	/// <summary>
	/// Indexes 0 and 1 are the boys, 2 and 3 the girls. PeopleUIDisplay.checkNew counts a golfer as
	/// open once nowLevel reaches its level.
	/// </summary>
	public static Sex[] sex = new Sex[4];
	/// <summary>
	/// Indexed by skill number; GameData.skillSum adds the first level entries of addCount, at most
	/// four.
	/// </summary>
	public static Skill[] powerUpProperty = new Skill[SKILL_COUNT];

	public static void init() {
		for (int i = 0; i < MAX_LEVEL; i++) {
			levelExp[i] = 100 + 20 * i;
		}
		sex[0].level = 1;
		sex[1].level = 6;
		sex[2].level = 3;
		sex[3].level = 9;

		set(0, "power +|longer shots", 1, 0, 0, 0, 2, 2, 3, 3);
		set(1, "power ++|longer shots", 4, 1, 0, 0, 3, 3, 4, 4);
		set(2, "power +++|longer shots", 8, 1, 1, 0, 4, 4, 5, 5);
		set(3, "power ++++|longer shots", 12, 1, 2, 0, 5, 5, 6, 6);
		set(4, "genius|more experience|from every round", 5, 0, 0, 0, 5, 5, 5, 5);
		set(5, "cute|the rivals in cups|play worse", 10, 1, 4, 0, 0, 0, 0, 1);
		set(6, "focus|a wider accuracy zone", 3, 0, 0, 0, 2, 2, 3, 3);
		set(7, "focus +|a wider accuracy zone", 7, 1, 6, 0, 3, 3, 4, 4);
		set(8, "charm|the rivals in cups|play worse", 15, 2, 5, 7, 0, 1, 0, 1);
		set(9, "accuracy +|straighter shots", 1, 0, 0, 0, 2, 2, 3, 3);
		set(10, "accuracy ++|straighter shots", 4, 1, 9, 0, 3, 3, 4, 4);
		set(11, "accuracy +++|straighter shots", 8, 1, 10, 0, 4, 4, 5, 5);
		set(12, "accuracy ++++|straighter shots", 12, 1, 11, 0, 5, 5, 6, 6);
		set(13, "luck|more gold and money|from every round", 6, 0, 0, 0, 3, 3, 4, 5);
		set(14, "bargain|more gold and money|from every round", 10, 1, 13, 0, 5, 5, 5, 5);
	}

	static void set(int index, string destribe, int level, int conditionCount, int condition1, int condition2, int add1, int add2, int add3, int add4) {
		powerUpProperty[index].destribe = destribe;
		powerUpProperty[index].level = level;
		powerUpProperty[index].conditionCount = conditionCount;
		powerUpProperty[index].condition1 = condition1;
		powerUpProperty[index].condition2 = condition2;
		// Each skill has four levels. For example, luck at level 2 adds 3 + 3 and bargain at level
		// 1 adds 5, so GameData.setOtherSkill sets moreMoney to 11 / 100 = 0.11. Cute's 0, 0, 0, 1
		// adds one to aiDiff only at level 4.
		powerUpProperty[index].addCount = new int[4] {add1, add2, add3, add4};
	}
}
