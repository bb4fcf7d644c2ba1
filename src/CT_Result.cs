using UnityEngine;

/// <summary>
/// Ends the hole: the challenge modes' outcome, the golfer's reaction, then the rewards
/// (CT_Achievement.result) and the result screen (GUIControler.result).
/// </summary>
public class CT_Result : MonoBehaviour {
	public CT_Score ct_score;
	public CT_Game ct_game;
	public GUIControler guiControler;
	public CT_Achievement ct_achievement;
	private bool isStart;
	private bool isShow;

	public void startResult(){
		if (isStart) return;
		isStart = true;
		ct_game.setGameState(CT_Game.GameState.resulting);
		// Air drop is won by holing the one shot.
		if (GameData.PLAY_MODE == 5) {
			CT_AirDrop.isReach = ct_game.ct_goal.checkGoal();
		}
		ct_game.startResult();
	}

	public void resultUI(){
		if (isShow) return;
		isShow = true;
		ct_achievement.result(ct_score.hitCount);
		guiControler.result();
	}
}
