using UnityEngine;

/// <summary>
/// Aiming a putt: a drag over gesture area 0 turns the line, a tap on area 1 looks at the green
/// (checkIsEnd 1), on area 2 goes on to the putt (2).
/// </summary>
public class CT_Put : MonoBehaviour {
	public CT_Goal ct_goal;
	public CT_Player ct_player;
	public CT_Camera ct_camera;
	public CameraGUI cameraGui;
	private int m_isEnd;
	private bool isStart;
	private int pressArea = -1;
	private float lastX;

	public void startPut(){
		m_isEnd = 0;
		isStart = true;
		pressArea = -1;
		ct_player.put();
		ct_camera.put();
		cameraGui.freshPos();
	}

	public int checkIsEnd(){
		return m_isEnd;
	}

	void Update () {
		if (!isStart) return;
		float dragX;
		int tapped = CT_ChangeDirection.gesture(cameraGui, ref pressArea, ref lastX, out dragX);
		// The line follows the finger, as in CT_ChangeDirection.
		if (dragX > 0) {
			float angle = dragX * CT_ChangeDirection.TURN_PER_PIXEL;
			ct_goal.changeDirectionLeftTrue(angle);
			ct_player.changeDirectionLeftTrue(angle);
			ct_camera.putHitChangeDirectionLeft(angle);
		} else if (dragX < 0) {
			float angle = -dragX * CT_ChangeDirection.TURN_PER_PIXEL;
			ct_goal.changeDirectionRightTrue(angle);
			ct_player.changeDirectionRightTrue(angle);
			ct_camera.putHitChangeDirectionRight(angle);
		}
		if (tapped == CT_ChangeDirection.MAP_AREA || tapped == CT_ChangeDirection.HIT_AREA) {
			isStart = false;
			m_isEnd = tapped;
		}
	}
}
