// Stand-in for the native platform bridge: ads ("feature view"), Flurry analytics, store rating,
// more games, the fake splash, device checks and the native error dialog. Each call prints one line
// of what it was asked.
public static class Platform {
	public static float lanuchWaitTime = 0.5f;
	public static bool isShowingFakeLoading;

	static void say(string s) {
		System.Console.WriteLine("Platform: " + s);
	}

	public static void platFormInit() { say("init"); }
	public static void hideFakeLoading() { say("hide fake loading"); isShowingFakeLoading = false; }
	public static void flurrySend(string s) { say("flurry " + s); }
	public static void showFreatureView(int index) { say("show feature view " + index); }
	public static void hideFreatureView() { say("hide feature view"); }
	public static void rate() { say("rate"); }
	public static void showMoreGame() { say("more games"); }
	public static void showDownLoadError(string s) { say("error dialog: " + s); }
	public static bool checkHTC() { return false; }
}
