using UnityEngine;

/// <summary>
/// The full swing with the meter of UI_HitControler. Its arc runs 0 to 1: the accuracy zone is
/// centred at 1/6, power fills 1/3 to 1. Pressing starts the needle up; releasing sets the power
/// (GameData.powerTrueData); the needle then falls, and a second press inside the accuracy zone
/// is a perfect shot (accTrueData 0), elsewhere a miss by its distance from the zone. A tap on
/// gesture area 1 before the swing cancels back to aiming (checkIsEnd 1); a struck ball gives 2.
/// </summary>
public class CT_Hit : MonoBehaviour {
	public const float NEEDLE_SPEED = 0.8f;
	public const float ACC_CENTER = 1f / 6f;
	public const float POWER_START = 1f / 3f;
	public const float MAX_MISS = 0.35f;
	enum HitState {
		wait,
		ready,
		power,
		back,
	}

	public UI_HitControler ui_hitControler;
	public CT_Goal ct_goal;
	public CT_Player ct_player;
	public CT_Camera ct_camera;
	public CT_ChangeCue ct_changeCue;
	public BallPathControler ballPathControler;
	public CameraGUI cameraGui;
	public CT_Achievement ct_ach;
	private HitState n_hState = HitState.wait;
	private int m_isEnd;
	private float needle;

	public void startHit(){
		m_isEnd = 0;
		n_hState = HitState.ready;
		needle = 0;
		ct_changeCue.setMaterialAccData();
		GameData.powerStandardData = ct_goal.getStandardPower();
		ui_hitControler.gameObject.SetActiveRecursively(true);
		ui_hitControler.setPowerStandardPercent(GameData.powerStandardData);
		ui_hitControler.setAllowPercent(GameData.accAllowCount / 100f);
		ui_hitControler.needleDisplay(true);
		ui_hitControler.freshPos(0);
		ui_hitControler.freshNeedle(0);
		// The flight of the club in hand.
		ct_changeCue.freshBallPath();
		ballPathControler.freshPath();
		ballPathControler.display(true);
		ct_player.hitPrepare();
	}

	public int checkIsEnd(){
		return m_isEnd;
	}

	public void hideBallPath(){
		ballPathControler.display(false);
		ui_hitControler.gameObject.SetActiveRecursively(false);
		n_hState = HitState.wait;
	}

	void end(int code){
		ct_changeCue.resumeMaterialAccData();
		hideBallPath();
		m_isEnd = code;
	}

	void Update () {
		switch (n_hState) {
		case HitState.ready:
			if (Input.GetMouseButtonDown(0)) {
				if (CT_ChangeDirection.touchArea(cameraGui) == CT_ChangeDirection.MAP_AREA) {
					end(1);
					return;
				}
				n_hState = HitState.power;
				lowerOrNot(true);
			}
			break;
		case HitState.power:
			needle += NEEDLE_SPEED * Time.deltaTime;
			if (needle >= 1f) needle = 1f;
			if (!Input.GetMouseButton(0) || needle >= 1f) {
				GameData.powerTrueData = (needle - POWER_START) / (1f - POWER_START);
				if (GameData.powerTrueData < 0) GameData.powerTrueData = 0;
				n_hState = HitState.back;
				lowerOrNot(false);
			}
			break;
		case HitState.back:
			needle -= NEEDLE_SPEED * Time.deltaTime;
			if (Input.GetMouseButtonDown(0) || needle <= 0) {
				if (needle < 0) needle = 0;
				swing();
				return;
			}
			break;
		default:
			return;
		}
		ui_hitControler.freshPos(needle);
		ui_hitControler.freshNeedle(needle);
	}

	// Short clubs and soft shots take the low swing.
	void lowerOrNot(bool first){
		bool lower = ct_changeCue.cueIndex >= 8;
		if (first) {
			if (lower) ct_player.lowerSwing1Ani(); else ct_player.swing1Ani();
		} else {
			if (lower) ct_player.lowerSwing2Ani(); else ct_player.swing2Ani();
		}
	}

	void swing(){
		float miss = Mathf.Abs(needle - ACC_CENTER);
		float zone = GameData.accAllowCount / 100f * ACC_CENTER;
		if (miss <= zone) {
			GameData.accTrueData = 0;
			GameData.niceShotCount++;
			ct_ach.niceShotAdd();
			ct_camera.niceShotHit();
		} else {
			GameData.accTrueData = Mathf.Clamp((miss - zone) * 2f, 0, MAX_MISS);
			GameData.isAllPerfect = false;
		}
		end(2);
	}
}
