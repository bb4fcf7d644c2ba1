using UnityEngine;

/// <summary>
/// The putt with the bar of UI_PutHitControler: holding the finger fills the bar, lifting it
/// strikes with that power (checkIsEnd 2). A tap on gesture area 1 before that goes back to
/// aiming (1). autoPutHit taps the ball in by itself.
/// </summary>
public class CT_PutHit : MonoBehaviour {
	public const float BAR_SPEED = 0.6f;

	public UI_PutHitControler ui_putHitControler;
	public CT_Goal ct_goal;
	public CT_Player ct_player;
	public CT_Camera ct_camera;
	public CT_Ball ct_ball;
	public CameraGUI cameraGui;
	private int m_isEnd;
	private bool isStart;
	private bool isPress;
	private float power;

	public void startPutHit(){
		m_isEnd = 0;
		isStart = true;
		isPress = false;
		power = 0;
		GameData.powerStandardData = ct_goal.getStandardPower();
		ui_putHitControler.gameObject.SetActiveRecursively(true);
		ui_putHitControler.initStandpower(GameData.powerStandardData);
		ui_putHitControler.freshArrowPos(0);
		ui_putHitControler.freshLinePos(0);
		ct_camera.putHit();
	}

	public int checkIsEnd(){
		return m_isEnd;
	}

	void Update () {
		if (!isStart) return;
		if (Input.GetMouseButtonDown(0)) {
			if (CT_ChangeDirection.touchArea(cameraGui) == CT_ChangeDirection.MAP_AREA) {
				end(1);
				return;
			}
			isPress = true;
		}
		if (!isPress) return;
		if (Input.GetMouseButton(0)) {
			power += BAR_SPEED * Time.deltaTime;
			if (power > 1) power = 1;
			ui_putHitControler.freshArrowPos(power);
			ui_putHitControler.freshLinePos(power);
		} else {
			GameData.powerTrueData = power;
			GameData.accTrueData = 0;
			if (power < 0.5f) ct_player.lowerPowerPutAni(); else ct_player.higherPowerPutAni();
			end(2);
		}
	}

	void end(int code){
		isStart = false;
		ui_putHitControler.gameObject.SetActiveRecursively(false);
		m_isEnd = code;
	}

	public void autoPutHit(){
		ct_goal.choiceGoal();
		GameData.powerStandardData = ct_goal.getStandardPower();
		GameData.powerTrueData = GameData.powerStandardData;
		GameData.accTrueData = 0;
		GameData.isAutoHit = true;
		GameData.isAutoHitStartTime = Time.time;
		ct_camera.autoPutHit();
		ct_ball.hitBall();
	}
}
