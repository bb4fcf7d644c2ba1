/// <summary>
/// The store's packs: money packs 0–5 (getCrash, price payMoney), gold packs (getGold) and
/// experience packs (getExp, bought with payCrash money).
/// </summary>
public static class PurchaseInfo {
	public static int[] getCrash = new int[6];
	public static int[] getGold = new int[6];
	public static int[] getExp = new int[6];
	public static int[] payMoney = new int[6];
	public static int[] payCrash = new int[6];

	public static void init() {
		int[] crash = {10, 55, 120, 260, 700, 1500};
		int[] gold = {5000, 27500, 60000, 130000, 350000, 750000};
		int[] exp = {100, 300, 700, 1500, 4000, 9000};
		int[] price = {99, 499, 999, 1999, 4999, 9999};
		int[] expPrice = {5, 14, 30, 60, 150, 320};
		for (int i = 0; i < 6; i++) {
			getCrash[i] = crash[i];
			getGold[i] = gold[i];
			getExp[i] = exp[i];
			payMoney[i] = price[i];
			payCrash[i] = expPrice[i];
		}
	}
}
