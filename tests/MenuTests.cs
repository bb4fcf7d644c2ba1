/*
 * Drives the menus with scripted taps, drags and waits, then checks static game fields, the save
 * file and the loaded scene. A test may seed one saved key with saved() before start(). Most tests
 * call start() again before asserting, so a value must hold after a new start and not just in
 * memory. The culture, Console.Out and the billing answer are shared state, so each test that
 * changes one sets it back.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void FirstStartShowsTheTopBarWithTheDefaults() {
		start();
		// Read straight after start, before any input, so it shows the values a fresh save begins
		// with.
		string screen = player.Screen();
		Assert.StartsWith("level 0", screen);
		// 1,000 gold: the digits 1, comma, 0, 0, 0.
		Assert.Contains("goldNumDisplayParent/New Game Object  Gaming/Texture/CommonFunc/10 ", screen);
		Assert.Equal(1000, AchievementName.nowGold);
		Assert.Equal(10, AchievementName.nowMoney);
	}

	[Fact]
	public void ADailyScratchCardIsGivenAndPaysItsPrize() {
		// A first launch, then the next two days later: its saved time moved back two days.
		start();
		// Each save line is split on a tab. Only the SEND_LOTTERY value is parsed and rewritten
		// two days earlier, and every line is written back.
		string save = Path.Combine(saveFolder, FileStorage.FILE_NAME);
		string[] lines = File.ReadAllLines(save);
		for (int i = 0; i < lines.Length; i++) {
			string[] pair = lines[i].Split('\t');
			if (pair[0] == AchievementName.SEND_LOTTERY) lines[i] = pair[0] + "\t" + DateTime.Parse(pair[1]).AddDays(-2);
		}
		File.WriteAllLines(save, lines);
		start();
		// With the stamp two days back, two cards are counted. Scratching one and starting again
		// leaves one.
		Assert.Equal(2, AchievementName.hasLotteryCount);
		// A tap outside the free card's message closes it.
		run("tap MainUI.background", "tap MainUI.lottery", "wait 2",
			"down ChestUI.background ChestUI.chestObj[4].ChestSinglePrefab.back", "move 30 0", "up", "wait 4");
		start();
		Assert.Equal(1, AchievementName.hasLotteryCount);
		Assert.Equal(1, AchievementName.lotteryCount);
		// The fixed seed draws prize 0: 200 gold.
		Assert.Equal(1200, AchievementName.nowGold);
		// A stamp of 28 November written in English no longer reads on a device set to German: its
		// clock starts again, and the menu answers.
		FileStorage.setStr(AchievementName.SEND_LOTTERY, new DateTime(2026, 11, 28, 15, 0, 0).ToString(new CultureInfo("en-US")));
		// CurrentCulture is thread state, so it is kept and restored in finally; otherwise later
		// tests on this thread would parse with German rules.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			start();
			Assert.Equal(1, AchievementName.hasLotteryCount);
			run("tap MainUI.shop", "wait 3");
			Assert.Equal(3, Application.loadedLevel);
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void MusicOffIsSavedAndStopsTheMusic() {
		start();
		CT_Audio audio = (CT_Audio)Engine.Find(typeof(CT_Audio));
		Assert.True(audio.OBJ_background.audio.isPlaying);
		run("tap UpMessageDisplay.setting", "wait 1", "tap SettingUI.music", "wait 1");
		Assert.False(audio.OBJ_background.audio.isPlaying);
		// The tutorial button starts the tutorial hole.
		run("tap SettingUI.teach", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(GameData.isTeachMode);
		start();
		// Reading 0 after a new start shows the off setting was stored, not only applied to the
		// playing source.
		Assert.Equal(0, AchievementName.music);
	}

	[Fact]
	public void TheStoreCreditsNothingUnpaidAndSellsExperienceForMoney() {
		saved(AchievementName.NOW_MONEY, 100);
		start();
		// The billing store gives no paid answer here, so money stays at the seeded 100 and
		// addFree at 0.
		run("tap UpMessageDisplay.addMoney", "wait 1", "tap Purchase.purchaseUint[0].PurchasePrefab.back", "wait 1");
		Assert.Equal(100, AchievementName.nowMoney);
		Assert.Equal(0, AchievementName.addFree);
		run("tap Purchase.exp", "wait 1", "tap Purchase.purchaseUint[1].PurchasePrefab.back", "wait 1", "tap Purchase.ok", "wait 2");
		start();
		// Experience pack 1 is paid from money: the seeded 100 drops by payCrash[1], and
		// experience reads getExp[1].
		Assert.Equal(100 - PurchaseInfo.payCrash[1], AchievementName.nowMoney);
		Assert.Equal(PurchaseInfo.getExp[1], AchievementName.nowExperience);
	}

	[Fact]
	public void APaidMoneyPackIsCreditedAndCountsAsSpent() {
		start();
		// Paid answers are switched on only for this purchase and switched off before the next
		// start.
		BillingStore.answerPaidForTest(true);
		run("tap UpMessageDisplay.addMoney", "wait 1", "tap Purchase.purchaseUint[2].PurchasePrefab.back", "wait 1");
		BillingStore.answerPaidForTest(false);
		start();
		// Money starts at the default 10, so the pack adds getCrash[2].
		Assert.Equal(10 + PurchaseInfo.getCrash[2], AchievementName.nowMoney);
		Assert.Equal(1, AchievementName.addFree);
		// Integer division: a payMoney[2] of 499 would give (499 + 1) / 100 = 5.
		Assert.Equal((PurchaseInfo.payMoney[2] + 1) / 100, AchievementName.spendMoney);
	}

	[Fact]
	public void RateAndMoreGamesGoToThePlatform() {
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// These taps are checked only by the text they write, so the output is captured. The
		// writer is restored in finally, before the asserts.
		Console.SetOut(output);
		try {
			start();
			run("tap MainUI.rate", "tap MainUI.moregame");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("Platform: rate", output.ToString());
		Assert.Contains("Platform: more games", output.ToString());
	}

	[Fact]
	public void AGolferIsUnlockedEarlyWithMoney() {
		saved(AchievementName.NOW_MONEY, 200);
		start();
		// Golfer 2, shown second, opens at level 3: two levels early cost 100 money.
		run("tap MainUI.shop", "wait 3", "tap ChoosePeopleUI.peopleObj[1].AllPeoplePrefab.back", "wait 1", "tap ChoosePeopleUI.buyOk ChoosePeopleUI.buyBack", "wait 1");
		start();
		Assert.Equal(100, AchievementName.nowMoney);
		Assert.True(GameData.isLock(2));
		// Its return value is unused; nowSexIndex is read only after this call.
		GameData.getNowClothIndex();
		Assert.Equal(2, GameData.nowSexIndex);
	}

	[Fact]
	public void AClothBoughtWithGoldIsPaidOwnedWornAndSaved() {
		start();
		run("tap MainUI.shopButton", "wait 3",
			"tap ShopUI.clothDetail[1].ShopMessagePrefab.background", "wait 1",
			"tap ShopUI.commonBuyYes", "wait 2");
		Assert.Equal(3, Application.loadedLevel);
		start();
		Assert.Equal(1000 - ClothInfo.clothInfo[1].money, AchievementName.nowGold);
		// Called before clothCount is read. After one purchase it reads 3, against 1 when the
		// purchase fails.
		GameData.getClothCount(0);
		Assert.Equal(3, AchievementName.clothCount);
		Assert.Equal(1, GameData.getNowClothIndex());
		// The first cloth bought reaches the first tier of the clothes achievement.
		Assert.True(AchievementName.checkThisAchNew(AchievementName.CLOTH_INDEX));
	}

	[Fact]
	public void ACueBoughtWithGoldIsOwnedAndWorn() {
		start();
		run("tap MainUI.shopButton", "wait 3", "tap ShopUI.chooseButton[2]", "wait 2",
			"tap ShopUI.cueDetail[0].ShopMessagePrefab.background", "wait 1",
			"tap ShopUI.commonBuyYes", "wait 2");
		start();
		Assert.Equal(1000 - CueInfo.cueProperty[0].money, AchievementName.nowGold);
		// Both checks run on the live achievement component after the new start.
		CT_Achievement ach = (CT_Achievement)Engine.Find(typeof(CT_Achievement));
		Assert.True(ach.checkCueBuy(0));
		Assert.True(ach.checkCueNowUse(0));
	}

	[Fact]
	public void BuyingWithTooLittleGoldChargesNothingAndOpensTheStore() {
		saved(AchievementName.NOW_GOLD, 100);
		start();
		run("tap MainUI.shopButton", "wait 3",
			"tap ShopUI.clothDetail[1].ShopMessagePrefab.background", "wait 1",
			"tap ShopUI.commonBuyYes", "wait 2");
		// With 100 gold the purchase is refused: gold stays 100, clothCount reads 1, and the top
		// bar's state becomes purchase.
		Assert.Equal(100, AchievementName.nowGold);
		GameData.getClothCount(0);
		Assert.Equal(1, AchievementName.clothCount);
		Assert.Equal(UpMessageDisplay.State.purchase, ((CommonMaster)Engine.Find(typeof(CommonMaster))).upMessage.GetComponent<UpMessageDisplay>().g_state);
	}

	[Fact]
	public void ASkillIsRaisedWithAPoint() {
		// Two points are seeded, and two raises spend both: the first skill's count reaches 2 and
		// skillCount 0.
		saved(AchievementName.SKILL_COUNT, 2);
		start();
		run("tap MainUI.shop", "wait 3", "tap CommonMaster.sign1", "wait 3",
			"tap SkillUI.backgouundObj[0]", "wait 1", "tap SkillUI.destribeUpgrade SkillUI.destribeBackground1");
		// Opened again at once, and raised again after a moment.
		run("tap SkillUI.backgouundObj[0]", "wait 1", "tap SkillUI.destribeUpgrade SkillUI.destribeBackground1", "wait 1");
		start();
		Assert.Equal(2, GameData.getCount(AchievementName.powerSkill, 4, 0));
		Assert.Equal(0, AchievementName.skillCount);
	}

	[Fact]
	public void AnAchievementRewardIsReceivedOnce() {
		// Ten pars reach the first tier of the par achievement.
		saved(AchievementName.HIT_BALL_TYPE, 1);
		start();
		run("tap MainUI.shop", "wait 3", "tap CommonMaster.sign2", "wait 3");
		// The list slides in showing its first entries.
		Assert.True(player.Find("AchievementUI.achievementObj[0]").active && player.Find("AchievementUI.achievementObj[1]").active);
		// A swipe shorter than a step, released over the entry it began on, opens nothing.
		run("down AchievementUI.achievementBackground AchievementUI.achievementObj[0].AchievementPrefab.back", "move -30 0", "up", "wait 1");
		Assert.False(player.Find("AchievementUI.destribeParentObj").active);
		run("tap AchievementUI.achievementObj[0].AchievementPrefab.back", "wait 1", "tap AchievementUI.receiveButton", "wait 2");
		start();
		// After receiving, gold is 1000 plus entry 0's addGold, and checkThisAchNew(0) is false,
		// unlike right after a tier is reached.
		Assert.Equal(1000 + AchievementName.achievementAll[0].addGold, AchievementName.nowGold);
		Assert.False(AchievementName.checkThisAchNew(0));
	}

	[Fact]
	public void AHoleOfTheBuiltInPackIsChosenAndPlayed() {
		saved(AchievementName.TEACH, 1);
		start();
		run("tap MainUI.tourism", "wait 3", "tap ChooseBigMapUI.bigMapObj[0]", "wait 2",
			"tap ChooseBigMapUI.smallMapObj[2].SmallMapPrefab.background", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		// Both indices are one above the chosen slot: smallMapObj[2] gives 3, and pack 2 gives big
		// index 3.
		Assert.Equal(3, SceneMessage.sceneBigIndex);
		Assert.Equal(3, SceneMessage.sceneSmallIndex);
	}

	[Fact]
	public void TheSeriesPlaysThreeHolesOfAnOwnedPackWithinAStrokeBudget() {
		challenge(0, 0);
		// Only the built-in pack 2 is owned.
		Assert.Equal(2, CT_Aerial.holeIndex);
		Assert.Equal(3, CT_Aerial.allHoleIndex);
		Assert.Equal(1, CT_Aerial.nowHoleIndex);
		int par = 0;
		// Each hole is compared with every earlier one, so the three are distinct. Their pars are
		// summed from row 2 of sceneStandardBar.
		for (int i = 0; i < 3; i++) {
			for (int j = 0; j < i; j++) Assert.NotEqual(CT_Aerial.hole[j], CT_Aerial.hole[i]);
			par += SceneMessage.sceneStandardBar[2, CT_Aerial.hole[i]];
		}
		// Easy allows three strokes over the holes' par.
		Assert.Equal(par + 3, CT_Aerial.allHitCount);
		// The scene's small index is the first hole's zero-based index plus one.
		Assert.Equal(CT_Aerial.hole[0] + 1, SceneMessage.sceneSmallIndex);
	}

	[Theory]
	[InlineData(0, 3)]
	[InlineData(1, 5)]
	[InlineData(2, 6)]
	[InlineData(3, 7)]
	public void EachChallengeModeStartsAHole(int button, int mode) {
		// Buttons 0 to 3 give play modes 3, 5, 6 and 7. Only mode 5 has its star target checked.
		challenge(button, 2);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(mode, GameData.PLAY_MODE);
		// Hard: three stars to win, and the hole of an owned pack.
		Assert.Equal(3, SceneMessage.sceneBigIndex);
		if (mode == 5) Assert.Equal(3, CT_AirDrop.getStar);
	}

	[Fact]
	public void AClothAboveTheLevelKeepsTheExtraMoneySpentAfterANewStart() {
		saved(AchievementName.NOW_MONEY, 100);
		start();
		// Cloth 2 needs level 3: two levels early cost 40 money besides its gold.
		run("tap MainUI.shopButton", "wait 3",
			"tap ShopUI.clothDetail[2].ShopMessagePrefab.background", "wait 1",
			"tap ShopUI.commonBuyYes", "wait 2");
		start();
		// Money falls from 100 to 60, and gold falls by cloth 2's price.
		Assert.Equal(60, AchievementName.nowMoney);
		Assert.Equal(1000 - ClothInfo.clothInfo[2].money, AchievementName.nowGold);
	}

	[Fact]
	public void ResettingTheSkillsTakesABalanceOfExactly300() {
		saved(AchievementName.NOW_MONEY, 300);
		saved(AchievementName.POWER_SKILL, 1);
		start();
		// The reset takes the whole 300. powerSkill returns to 0, and skillCount equals nowLevel.
		run("tap MainUI.shop", "wait 3", "tap CommonMaster.sign1", "wait 3", "tap SkillUI.xidian", "wait 1", "tap SkillUI.okButton", "wait 1");
		start();
		Assert.Equal(0, AchievementName.nowMoney);
		Assert.Equal(0, AchievementName.powerSkill);
		Assert.Equal(AchievementName.nowLevel, AchievementName.skillCount);
	}
}
