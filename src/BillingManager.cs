using UnityEngine;

/// <summary>
/// Buys the store's packs through the app store's billing service: ids 0–5 are the money packs,
/// 6–11 the gold packs. Nothing is credited unless the store answers paid.
/// </summary>
public class BillingManager : MonoBehaviour {
	static BillingManager m_instance;
	public CT_Achievement ct_ach;

	public static BillingManager instance {
		get {
			if (m_instance == null) {
				GameObject obj = new GameObject();
				obj.name = "BillingManager";
				DontDestroyOnLoad(obj);
				m_instance = obj.AddComponent<BillingManager>();
				m_instance.ct_ach = obj.AddComponent<CT_Achievement>();
			}
			return m_instance;
		}
	}

	public void callBilling(int productId, UpMessageDisplay upMessage) {
		Platform.flurrySend("billing " + productId);
		if (!BillingStore.purchase(productId)) {
			return;
		}
		if (productId < 6) {
			upMessage.changNumberMessage(PurchaseInfo.getCrash[productId], AchievementName.nowMoney, upMessage.MONEY);
			AchievementName.nowMoney += PurchaseInfo.getCrash[productId];
			GameData.checkMoney();
		} else {
			upMessage.changNumberMessage(PurchaseInfo.getGold[productId - 6], AchievementName.nowGold, upMessage.GOLD);
			AchievementName.nowGold += PurchaseInfo.getGold[productId - 6];
			GameData.checkGold();
		}
		// A paying player sees no more ads.
		AchievementName.addFree = 1;
		FileStorage.setInt(AchievementName.ADFREE, AchievementName.addFree);
		// Prices are in cents; the achievement counts whole dollars.
		ct_ach.spendMoney((PurchaseInfo.payMoney[productId % 6] + 1) / 100);
	}
}
