/*
 * Keeps every saved value in one in-memory dictionary of strings and mirrors that dictionary to a
 * tab-separated text file. setInt and setStr change one key and then rewrite the whole file, so
 * the file matches the dictionary after each set. The AchievementName statics hold their saved
 * values only after init has run. init reloads the dictionary from the file and copies each key
 * into its static. A key with no saved value gets a default that stays only in memory until that
 * key is first set. Championship records go through loadChampion, which spreads one joined string
 * over a fixed array.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The saved data: one file in Application.persistentDataPath, a "key value" line per key, written
/// again at each set. init loads every saved value back into the AchievementName statics, with the
/// first launch's defaults for what was never saved.
/// </summary>
public static class FileStorage {
	public const string FILE_NAME = "save.txt";
	/// <summary>
	/// The getters read only this dictionary. The file is read only by init, so changes made to the
	/// file take effect at the next init.
	/// </summary>
	static Dictionary<string, string> data = new Dictionary<string, string>();

	static string path() {
		return Path.Combine(Application.persistentDataPath, FILE_NAME);
	}

	public static void setInt(string key, int value) {
		setStr(key, value.ToString());
	}

	public static void setStr(string key, string value) {
		// The dictionary changes first, then every pair is written, not only this one, so setting
		// a key to its current value still rewrites the file.
		data[key] = value;
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in data) {
			// init splits each line at its first tab. A key must therefore hold no tab and a value
			// no line break to load back the same; a tab inside a value survives.
			lines.Add(pair.Key + "\t" + pair.Value);
		}
		// Does nothing when the folder exists, and creates it on a first launch so that the write
		// below has a folder to go into.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(path(), lines.ToArray());
	}

	static int getInt(string key, int defaultValue) {
		string value;
		// A saved value that is not an integer makes int.Parse throw a FormatException, which
		// leaves init unfinished.
		if (data.TryGetValue(key, out value)) return int.Parse(value);
		// A missing key gives the default without adding it, so loading writes no defaults to the
		// file.
		return defaultValue;
	}

	static string getStr(string key, string defaultValue) {
		string value;
		if (data.TryGetValue(key, out value)) return value;
		return defaultValue;
	}

	public static void init() {
		// Clearing first means that on a second init, keys absent from the file fall back to their
		// defaults instead of keeping earlier values.
		data.Clear();
		if (File.Exists(path())) {
			foreach (string line in File.ReadAllLines(path())) {
				int tab = line.IndexOf('\t');
				// Lines without a tab, or with the tab first (an empty key), are skipped; a key
				// repeated in the file keeps its last value.
				if (tab > 0) data[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}

		AchievementName.nowGold = getInt(AchievementName.NOW_GOLD, 1000);
		AchievementName.nowMoney = getInt(AchievementName.NOW_MONEY, 10);
		AchievementName.nowExperience = getInt(AchievementName.NOW_EXPERIENCE, 0);
		AchievementName.nowLevel = getInt(AchievementName.NOW_LEVEL, 1);
		// level starts equal to the saved level; GameData.getSkillPoint raises it when experience
		// crosses a level.
		AchievementName.level = AchievementName.nowLevel;
		AchievementName.skillCount = getInt(AchievementName.SKILL_COUNT, 1);
		AchievementName.starCount = getInt(AchievementName.STAR_COUNT, 0);
		AchievementName.hasLotteryCount = getInt(AchievementName.HAS_LOTTERY_COUNT, 1);
		AchievementName.sendLottery = getStr(AchievementName.SEND_LOTTERY, System.DateTime.Now.ToString());
		AchievementName.firstLoadGame = getInt(AchievementName.FIRST_LOAD_GAME, 0);
		AchievementName.teach = getInt(AchievementName.TEACH, 0);
		AchievementName.clothNew = getInt(AchievementName.CLOTH_NEW, 0);
		AchievementName.mapLock = getInt(AchievementName.MAP_LOCK, 0);
		// Course pack 2 is built in.
		AchievementName.netLoadGame = getInt(AchievementName.NET_LOAD_GAME, 1 << 2);
		AchievementName.music = getInt(AchievementName.MUSIC, 1);
		AchievementName.sound = getInt(AchievementName.SOUND, 1);
		AchievementName.lockChamp = getInt(AchievementName.LOCK_CHAMPION, 0);
		AchievementName.lockChan = getInt(AchievementName.LOCK_CHANLLGE, 0);
		AchievementName.remider = getInt(AchievementName.REMIDER, 1);
		AchievementName.isRate = getInt(AchievementName.ISRATE, 0);
		AchievementName.addFree = getInt(AchievementName.ADFREE, 0);

		AchievementName.frameBallNum = getInt(AchievementName.FRAME_BALL, 0);
		AchievementName.jumpBallNum = getInt(AchievementName.JUMP_BALL, 0);
		AchievementName.exactBallNum = getInt(AchievementName.EXACT_BALL, 0);
		AchievementName.notJumpBallNum = getInt(AchievementName.NOT_JUMP_BALL, 0);
		AchievementName.noWindBallNum = getInt(AchievementName.NO_WIND_BALL, 0);
		AchievementName.fairwayBallNum = getInt(AchievementName.FAIRWAY_BALL, 0);

		AchievementName.powerSkill = getInt(AchievementName.POWER_SKILL, 0);
		AchievementName.accSkill = getInt(AchievementName.ACC_SKILL, 0);
		AchievementName.luckSkill = getInt(AchievementName.LUCK_SKILL, 0);
		AchievementName.bargainSkill = getInt(AchievementName.BARGAIN_SKILL, 0);
		AchievementName.geniusSkill = getInt(AchievementName.GENIUS_SKILL, 0);
		AchievementName.cuteSkill = getInt(AchievementName.CUTE_SKILL, 0);
		AchievementName.charmSkill = getInt(AchievementName.CHARM_SKILL, 0);
		AchievementName.foucsSkill = getInt(AchievementName.FOUCS_SKILL, 0);

		AchievementName.hitBallType = getInt(AchievementName.HIT_BALL_TYPE, 0);
		AchievementName.lockType = getInt(AchievementName.LOCK_TYPE, 0);
		AchievementName.earnType = getInt(AchievementName.EARN_TYPE, 0);
		AchievementName.oldHitBallType = getInt(AchievementName.OLD_HIT_BALL_TYPE, 0);
		AchievementName.oldLockType = getInt(AchievementName.OLD_LOCK_TYPE, 0);
		AchievementName.oldEarnType = getInt(AchievementName.OLD_EARN_TYPE, 0);
		AchievementName.goldCount = getInt(AchievementName.GOLD_COUNT, 0);
		AchievementName.oneCount = getInt(AchievementName.ONE_COUNT, 0);
		AchievementName.loseCount = getInt(AchievementName.LOSE_COUNT, 0);
		AchievementName.doubleEagleCount = getInt(AchievementName.DOUBLE_EAGLE_COUNT, 0);
		AchievementName.hitCount = getInt(AchievementName.HIT_COUNT, 0);
		AchievementName.effectCount = getInt(AchievementName.EFFECT_COUNT, 0);
		AchievementName.niceShotCount = getInt(AchievementName.NICESHOT_COUNT, 0);
		AchievementName.lotteryCount = getInt(AchievementName.LOTTERY_COUNT, 0);
		AchievementName.challengeSuccCount = getInt(AchievementName.CHALLENGE_SUCCESS_COUNT, 0);
		AchievementName.spendMoney = getInt(AchievementName.SPENDMONEY, 0);
		AchievementName.easyChamCount = getInt(AchievementName.EASY_CHAM_COUNT, 0);
		AchievementName.normalChamCount = getInt(AchievementName.NORMAL_CHAM_COUNT, 0);
		AchievementName.hardChamCount = getInt(AchievementName.HARD_CHAM_COUNT, 0);
		AchievementName.getStarCount = getInt(AchievementName.GET_STAR, 0);

		// The golfer, the cloth and the glove every player starts with.
		AchievementName.propertyNowLock = getInt(AchievementName.SEX_CLOTH_CUE_LOCK_COUNT, AchievementName.CLOTH_LOCK_DEFAULT);
		AchievementName.propertyNowSet = getInt(AchievementName.SEX_CLOTH_CUE_NOW_SET, 1);
		AchievementName.gloves = getInt(AchievementName.GLOVES, 1);
		// A value of 1 sets only bit 0, which GameData.getNowGloveIndex reads as glove 0 through
		// its lowest-set-bit search.
		AchievementName.nowGloves = getInt(AchievementName.NOW_GLOVES, 1);
		// clothNowSet, courtLock, versionCount, CLOTH_NOW_SET and VERSION each need at least four
		// entries.
		for (int i = 0; i < 4; i++) {
			AchievementName.clothNowSet[i] = getInt(AchievementName.CLOTH_NOW_SET[i], 1);
			// BASE_COURT + i appends the index to the key text, so court 2's lock is saved under
			// BASE_COURT followed by 2.
			AchievementName.courtLock[i] = getInt(AchievementName.BASE_COURT + i, AchievementName.COURT_LOCK_DEFAULT);
			AchievementName.versionCount[i] = getInt(AchievementName.VERSION[i], 0);
		}
		// bestBarStr must be at least as long as bestBarInt, whose length sets the count.
		for (int i = 0; i < AchievementName.bestBarInt.Length; i++) {
			AchievementName.bestBarInt[i] = getInt(AchievementName.bestBarStr[i], 0);
		}

		loadChampion(AchievementName.EASY_CHAMPION, AchievementName.DEFAULT_EASY_CHAMPION, AchievementName.easyChampion, AchievementName.LAST_TIME_FRESH_EASY, AchievementName.lastTimeFreshEasy);
		loadChampion(AchievementName.NORMAL_CHAMPION, AchievementName.DEFAULT_NORMAL_CHAMPION, AchievementName.normalChampion, AchievementName.LAST_TIME_FRESH_NORMAL, AchievementName.lastTimeFreshNormal);
		loadChampion(AchievementName.HARD_CHAMPION, AchievementName.DEFAULT_HARD_CHAMPION, AchievementName.hardChampion, AchievementName.LAST_TIME_FRESH_HARD, AchievementName.lastTimeFreshHard);
		loadChampion(AchievementName.SPECIAL_CHAMPION, AchievementName.DEFAULT_SPECIAL_CHAMPION, AchievementName.specialChampion, AchievementName.LAST_TIME_FRESH_SPECIAL, AchievementName.lastTimeFreshSpecial);
	}

	// A type's records are saved joined by '_', each slot's refresh time under its own key.
	static void loadChampion(string key, string defaultValue, string[] records, string[] timeKeys, string[] times) {
		string[] saved = getStr(key, defaultValue).Split('_');
		for (int i = 0; i < records.Length; i++) {
			// Slots past the saved pieces get the default's first piece. For example, a saved
			// "A_B" with three slots gives A, B and the default's first piece. Saved pieces beyond
			// records.Length are ignored.
			records[i] = i < saved.Length ? saved[i] : defaultValue.Split('_')[0];
			// A slot with no saved refresh time gets an empty string; timeKeys and times need at
			// least records.Length entries.
			times[i] = getStr(timeKeys[i], string.Empty);
		}
	}
}
