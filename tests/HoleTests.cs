using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// Playing a hole of the built-in pack 2 through the player. The in-game gesture areas: 0 aiming
// (400, 240), 2 the swing (715, 84).
public class HoleTests : GameTest {
	const float needleStep = 0.8f / 30f;

	// Enters hole (0-based) of the built-in pack and waits for the first stroke.
	void enterHole(int hole) {
		saved(AchievementName.TEACH, 1);
		// Holes 1 and 2 of the pack open: playing the last one opens the next.
		saved(AchievementName.BASE_COURT + 2, 3);
		start();
		playHole(0, hole);
	}

	// Chooses the hole (0-based) of the pack shown at that place in the list, and waits for the
	// first stroke.
	void playHole(int pack, int hole) {
		run("tap MainUI.tourism", "wait 3", "tap ChooseBigMapUI.bigMapObj[" + pack + "]", "wait 2",
			"tap ChooseBigMapUI.smallMapObj[" + hole + "].SmallMapPrefab.background", "wait 5");
		walkIn();
	}

	static string seconds(int frames) {
		return (frames / 30f).ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	// The fly-over, then the golfer walks in.
	void walkIn() {
		run("down 400 240", "up", "wait 2", "down 400 240", "up", "wait 6");
	}

	// A full swing: the needle held up to this power, then stopped at the centre of the accuracy zone.
	void swing(float power) {
		run("down 715 84", "up");
		int up = (int)Math.Round((1f / 3f + power / 1.5f) / needleStep) - 1;
		int back = (int)Math.Round(((up + 1) * needleStep - 1f / 6f) / needleStep) - 1;
		run("down 715 84", "wait " + seconds(up), "up", "wait " + seconds(back), "down 715 84", "up", "wait 12");
	}

	// A putt that rolls the distance to the hole: the recommended power from 4 units on.
	void putt(float distance) {
		float power = distance <= 4 ? 0.3f * distance / 4 : goal().getStandardPower();
		run("down 715 84", "up", "wait 0.2", "down 715 84", "wait " + seconds((int)Math.Round(power / 0.02f) - 1), "up", "wait 6");
	}

	static bool resulting() {
		CT_Game game = (CT_Game)Engine.Find(typeof(CT_Game));
		return game == null || (CT_Game.GameState)typeof(CT_Game).GetField("n_gState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game) == CT_Game.GameState.resulting;
	}

	// Swings with the recommended power until the green, then putts until the hole is over.
	void playOut() {
		for (int i = 0; i < 12 && !resulting(); i++) {
			if (GameData.hitState == 1) swing(goal().getStandardPower());
			else putt(toHole());
		}
		Assert.True(resulting());
	}

	// The digits GUIControler shows under this parent.
	string shown(string parent) {
		string digits = "";
		foreach (string line in player.Screen().Split('\n')) {
			int word = line.IndexOf("Word/");
			if (line.Contains("/" + parent + "/") && word > 0) digits += (char)int.Parse(line.Substring(word + 5, 2));
		}
		return digits;
	}

	static CT_Goal goal() {
		return (CT_Goal)Engine.Find(typeof(CT_Goal));
	}

	static int strokes() {
		return ((CT_Score)Engine.Find(typeof(CT_Score))).hitCount;
	}

	static Vector3 ball() {
		return ((Component)Engine.Find(typeof(Ball))).transform.position;
	}

	static float toHole() {
		Vector3 d = ball() - goal().goalTran.position;
		return new Vector2(d.x, d.z).magnitude;
	}

	[Fact]
	public void AHoleIsPlayedToTheResultAndItsRewardsAreSaved() {
		// Hole 2 is a par 3 of 140.
		enterHole(1);
		swing(goal().getStandardPower());
		Assert.Equal(2, GameData.hitState);
		Assert.InRange(toHole(), 0, Assets.GreenHalf);
		// The display shows the second stroke and what is left to the hole.
		Assert.Equal("2", shown("gaming_hitCountMessageParent"));
		Assert.Equal(((int)(Vector3.Distance(ball(), goal().goalTran.position) / 0.915f)).ToString(), shown("gaming_distanceParent"));
		for (int i = 0; i < 3 && GameData.hitState == 2; i++) putt(toHole());
		// On the green in one, holed with the recommended putt: a birdie.
		Assert.Equal(2, strokes());
		// The next hole, from the result screen.
		run("wait 5", "tap ResultControler.u_gObj[1]", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, SceneMessage.sceneSmallIndex);
		start();
		// A birdie's stars, gold and experience, and hole 3 open.
		Assert.Equal(3, AchievementName.starCount);
		Assert.True(AchievementName.nowGold > 1000);
		Assert.True(AchievementName.nowExperience > 0);
		Assert.Equal(7, AchievementName.courtLock[2]);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ABallInTheWaterOrOutOfBoundsGoesBackWithAPenaltyStroke(bool water) {
		enterHole(1);
		if (water) {
			// Aimed 20 degrees left, into the course's water.
			run("down 400 240", "move -100 0", "up");
		} else {
			// Out-of-bounds ground where the shot lands.
			GameObject ground = new GameObject();
			ground.transform.position = goal().transform.position + new Vector3(0, -0.49f, 0);
			ground.transform.localScale = new Vector3(40, 1, 40);
			ground.AddComponent<BoxCollider>().sharedMaterial = new PhysicMaterial("inbound");
		}
		swing(goal().getStandardPower());
		run("wait 5");
		Assert.Equal(3, strokes());
		Assert.InRange(ball().z, -1, 1);
		Assert.Equal(1, GameData.hitState);
	}

	[Fact]
	public void TheCourseDetailsArePlacedFromTheirDataAndTheOnesNearTheGolferHidden() {
		// A device that writes decimals with a comma.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			saved(AchievementName.TEACH, 1);
			// Pack 2 owned and open, its hole 4 (a par 3 of 140) open.
			saved(AchievementName.NET_LOAD_GAME, (1 << 1) | (1 << 2));
			saved(AchievementName.MAP_LOCK, 1 << 1);
			saved(AchievementName.BASE_COURT + 1, 15);
			start();
			// The hole's details: groups of a name, a record count and that many records of position,
			// rotation and scale, the first record not placed. Trees beside the tee and down the
			// fairway, a pillar beside the tee, and a group with no tree placed.
			string first = "|0|0|0|0|0|0|1|1|1|1";
			string info = "3|tree|3" + first + "|2.5|0|3.5|0|0|0|1|1|1|1|30.5|0|60.5|0|0|0|1|1|1|1"
				+ "|collider_zhuzi01|2" + first + "|-3.5|0|2.5|0|0|0|1|1|1|1|tree_b|1" + first;
			Resources.loader = path => {
				if (path == "Gaming/Model/infos/ch2_4_info") return new TextAsset(info);
				UnityEngine.Object asset = Assets.Load(path);
				// A tree's mesh: a vertex at its foot.
				if (path == "Gaming/model/prefabs2/tree") ((GameObject)asset).GetComponent<MeshFilter>().sharedMesh.vertices = new Vector3[] { Vector3.zero };
				return asset;
			};
			playHole(1, 3);
			SceneBuild build = (SceneBuild)Engine.Find(typeof(SceneBuild));
			Assert.Equal(new Vector3(2.5f, 0, 3.5f), build.hideObjArray[0][0].transform.position);
			// The trees drawn as one mesh.
			Mesh trees = build.combineArray[0].GetComponent<MeshFilter>().mesh;
			Assert.Equal(2, trees.vertices.Length);
			// Into the water and played again from the tee: the tree beside it is hidden.
			run("down 400 240", "move -100 0", "up");
			swing(goal().getStandardPower());
			run("wait 5");
			Assert.Equal(3, strokes());
			Assert.Equal(new Vector3[] { new Vector3(30.5f, 0, 60.5f) }, trees.vertices);
			// Played away from the tee: it shows again.
			swing(goal().getStandardPower());
			Assert.Equal(4, strokes());
			Assert.Equal(2, trees.vertices.Length);
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void ACourseLaidOutTowardItsTeeIsTurnedToStartAtTheOrigin() {
		saved(AchievementName.TEACH, 1);
		start();
		// Hole 2's tee 280 along, past its hole at 140.
		Resources.loader = path => {
			UnityEngine.Object asset = Assets.Load(path);
			if (path == "Gaming/model/prefabs3/ch3_2") {
				foreach (Transform t in ((GameObject)asset).transform) if (t.name == "start") t.position = new Vector3(0, 0, 280);
			}
			return asset;
		};
		playHole(0, 1);
		Assert.InRange(new Vector2(ball().x, ball().z).magnitude, 0, 0.01f);
		Assert.InRange(Vector3.Distance(goal().goalTran.position, new Vector3(0, 0, 140)), 0, 0.01f);
	}

	[Fact]
	public void AShotWithTheExactBallStopsWhereItLands() {
		saved(AchievementName.EXACT_BALL, 1);
		enterHole(1);
		run("tap StateControler.u_ball");
		Assert.Equal(3, GameData.ballType);
		swing(goal().getStandardPower());
		Assert.Equal(2, strokes());
		Assert.Equal(0, AchievementName.exactBallNum);
	}

	[Fact]
	public void AStrongWindLeavesTheRecommendedPuttAlone() {
		enterHole(1);
		swing(goal().getStandardPower());
		GameData.wind = new Vector3(GameData.MAX_WIND, 0, 0);
		putt(toHole());
		Assert.True(resulting());
		Assert.Equal(2, strokes());
	}

	[Fact]
	public void APuttThatStopsBesideTheCupIsTappedIn() {
		enterHole(1);
		swing(goal().getStandardPower());
		// The putt's line turned 7 degrees: it stops within a unit of the hole, beside the cup.
		run("down 400 240", "move -35 0", "up");
		putt(toHole());
		Assert.True(resulting());
		// Dropped in the cup, not counted by the tap-in's timeout.
		Assert.False(((Component)Engine.Find(typeof(Ball))).gameObject.active);
		Assert.Equal(3, strokes());
	}

	[Fact]
	public void ThePauseMenuResumesAndGoesBackToTheMenu() {
		enterHole(1);
		run("tap GUIControler.u_gPauseBackground", "wait 1");
		Assert.True(Time.timeScale < 1);
		// A swipe shorter than a step over the balls, released over a ball's card, buys nothing.
		run("down PauseControler.pause_ballMessageBackground PauseControler.pause_ballMessage_obj[0].PauseBallMessagePrefab.button", "move 30 0", "up", "wait 1");
		Assert.Equal(1000, AchievementName.nowGold);
		// A special ball bought during the pause; one sold for money the player hasn't opens the
		// money store.
		run("tap PauseControler.pause_ballMessage_obj[0].PauseBallMessagePrefab.button", "wait 1");
		Assert.Equal(1000 - BallInfo.ballInfo[0].money, AchievementName.nowGold);
		Assert.Equal(1, AchievementName.frameBallNum);
		AchievementName.nowMoney = 0;
		run("tap PauseControler.pause_ballMessage_obj[2].PauseBallMessagePrefab.button", "wait 1");
		Assert.Equal(0, AchievementName.exactBallNum);
		Assert.Equal(-1, player.Resolve("Purchase.chooseIndex"));
		run("tap Purchase.backButtonBackground", "wait 1");
		run("tap GUIControler.u_gObj[1]", "wait 1");
		Assert.Equal(1, Time.timeScale);
		run("tap GUIControler.u_gPauseBackground", "wait 1", "tap GUIControler.u_gObj[3]", "wait 3");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheTutorialShowsItsPagesOverItsHoleAndEndsInTheMenu() {
		start();
		run("tap MainUI.tourism", "wait 5");
		walkIn();
		Assert.True(GameData.isTeachMode);
		TeachGUI teach = (TeachGUI)Engine.Find(typeof(TeachGUI));
		Assert.True(teach.teachObj.active);
		Assert.Equal("Gaming/Texture/Teach/2", teach.teachObj.guiTexture.texture.name);
		run("down 100 450", "up");
		Assert.False(teach.teachObj.active);
		swing(goal().getStandardPower());
		Assert.Equal("Gaming/Texture/Teach/4", teach.teachObj.guiTexture.texture.name);
		run("down 100 450", "up");
		for (int i = 0; i < 3 && GameData.hitState == 2; i++) putt(toHole());
		Assert.Equal("Gaming/Texture/Teach/5", teach.teachObj.guiTexture.texture.name);
		run("down 100 450", "up", "wait 3");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(GameData.isTeachMode);
		// The tutorial earns no gold and no experience.
		Assert.Equal(1000, AchievementName.nowGold);
		Assert.Equal(0, AchievementName.nowExperience);
	}

	[Fact]
	public void AChampionshipHoleIsPlayedAgainstTheAIGolfers() {
		saved(AchievementName.TEACH, 1);
		saved(AchievementName.STAR_COUNT, 20);
		start();
		run("tap MainUI.cupClub", "wait 3", "tap ModeMaster.playButton", "wait 5");
		walkIn();
		playOut();
		int played = strokes();
		run("wait 5");
		start();
		// The easy cup cost three stars to enter.
		Assert.Equal(20 - 3, AchievementName.starCount);
		ChampionshipInfo.ChampionMessage cup = ((ChampionshipInfo)Engine.Find(typeof(ChampionshipInfo))).deserialize(0, ChampionshipInfo.ChampionShipType.easy);
		Assert.Equal(1, cup.complete);
		string[] detail = cup.completeDetail.Split(ChampionshipInfo.splitDetail);
		Assert.Equal(played, int.Parse(detail[0]));
		Assert.True(int.Parse(detail[1]) > 0 && int.Parse(detail[2]) > 0);
	}

	[Fact]
	public void TargetPracticeEndsWithItsOneShot() {
		challenge(3, 0);
		walkIn();
		swing(goal().getStandardPower());
		Assert.True(resulting());
		Assert.True(CT_TargetPractice.isReach);
		Assert.InRange(CT_TargetPractice.trueDis, 0, 30);
		// Restarted from the result screen: a new hole.
		run("wait 5", "tap ResultControler.u_gObj[1]", "wait 5");
		Assert.False(resulting());
		Assert.False(CT_TargetPractice.isReach);
		// The swing counts toward the swings achievement, and a perfect one toward nice shots.
		run("wait 2");
		start();
		Assert.Equal(1, AchievementName.hitCount);
		Assert.Equal(1, AchievementName.niceShotCount);
	}

	[Fact]
	public void TheParabolaIsWonOnAParFive() {
		// Packs 2 and 3 owned: the mini-game draws pack 2's hole 8, a par 5.
		saved(AchievementName.NET_LOAD_GAME, (1 << 1) | (1 << 2));
		challenge(2, 0);
		walkIn();
		Assert.Equal(5, SceneMessage.sceneStandardBar[SceneMessage.sceneBigIndex - 1, SceneMessage.sceneSmallIndex - 1]);
		swing(goal().getStandardPower());
		run("wait 3");
		// The shot passed the ring within the easy limit: one star.
		Assert.Equal(1, CT_ParabolaMaster.score);
	}

	[Fact]
	public void DraggingTurnsTheAimAndTheClubButtonTakesTheNextClub() {
		enterHole(1);
		Vector3 before = goal().transform.position;
		// 50 pixels to the left: the aim turns 10 degrees left round the ball.
		run("down 400 240", "move -50 0", "up");
		Vector3 after = goal().transform.position;
		Assert.InRange(Vector3.Angle(new Vector3(before.x, 0, before.z), new Vector3(after.x, 0, after.z)), 9, 11);
		Assert.True(after.x < before.x);
		CT_ChangeCue cue = (CT_ChangeCue)Engine.Find(typeof(CT_ChangeCue));
		int club = cue.cueIndex;
		run("tap StateControler.u_cue");
		Assert.Equal(club + 1, cue.cueIndex);
		// The aim moves to the new club's reach.
		Assert.InRange(Vector3.Distance(ball(), goal().transform.position), cue.getCueDistance() - 0.5f, cue.getCueDistance() + 0.5f);
	}

	[Fact]
	public void PlayingTheLastOpenHoleOfTheFourthPackOpensTheNext() {
		saved(AchievementName.TEACH, 1);
		// Packs 3 and 4 owned and open, holes 1 and 2 of pack 4 open.
		saved(AchievementName.NET_LOAD_GAME, (1 << 2) | (1 << 3));
		saved(AchievementName.MAP_LOCK, 1 << 3);
		saved(AchievementName.BASE_COURT + 3, 3);
		start();
		playHole(1, 1);
		Assert.Equal(4, SceneMessage.sceneBigIndex);
		playOut();
		run("wait 3");
		start();
		Assert.Equal(7, AchievementName.courtLock[3]);
	}

	[Fact]
	public void TheCupShownPlacesThePlayerBehindTheSecondAIGolfer() {
		saved(AchievementName.TEACH, 1);
		saved(AchievementName.LOCK_CHAMPION, 1);
		// Easy cup 0 entered, two par 3s played: the player two over, the first AI golfer six over,
		// the second four under.
		FileStorage.setStr(AchievementName.EASY_CHAMPION, "2,5|2|3|0|500|300|100|1,2|2,1,2,1,2,1|4,6,1,4,6,1,0,0,0|easy|1_" + AchievementName.DEFAULT_EASY_CHAMPION.Split('_')[1]);
		FileStorage.setStr(AchievementName.LAST_TIME_FRESH_EASY_BASE + 0, DateTime.Now.ToString());
		start();
		run("tap MainUI.cupClub", "wait 3", "tap ModeMaster.playButton", "wait 5");
		walkIn();
		playOut();
		run("wait 5");
		ResultControler result = (ResultControler)Engine.Find(typeof(ResultControler));
		Assert.False(result.championCup[0].active);
		Assert.True(result.championCup[2].active);
	}
}
