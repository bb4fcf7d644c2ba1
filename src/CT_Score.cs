using UnityEngine;

/// <summary>
/// Counts the strokes of the hole: hitCount is the stroke being played (the total at the result).
/// After each stroke the lie moves to the ball and the next stroke is a putt on the green.
/// </summary>
public class CT_Score : MonoBehaviour {
	// Lie codes of GameData.hitMaterial (CT_ChangeCue: 0 suits only club 8, 2 penalises clubs 0–2).
	public const int BUNKER = 0;
	public const int GREEN = 1;
	public const int ROUGH = 2;
	public const int FAIRWAY = 3;
	public const int GREEN_EDGE = 4;
	public const int OUT = 5;
	public const int WATER = 6;
	// ResultControler draws strokes against par with one digit.
	public const int MAX_OVER_PAR = 9;

	public int hitCount = 1;
	public CT_Start ct_start;
	public CT_Ball ct_ball;
	public GUIControler guiControler;

	/// <summary>
	/// Adds the strokes of the last shot and moves the lie to the ball. False when the hole is
	/// over: the series' stroke budget is spent, or par + 9 is reached.
	/// </summary>
	public bool startScore(int hitScore){
		hitCount += hitScore;
		GameData.hitScore = 1;
		ct_start.transform.position = ct_ball.ball.transform.position;
		GameData.hitState = GameData.hitMaterial == GREEN ? 2 : 1;
		if (GameData.PLAY_MODE == 3) {
			CT_Aerial.hitCount += hitScore;
			if (CT_Aerial.hitCount > CT_Aerial.allHitCount) return false;
		}
		int par = SceneMessage.sceneStandardBar[SceneMessage.sceneBigIndex - 1, SceneMessage.sceneSmallIndex - 1];
		if (hitCount >= par + MAX_OVER_PAR) return false;
		// The next stroke's count and distance.
		guiControler.setDisplayHit();
		return true;
	}

	/// <summary>
	/// Records where the ball stopped. The lie it was hit from stays in oldHitMaterial while the
	/// ball may still go back there (water, out of bounds); otherwise both hold the new lie.
	/// </summary>
	public void setDropArea(string area){
		int lie;
		switch (area) {
		case "bunker":
			lie = BUNKER;
			break;
		case "green":
			lie = GREEN;
			break;
		case "greenEdge":
			lie = GREEN_EDGE;
			break;
		case "fairway":
			lie = FAIRWAY;
			break;
		case "rough":
			// The fairway ball never lies in the rough.
			lie = GameData.ballType == 6 ? FAIRWAY : ROUGH;
			break;
		case "water":
			lie = WATER;
			break;
		default:
			lie = OUT;
			break;
		}
		GameData.hitMaterial = lie;
		if (lie != WATER && lie != OUT) GameData.oldHitMaterial = lie;
	}
}
