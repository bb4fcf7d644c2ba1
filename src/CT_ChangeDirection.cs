using UnityEngine;

/// <summary>
/// Aiming before a full swing. The gesture areas of CameraGUI (screen fractions): a drag across
/// area 0 turns the aim, a tap on area 1 looks at the map (isEnd 1), a tap on area 2 goes on to
/// the swing (isEnd 2).
/// </summary>
public class CT_ChangeDirection : MonoBehaviour {
	public const int AIM_AREA = 0;
	public const int MAP_AREA = 1;
	public const int HIT_AREA = 2;
	// Degrees of turn for each pixel of drag.
	public const float TURN_PER_PIXEL = 0.2f;

	public CT_Goal ct_goal;
	public CT_Player ct_player;
	public CT_Camera ct_camera;
	public CameraGUI cameraGui;
	private int m_isEnd;
	private bool isStart;
	private int pressArea = -1;
	private float lastX;

	/// <summary>
	/// The gesture area under the pointer, or -1.
	/// </summary>
	public static int touchArea(CameraGUI cameraGui){
		Vector3 p = Input.mousePosition;
		for (int i = 0; i < cameraGui.gestureRect.Length; i++) {
			Rect r = cameraGui.gestureRect[i];
			if (p.x > r.xMin * Screen.width && p.x < r.xMax * Screen.width && p.y > r.yMin * Screen.height && p.y < r.yMax * Screen.height) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Reads the finger: the tapped area when it is lifted where it was pressed, else -1; a drag
	/// over area 0 gives the pixels moved in dragX.
	/// </summary>
	public static int gesture(CameraGUI cameraGui, ref int pressArea, ref float lastX, out float dragX){
		dragX = 0;
		int area = touchArea(cameraGui);
		if (Input.GetMouseButtonDown(0)) {
			pressArea = area;
			lastX = Input.mousePosition.x;
		} else if (Input.GetMouseButton(0)) {
			if (pressArea == AIM_AREA) {
				dragX = Input.mousePosition.x - lastX;
				lastX = Input.mousePosition.x;
			}
		} else if (Input.GetMouseButtonUp(0)) {
			int tapped = area == pressArea ? area : -1;
			pressArea = -1;
			return tapped;
		}
		return -1;
	}

	// The golfer takes the stance beside the ball, facing the aim.
	public void startChangeDirection(){
		m_isEnd = 0;
		isStart = true;
		pressArea = -1;
		ct_player.changeDirection();
		if (GameData.PLAY_MODE == 5) {
			ct_camera.changeDirection();
		}
		cameraGui.freshPos();
	}

	public int isEnd(){
		return m_isEnd;
	}

	public void endChangeDirection(int code){
		m_isEnd = code;
		isStart = false;
	}

	void Update () {
		if (!isStart) return;
		float dragX;
		int tapped = gesture(cameraGui, ref pressArea, ref lastX, out dragX);
		// The aim follows the finger. The ...Left forms turn by a positive angle: clockwise seen
		// from above, to the right as the golfer looks down the line.
		if (dragX > 0) {
			turnLeft(dragX * TURN_PER_PIXEL);
		} else if (dragX < 0) {
			turnRight(-dragX * TURN_PER_PIXEL);
		}
		if (tapped == MAP_AREA) {
			endChangeDirection(1);
		} else if (tapped == HIT_AREA) {
			endChangeDirection(2);
		}
	}

	void turnLeft(float angle){
		if (ct_goal.changeDirectionLeft(angle) && ct_player.changeDirectionLeft(angle)) {
			ct_goal.changeDirectionLeftTrue(angle);
			ct_player.changeDirectionLeftTrue(angle);
			ct_camera.changeDirectionLeft(angle);
			cameraGui.freshPos();
		}
	}

	void turnRight(float angle){
		if (ct_goal.changeDirectionRight(angle) && ct_player.changeDirectionRight(angle)) {
			ct_goal.changeDirectionRightTrue(angle);
			ct_player.changeDirectionRightTrue(angle);
			ct_camera.changeDirectionRight(angle);
			cameraGui.freshPos();
		}
	}
}
