// Stand-in for the app store's billing service. There is no store here: every purchase is answered
// unpaid. Only a test's own call to answerPaidForTest makes it answer paid.
public static class BillingStore {
	static bool paid;

	public static void answerPaidForTest(bool value) {
		paid = value;
	}

	public static bool purchase(int productId) {
		System.Console.WriteLine("BillingStore: purchase " + productId + (paid ? ": paid" : ": unpaid"));
		return paid;
	}
}
