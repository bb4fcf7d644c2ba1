/// <summary>
/// The special balls: 0 frame (120% power), 1 jump, 2 exact, 3 no bounce, 4 no wind, 5 fairway;
/// in play GameData.ballType is the index + 1. sellType 0 is gold, 1 money; money is the price of
/// one ball.
/// </summary>
public static class BallInfo {
	public const int BALL_NUM = 6;
	public const int MAX_BALL_COUNT = 99;

	public struct Ball {
		public int sellType;
		public int money;
		public string des;
	}

	public static Ball[] ballInfo = new Ball[BALL_NUM];

	public static void init() {
		set(0, 0, 300, "120% power|for one shot");
		set(1, 0, 200, "bounces higher|when it lands");
		set(2, 1, 2, "stops exactly|where it lands");
		set(3, 0, 300, "does not bounce|when it lands");
		set(4, 1, 3, "the wind does not|move it");
		set(5, 1, 3, "never stops|in the rough");
	}

	static void set(int index, int sellType, int money, string des) {
		ballInfo[index].sellType = sellType;
		ballInfo[index].money = money;
		ballInfo[index].des = des;
	}
}
