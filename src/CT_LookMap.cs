using UnityEngine;

/// <summary>
/// Looking over the course before a full swing: a vertical drag over gesture area 0 pans the aim
/// along the line of play (1 farther, 2 nearer), a sideways drag turns the view (3 clockwise, 4 back).
/// A tap on area 1 goes back to aiming (isEnd 1), on area 2 to the swing (isEnd 2).
/// </summary>
public class CT_LookMap : MonoBehaviour {
	public CT_Goal ct_goal;
	public CT_Camera ct_camera;
	public CT_Start ct_start;
	public CameraGUI cameraGui;
	private int m_isEnd;
	private bool isStart;
	private bool isPause;
	private int pressArea = -1;
	private float lastX;
	private float lastY;

	public void startLookMap(){
		m_isEnd = 0;
		isStart = true;
		pressArea = -1;
		ct_camera.setOldDirection();
	}

	public int isEnd(){
		return m_isEnd;
	}

	public void endLookMap(int code){
		if (isStart) {
			ct_goal.dynamicChooseGoal();
			ct_camera.endLookMap();
		}
		isStart = false;
		m_isEnd = code;
	}

	public void pauseStart(){
		isPause = true;
	}

	public void pauseEnd(){
		isPause = false;
	}

	// A point to the right of the hole, at the camera's height, for the camera to end on.
	public Vector3 getCameraRightPosition(){
		Transform goal = ct_goal.goalTran;
		Vector3 line = goal.position - ct_start.transform.position;
		line.y = 0;
		Vector3 right = new Vector3(line.z, 0, -line.x).normalized;
		return goal.position + right * 6f - line.normalized * 4f + new Vector3(0, 6f, 0);
	}

	void Update () {
		if (!isStart || isPause) return;
		float dy = Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) ? Input.mousePosition.y - lastY : 0;
		lastY = Input.mousePosition.y;
		float dragX;
		int tapped = CT_ChangeDirection.gesture(cameraGui, ref pressArea, ref lastX, out dragX);
		if (pressArea == CT_ChangeDirection.AIM_AREA) {
			// The aim moves first and may refuse; the camera follows only when it did not. A turn
			// moves the camera first, which sets the step of the aim's turn.
			if (Mathf.Abs(dy) > Mathf.Abs(dragX)) {
				int direction = dy > 0 ? 1 : 2;
				if (ct_goal.lookAtMap(direction)) ct_camera.lookAtMap(direction);
			} else if (dragX != 0) {
				// As in CT_ChangeDirection, the view follows the finger: 3 turns clockwise.
				int direction = dragX > 0 ? 3 : 4;
				ct_camera.lookAtMap(direction);
				ct_goal.lookAtMap(direction);
			}
		}
		if (tapped == CT_ChangeDirection.MAP_AREA) {
			endLookMap(1);
		} else if (tapped == CT_ChangeDirection.HIT_AREA) {
			endLookMap(2);
		}
	}
}
