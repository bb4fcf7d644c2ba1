using UnityEngine;

/// <summary>
/// State shared between the scenes: where the scene flow goes next, the state of the hole being
/// played, this round's rewards, the championship records and the golfer's equipment. Every value
/// is static; the saved ones live in AchievementName and are written through FileStorage.
/// </summary>
public static class GameData {
	//场景流程
	// Every scene change goes through the middle scene, which then loads mustToSceneIndex.
	public static int middelSceneIndex = 4;
	public static int mustToSceneIndex;
	public static int lastSceneIndex;
	public static bool chooseSmallHole;
	// 1 shop, 2 achievements, 3 skills, anything else the golfer choice.
	public static int shopSkillAchIndex;
	// 1 tourism, 2 championship, 3 challenge series, 4 time rush, 5 air drop, 6 parabola, 7 target practice.
	public static int PLAY_MODE = 1;
	public static bool isTeachMode;
	public static int tipIndex;
	public static int chooseMapIndex = -1;
	public static bool isSound = true;

	//一洞的状态
	// 1 full swing, 2 putting, 3 automatic tap-in.
	public static int hitState = 1;
	// Strokes the last shot adds: 1, or 2 after water.
	public static int hitScore = 1;
	public static bool ballStop;
	public static bool isOutOfBound;
	public static bool isWater;
	public static bool isSimBall;
	public static bool isAutoHit;
	public static float isAutoHitStartTime;
	public static int niceShotCount;
	public static bool isAllPerfect;
	// 0 normal, 1 fire ball, 3 dead stop; the others per BallGroundColider.
	public static int ballType;
	public static int ballDropDir;
	public static int hitMaterial = -1;
	public static int oldHitMaterial = -1;
	// Width of the swing meter's accuracy zone in percent.
	public static int accAllowCount;
	public const int ACC_ALLOW_BASE = 50;
	public static int accAllowSkill;
	public static float changeDir;
	public static float powerStandardData;
	public static float powerTrueData;
	public static float accTrueData;
	public static int resultCameraIndex;
	public static Vector3 wind;
	public static int windCount;
	public const int MAX_WIND = 10;

	//奖励
	public static int getGold;
	public static int getExp;
	public static int getMoney;
	public static float moreMoney;
	public static float moreExp;
	public static float aiDiff;
	public static int ai1;
	public static int ai2;

	//锦标赛
	// 0–1 easy, 2–3 normal, 4 hard, 5–6 special.
	public static int championIndex;
	public static ChampionshipInfo.ChampionMessage[] chamionMessage = new ChampionshipInfo.ChampionMessage[7];

	//装备
	// 0/1 boy, 2/3 girl.
	public static int nowSexIndex;
	public static int nowClothIndex;
	public static int nowGloveIndex;
	public static int[] sexPower = new int[4] {40, 50, 30, 35};
	public static int[] sexAcc = new int[4] {40, 30, 50, 45};

	// Download size of each course pack in MB.
	public static float[] mapQuailty = new float[4];

	/// <summary>
	/// Resets the state of one hole, with a new random wind.
	/// </summary>
	public static void init() {
		hitState = 1;
		hitScore = 1;
		ballStop = false;
		isOutOfBound = false;
		isWater = false;
		isSimBall = false;
		isAutoHit = false;
		niceShotCount = 0;
		isAllPerfect = true;
		ballType = 0;
		ballDropDir = 0;
		hitMaterial = -1;
		oldHitMaterial = -1;
		accAllowCount = ACC_ALLOW_BASE + accAllowSkill;
		changeDir = 0;
		resultCameraIndex = 0;
		windCount = Random.Range(0, MAX_WIND + 1);
		float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
		wind = new Vector3(Mathf.Cos(angle) * windCount, 0, Mathf.Sin(angle) * windCount);
	}

	public static void mapInit() {
		mapQuailty[0] = 12.5f;
		mapQuailty[1] = 13.2f;
		mapQuailty[2] = 0f;
		mapQuailty[3] = 14.8f;
	}

	// Low-end devices drop some ambience; not here.
	public static bool isDeleteAudio() {
		return false;
	}

	/// <summary>
	/// A course download or build failed: the pack is no longer counted as loaded, and its version
	/// moves on so that the next try downloads it again.
	/// </summary>
	public static void errorSet(int course) {
		AchievementName.netLoadGame &= ~(1 << course);
		FileStorage.setInt(AchievementName.NET_LOAD_GAME, AchievementName.netLoadGame);
		AchievementName.versionCount[course]++;
		FileStorage.setInt(AchievementName.VERSION[course], AchievementName.versionCount[course]);
	}

	//位运算
	public static int getCount(int packed, int width, int offset) {
		return (int)(((uint)packed >> offset) & ((1u << width) - 1));
	}

	public static int setCount(int value, int packed, int width, int offset) {
		uint mask = ((1u << width) - 1) << offset;
		return (int)(((uint)packed & ~mask) | (((uint)value << offset) & mask));
	}

	//货币
	public const int MAX_GOLD = 9999999;
	public const int MAX_MONEY = 99999;

	public static void checkGold() {
		if (AchievementName.nowGold > MAX_GOLD) AchievementName.nowGold = MAX_GOLD;
		if (AchievementName.nowGold < 0) AchievementName.nowGold = 0;
		FileStorage.setInt(AchievementName.NOW_GOLD, AchievementName.nowGold);
	}

	public static void checkMoney() {
		if (AchievementName.nowMoney > MAX_MONEY) AchievementName.nowMoney = MAX_MONEY;
		if (AchievementName.nowMoney < 0) AchievementName.nowMoney = 0;
		FileStorage.setInt(AchievementName.NOW_MONEY, AchievementName.nowMoney);
	}

	/// <summary>
	/// The 1-based level reached with this much experience, as CommonFunc.levelDisplay counts it.
	/// </summary>
	public static int getLevel(int exp) {
		int sum = 0;
		for (int i = 0; i < PowerUp.MAX_LEVEL; i++) {
			sum += PowerUp.levelExp[i];
			if (sum > exp) return i + 1;
		}
		return PowerUp.MAX_LEVEL;
	}

	/// <summary>
	/// Called before nowExperience changes: one skill point for each level crossed.
	/// </summary>
	public static void getSkillPoint(int oldExp, int newExp) {
		int oldLevel = getLevel(oldExp);
		int newLevel = getLevel(newExp);
		if (newLevel <= oldLevel) return;
		AchievementName.skillCount += newLevel - oldLevel;
		FileStorage.setInt(AchievementName.SKILL_COUNT, AchievementName.skillCount);
		AchievementName.level = newLevel;
		AchievementName.checkIsReachAchievement(oldLevel, newLevel, AchievementName.LEVEL);
	}

	/// <summary>
	/// Recomputes what the skills give outside the golfer's power and accuracy: more gold and
	/// money (bargain and luck), more experience (genius), weaker AI golfers (charm and cute) and
	/// a wider accuracy zone (focus).
	/// </summary>
	public static void setOtherSkill() {
		moreMoney = (skillSum(14, AchievementName.bargainSkill) + skillSum(13, AchievementName.luckSkill)) / 100f;
		moreExp = skillSum(4, AchievementName.geniusSkill) / 100f;
		aiDiff = skillSum(8, AchievementName.charmSkill) + skillSum(5, AchievementName.cuteSkill);
		accAllowSkill = skillSum(6, getCount(AchievementName.foucsSkill, 4, 0)) + skillSum(7, getCount(AchievementName.foucsSkill, 4, 4));
	}

	static int skillSum(int skill, int level) {
		int sum = 0;
		for (int i = 0; i < level && i < PowerUp.powerUpProperty[skill].addCount.Length; i++) {
			sum += PowerUp.powerUpProperty[skill].addCount[i];
		}
		return sum;
	}

	//装备
	/// <summary>
	/// Reads the worn golfer and cloth from the saved choice into nowSexIndex and nowClothIndex,
	/// and returns the ClothInfo index of the cloth (girls' clothes follow the 11 boys' ones).
	/// </summary>
	public static int getNowClothIndex() {
		nowSexIndex = oneHot(getCount(AchievementName.propertyNowSet, 4, 0), 0);
		nowClothIndex = oneHot(AchievementName.clothNowSet[nowSexIndex], 0);
		if (nowClothIndex > 10) nowClothIndex = 0;
		return nowSexIndex / 2 * 11 + nowClothIndex;
	}

	// The worn cue, or -1 when none is.
	public static int getNowCueIndex() {
		return oneHot(getCount(AchievementName.propertyNowSet, 5, 24), -1);
	}

	public static int getNowGloveIndex() {
		nowGloveIndex = oneHot(AchievementName.nowGloves, 0);
		if (nowGloveIndex >= GloveInfo.GLOVE_COUNT) nowGloveIndex = 0;
		return nowGloveIndex;
	}

	// The index of the lowest bit set, or none when no bit is.
	static int oneHot(int bits, int none) {
		for (int i = 0; i < 32; i++) {
			if ((bits & (1 << i)) != 0) return i;
		}
		return none;
	}

	static int bitCount(int bits) {
		int count = 0;
		for (int i = 0; i < 32; i++) {
			if ((bits & (1 << i)) != 0) count++;
		}
		return count;
	}

	public static int getNowSexPower() {
		getNowClothIndex();
		return sexPower[nowSexIndex];
	}

	public static int getNowSexAcc() {
		getNowClothIndex();
		return sexAcc[nowSexIndex];
	}

	// True when that golfer is owned.
	public static bool isLock(int sex) {
		return (getCount(AchievementName.propertyNowLock, 4, 0) & (1 << sex)) != 0;
	}

	//propertyNowLock: golfers 4 bits from 0, boys' clothes 11 bits from 4, girls' 11 from 15, cues 5 from 26.
	public static void getSexCount() {
		AchievementName.sexCount = getCount(AchievementName.propertyNowLock, 4, 0);
	}

	public static void getCueCount() {
		AchievementName.cueCount = getCount(AchievementName.propertyNowLock, 5, 26);
	}

	public static void getClothCount(int sex) {
		AchievementName.clothCount = getCount(AchievementName.propertyNowLock, 11, sex < 2 ? 4 : 15);
	}

	// Clothes bought, the one every golfer starts with left out.
	public static int getClothLockCount() {
		int clothes = getCount(AchievementName.propertyNowLock & ~AchievementName.CLOTH_LOCK_DEFAULT, 22, 4);
		return bitCount(clothes);
	}

	// Cues and gloves bought, the first glove left out.
	public static int getCueLockCount() {
		return bitCount(getCount(AchievementName.propertyNowLock, 5, 26)) + bitCount(AchievementName.gloves & ~1);
	}
}
