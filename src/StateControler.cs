using UnityEngine;

/// <summary>
/// The in-game buttons before a stroke: the club (a tap takes the next club) and the ball (a tap
/// takes the next special ball the player has; ballPic 0 is the normal ball, 1–6 the special ones).
/// </summary>
public class StateControler : MonoBehaviour {
	public enum GUIState {
		hit,
		prepare,
	}

	public GameObject u_cue;
	public GameObject u_ball;
	public Texture[] cuePic = new Texture[10];
	public Texture[] ballPic = new Texture[7];
	public CT_ChangeCue ct_changeCue;
	public CT_Ball ct_ball;
	private bool isPrepare;
	private GameObject pressObj;

	public void resumePrepare(){
		GameData.ballType = 0;
		u_ball.guiTexture.texture = ballPic[0];
		setDisplay(GUIState.prepare);
		setCuePic();
	}

	public void setCuePic(){
		u_cue.guiTexture.texture = cuePic[ct_changeCue.cueIndex];
	}

	// The club and ball buttons show while a stroke is prepared, and hide for the swing.
	public void setDisplay(GUIState state){
		isPrepare = state == GUIState.prepare;
		u_cue.active = isPrepare;
		u_ball.active = isPrepare && GameData.hitState == 1;
	}

	public void setUnDisplay(GUIState state){
		isPrepare = false;
		u_cue.active = false;
		u_ball.active = false;
	}

	public void pauseResume(){
		u_ball.guiTexture.texture = ballPic[GameData.ballType];
	}

	// Owned special balls of each type (1–6).
	static int ballCount(int type){
		if (type == 1) return AchievementName.frameBallNum;
		if (type == 2) return AchievementName.jumpBallNum;
		if (type == 3) return AchievementName.exactBallNum;
		if (type == 4) return AchievementName.notJumpBallNum;
		if (type == 5) return AchievementName.noWindBallNum;
		if (type == 6) return AchievementName.fairwayBallNum;
		return 0;
	}

	void Update () {
		if (!isPrepare) return;
		if (Input.GetMouseButtonDown(0)) {
			pressObj = null;
			if (inArea(u_cue)) pressObj = u_cue;
			else if (u_ball.active && inArea(u_ball)) pressObj = u_ball;
		} else if (Input.GetMouseButtonUp(0) && pressObj != null && inArea(pressObj)) {
			if (pressObj == u_cue) {
				ct_changeCue.changeCue();
				setCuePic();
			} else {
				nextBall();
			}
			pressObj = null;
		}
	}

	void nextBall(){
		int type = GameData.ballType;
		do {
			type = (type + 1) % ballPic.Length;
		} while (type != 0 && ballCount(type) <= 0);
		GameData.ballType = type;
		u_ball.guiTexture.texture = ballPic[type];
		ct_ball.setBallTexture(type);
	}

	bool inArea(GameObject obj){
		Rect r = obj.guiTexture.GetScreenRect();
		Vector3 p = Input.mousePosition;
		return p.x > r.xMin && p.x < r.xMax && p.y > r.yMin && p.y < r.yMax;
	}
}
