using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The championships of CT_Champion: each record is kept serialized in the AchievementName string
/// of its type (easyChampion, normalChampion, hardChampion, specialChampion), 12 fields joined by
/// '|'; a type's records are saved joined by '_'. Slots refresh after 1, 3 or 5 days; the special
/// ones each week, at the end of Friday.
/// </summary>
public class ChampionshipInfo : MonoBehaviour {
	public enum ChampionShipType {
		easy,
		normal,
		hard,
		special,
	}

	public struct ChampionMessage {
		// "i,j": two words of CT_Champion.championNameStr.
		public string cupName;
		// "a,b": the two AI golfers, indices into CT_Champion.peopleNameStr.
		public string AIName;
		// Zero-based course,hole pairs, one pair per hole.
		public string detail;
		// Own, first AI and second AI strokes per hole.
		public string completeDetail;
		public string type;
		public int complete;
		public int isHit;
		public int cost;
		// 0 gold, 1 money.
		public int rewardType;
		public int rewardGold;
		public int rewardArgent;
		public int rewardCopper;
	}

	public static char[] splitDetail = new char[] {','};
	const char SPLIT_FIELD = '|';
	const string NULL_STR = "null";

	static int holeCount(ChampionShipType type) {
		if (type == ChampionShipType.easy) return 3;
		if (type == ChampionShipType.normal) return 5;
		return 7;
	}

	static string[] records(ChampionShipType type) {
		if (type == ChampionShipType.easy) return AchievementName.easyChampion;
		if (type == ChampionShipType.normal) return AchievementName.normalChampion;
		if (type == ChampionShipType.hard) return AchievementName.hardChampion;
		return AchievementName.specialChampion;
	}

	public ChampionMessage getNullMessage() {
		ChampionMessage m = new ChampionMessage();
		m.cupName = NULL_STR;
		m.AIName = NULL_STR;
		m.detail = NULL_STR;
		m.completeDetail = NULL_STR;
		m.type = NULL_STR;
		m.complete = -1;
		m.isHit = 0;
		m.cost = -1;
		m.rewardType = -1;
		m.rewardGold = -1;
		m.rewardArgent = -1;
		m.rewardCopper = -1;
		return m;
	}

	public ChampionMessage create(ChampionShipType type) {
		ChampionMessage m = new ChampionMessage();
		int holes = holeCount(type);
		int first = UnityEngine.Random.Range(0, 14);
		int second = UnityEngine.Random.Range(0, 14);
		m.cupName = first + "," + second;
		int ai1 = UnityEngine.Random.Range(0, 42);
		int ai2 = (ai1 + UnityEngine.Random.Range(1, 42)) % 42;
		m.AIName = ai1 + "," + ai2;

		// The holes are drawn from the course packs the player has.
		int owned = 0;
		int[] course = new int[4];
		for (int i = 0; i < 4; i++) {
			if ((AchievementName.netLoadGame & (1 << i)) != 0) {
				course[owned] = i;
				owned++;
			}
		}
		if (owned == 0) {
			course[0] = 2;
			owned = 1;
		}
		List<string> pairs = new List<string>();
		string[] strokes = new string[holes * 3];
		for (int i = 0; i < holes; i++) {
			string pair;
			do {
				pair = course[UnityEngine.Random.Range(0, owned)] + "," + UnityEngine.Random.Range(0, 18);
			} while (pairs.Contains(pair));
			pairs.Add(pair);
			strokes[i * 3] = strokes[i * 3 + 1] = strokes[i * 3 + 2] = "0";
		}
		m.detail = string.Join(",", pairs.ToArray());
		m.completeDetail = string.Join(",", strokes);

		m.type = type.ToString();
		m.complete = 0;
		m.isHit = 0;
		if (type == ChampionShipType.easy) {
			reward(ref m, 3, 0, 500, 300, 100);
		} else if (type == ChampionShipType.normal) {
			reward(ref m, 5, 0, 750, 450, 150);
		} else if (type == ChampionShipType.hard) {
			reward(ref m, 10, 0, 900, 600, 200);
		} else {
			reward(ref m, 15, 1, 100, 30, 5);
		}
		return m;
	}

	static void reward(ref ChampionMessage m, int cost, int rewardType, int first, int second, int third) {
		m.cost = cost;
		m.rewardType = rewardType;
		m.rewardGold = first;
		m.rewardArgent = second;
		m.rewardCopper = third;
	}

	public string serialize(ChampionMessage m) {
		string[] fields = new string[] {
			m.cupName, m.complete.ToString(), m.cost.ToString(), m.rewardType.ToString(),
			m.rewardGold.ToString(), m.rewardArgent.ToString(), m.rewardCopper.ToString(),
			m.AIName, m.detail, m.completeDetail, m.type, m.isHit.ToString()
		};
		return string.Join(SPLIT_FIELD.ToString(), fields);
	}

	public ChampionMessage deserialize(int slot, ChampionShipType type) {
		string record = records(type)[slot];
		if (record == null) return getNullMessage();
		string[] f = record.Split(SPLIT_FIELD);
		if (f.Length < 12) return getNullMessage();
		ChampionMessage m = new ChampionMessage();
		m.cupName = f[0];
		m.complete = int.Parse(f[1]);
		m.cost = int.Parse(f[2]);
		m.rewardType = int.Parse(f[3]);
		m.rewardGold = int.Parse(f[4]);
		m.rewardArgent = int.Parse(f[5]);
		m.rewardCopper = int.Parse(f[6]);
		m.AIName = f[7];
		m.detail = f[8];
		m.completeDetail = f[9];
		m.type = f[10];
		m.isHit = int.Parse(f[11]);
		return m;
	}

	// True when the slot holds a championship that can be shown and played.
	public bool check(int slot, ChampionShipType type) {
		return deserialize(slot, type).cupName != NULL_STR;
	}

	/// <summary>
	/// True when the slot is due a new championship: days after the last one (1 easy, 3 normal,
	/// 5 hard), or, for 4, once a new week has begun since (weeks end with Friday). A slot never
	/// refreshed is due.
	/// </summary>
	public bool checkTimeIsReach(string now, string last, int days, int slot) {
		DateTime lastTime;
		if (last == null || !DateTime.TryParse(last, out lastTime)) return true;
		DateTime nowTime = DateTime.Parse(now);
		if (days == 4) {
			int sinceSaturday = ((int)nowTime.DayOfWeek + 1) % 7;
			DateTime weekStart = nowTime.Date.AddDays(-sinceSaturday);
			return lastTime < weekStart;
		}
		return (nowTime - lastTime).TotalDays >= days;
	}

	// Saves a type's records and the time each slot was last refreshed.
	public void setStorage(ChampionShipType type) {
		string[] all = records(type);
		string[] times;
		string[] timeKeys;
		string key;
		if (type == ChampionShipType.easy) {
			key = AchievementName.EASY_CHAMPION;
			times = AchievementName.lastTimeFreshEasy;
			timeKeys = AchievementName.LAST_TIME_FRESH_EASY;
		} else if (type == ChampionShipType.normal) {
			key = AchievementName.NORMAL_CHAMPION;
			times = AchievementName.lastTimeFreshNormal;
			timeKeys = AchievementName.LAST_TIME_FRESH_NORMAL;
		} else if (type == ChampionShipType.hard) {
			key = AchievementName.HARD_CHAMPION;
			times = AchievementName.lastTimeFreshHard;
			timeKeys = AchievementName.LAST_TIME_FRESH_HARD;
		} else {
			key = AchievementName.SPECIAL_CHAMPION;
			times = AchievementName.lastTimeFreshSpecial;
			timeKeys = AchievementName.LAST_TIME_FRESH_SPECIAL;
		}
		FileStorage.setStr(key, string.Join("_", all));
		for (int i = 0; i < times.Length; i++) {
			if (times[i] != null) FileStorage.setStr(timeKeys[i], times[i]);
		}
	}
}
