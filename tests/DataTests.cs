/*
 * Tests the game's saved data across real starts, each test over its own save folder, so a second
 * start() loads what the first run stored. Values are written into storage or into AchievementName
 * and read back after a restart, and the packing, prize-drawing, record and date helpers are also
 * called directly.
 */
using System;
using UnityEngine;
using Xunit;

public class DataTests : GameTest {
	[Fact]
	public void FirstLaunchGetsTheDefaults() {
		start();
		// Throws, and so fails the test, unless the first launch stored a string that parses as a
		// date in the current culture.
		DateTime.Parse(AchievementName.sendLottery);
		Assert.Equal(1 << 2, AchievementName.netLoadGame);
		Assert.Equal(7, AchievementName.courtLock[0]);
		Assert.Equal(7, AchievementName.courtLock[3]);
		Assert.Equal(1, AchievementName.music);
		Assert.Equal(1, AchievementName.sound);
		Assert.Equal(1, AchievementName.nowLevel);
	}

	[Fact]
	public void AValueSavedIsBackAtTheNextStart() {
		start();
		// Written to storage under the raw key, not through AchievementName, so only the next
		// start() can bring it into nowGold.
		FileStorage.setInt("nowGold", 4321);
		FileStorage.setInt(AchievementName.courtLockStr[2], 15);
		start();
		Assert.Equal(4321, AchievementName.nowGold);
		Assert.Equal(15, AchievementName.courtLock[2]);
	}

	[Fact]
	public void CountFieldsPackAndUnpackUpToBit31() {
		// Fields of 12 bits at 0 and 10 bits at 12 and 22 fill all 32 bits. 1023 at 22 sets bits
		// 22 to 31, sign bit included, so the packed int goes negative and must still unpack;
		// rewriting it with 3 must leave the field at 12 alone.
		int packed = GameData.setCount(4095, 0, 12, 0);
		packed = GameData.setCount(5, packed, 10, 12);
		packed = GameData.setCount(1023, packed, 10, 22);
		Assert.Equal(4095, GameData.getCount(packed, 12, 0));
		Assert.Equal(5, GameData.getCount(packed, 10, 12));
		Assert.Equal(1023, GameData.getCount(packed, 10, 22));
		packed = GameData.setCount(3, packed, 10, 22);
		Assert.Equal(3, GameData.getCount(packed, 10, 22));
		Assert.Equal(5, GameData.getCount(packed, 10, 12));
	}

	[Fact]
	public void TheWornClothIsReadFromTheSavedChoice() {
		start();
		// The one bit at position 2 in the low four bits, and bit 4 in clothNowSet[2], must read
		// back as sex index 2 and cloth index 4.
		AchievementName.propertyNowSet = GameData.setCount(1 << 2, AchievementName.propertyNowSet, 4, 0);
		AchievementName.clothNowSet[2] = 1 << 4;
		Assert.Equal(11 + 4, GameData.getNowClothIndex());
		Assert.Equal(2, GameData.nowSexIndex);
		Assert.Equal(4, GameData.nowClothIndex);
	}

	[Fact]
	public void ASkillPointIsGrantedForEachLevelCrossedAndSaved() {
		start();
		int points = AchievementName.skillCount;
		// Levels 1 and 2 need 100 and 120: 230 experience crosses two levels.
		GameData.getSkillPoint(0, 230);
		Assert.Equal(points + 2, AchievementName.skillCount);
		// From 230 to 240 adds nothing, so levels already crossed below the old total are not
		// granted again.
		GameData.getSkillPoint(230, 240);
		Assert.Equal(points + 2, AchievementName.skillCount);
		start();
		Assert.Equal(points + 2, AchievementName.skillCount);
	}

	[Fact]
	public void ScratchPrizesAreDrawnByTheirWeights() {
		start();
		CT_Random ct_random = new GameObject().AddComponent<CT_Random>();
		int[] count = new int[9];
		for (int i = 0; i < 10000; i++) count[ct_random.random()]++;
		// Weights 15, 3, 20, 10, 2, 17, 10, 15, 8 of 100.
		Assert.InRange(count[2], 1800, 2200);
		Assert.InRange(count[4], 120, 300);
		// Leaving out index 4 must give the other eight of the nine prizes, each once, as the set
		// count checks.
		int[] other = ct_random.arrayRandom(4);
		Assert.Equal(8, other.Length);
		Assert.DoesNotContain(4, other);
		Assert.Equal(8, new System.Collections.Generic.HashSet<int>(other).Count);
		for (int i = 0; i < 200; i++) Assert.InRange(ct_random.random(2, 3), 0, 2);
	}

	[Fact]
	public void AChampionshipRecordSurvivesSavingAndLoading() {
		start();
		ChampionshipInfo info = new GameObject().AddComponent<ChampionshipInfo>();
		ChampionshipInfo.ChampionMessage m = info.create(ChampionshipInfo.ChampionShipType.normal);
		Assert.Equal(5 * 3, m.completeDetail.Split(ChampionshipInfo.splitDetail).Length);
		Assert.Equal(5 * 2, m.detail.Split(ChampionshipInfo.splitDetail).Length);
		m.isHit = 1;
		AchievementName.normalChampion[1] = info.serialize(m);
		AchievementName.lastTimeFreshNormal[1] = new DateTime(2026, 1, 2).ToString();
		info.setStorage(ChampionshipInfo.ChampionShipType.normal);
		start();
		Assert.False(info.check(0, ChampionshipInfo.ChampionShipType.normal));
		Assert.True(info.check(1, ChampionshipInfo.ChampionShipType.normal));
		ChampionshipInfo.ChampionMessage back = info.deserialize(1, ChampionshipInfo.ChampionShipType.normal);
		Assert.Equal(m.cupName, back.cupName);
		Assert.Equal(m.detail, back.detail);
		Assert.Equal(1, back.isHit);
		Assert.Equal(m.cost, back.cost);
		Assert.Equal(new DateTime(2026, 1, 2).ToString(), AchievementName.lastTimeFreshNormal[1]);
	}

	[Fact]
	public void ARefreshIsDueByItsDayCount() {
		ChampionshipInfo info = new GameObject().AddComponent<ChampionshipInfo>();
		DateTime now = new DateTime(2026, 12, 13, 10, 0, 0);
		Assert.True(info.checkTimeIsReach(now.ToString(), "", 1, 0));
		// A count of 1 needs a whole day, so 23 hours back is not due; 3 days back with a count of
		// 3 is due, so the boundary counts as reached.
		Assert.False(info.checkTimeIsReach(now.ToString(), now.AddHours(-23).ToString(), 1, 0));
		Assert.True(info.checkTimeIsReach(now.ToString(), now.AddDays(-3).ToString(), 3, 0));
		Assert.False(info.checkTimeIsReach(now.ToString(), now.AddDays(-4).ToString(), 5, 0));
		// 2026-12-13 is a Sunday: this week began on Saturday the 12th.
		Assert.False(info.checkTimeIsReach(now.ToString(), new DateTime(2026, 12, 12, 1, 0, 0).ToString(), 4, 0));
		// With a count of 4 the result turns on the week's start, not elapsed time: 33 hours back
		// on the 12th is not due, 35 hours back on the 11th is.
		Assert.True(info.checkTimeIsReach(now.ToString(), new DateTime(2026, 12, 11, 23, 0, 0).ToString(), 4, 0));
	}
}
