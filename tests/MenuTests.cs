using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void FirstStartShowsTheTopBarWithTheDefaults() {
		start();
		string screen = player.Screen();
		Assert.StartsWith("level 0", screen);
		// 1,000 gold: the digits 1, comma, 0, 0, 0.
		Assert.Contains("goldNumDisplayParent/New Game Object  Gaming/Texture/CommonFunc/10 ", screen);
		Assert.Equal(1000, AchievementName.nowGold);
		Assert.Equal(10, AchievementName.nowMoney);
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
		GameData.getClothCount(0);
		Assert.Equal(3, AchievementName.clothCount);
		Assert.Equal(1, GameData.getNowClothIndex());
	}

	[Fact]
	public void BuyingWithTooLittleGoldChargesNothingAndOpensTheStore() {
		saved(AchievementName.NOW_GOLD, 100);
		start();
		run("tap MainUI.shopButton", "wait 3",
			"tap ShopUI.clothDetail[1].ShopMessagePrefab.background", "wait 1",
			"tap ShopUI.commonBuyYes", "wait 2");
		Assert.Equal(100, AchievementName.nowGold);
		GameData.getClothCount(0);
		Assert.Equal(1, AchievementName.clothCount);
		Assert.Equal(UpMessageDisplay.State.purchase, ((CommonMaster)Engine.Find(typeof(CommonMaster))).upMessage.GetComponent<UpMessageDisplay>().g_state);
	}
}
