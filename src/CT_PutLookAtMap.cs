using UnityEngine;

/// <summary>
/// Looking at the green before a putt: the view from behind the hole, and from above once the
/// finger drags over gesture area 0. A tap on area 1 goes back to aiming (checkIsEnd 1), on area 2
/// to the putt (2).
/// </summary>
public class CT_PutLookAtMap : MonoBehaviour {
	public CT_Camera ct_camera;
	public CameraGUI cameraGui;
	private int m_isEnd;
	private bool isStart;
	private bool isAbove;
	private int pressArea = -1;
	private float lastX;

	public void startLookMap(){
		m_isEnd = 0;
		isStart = true;
		isAbove = false;
		pressArea = -1;
		ct_camera.putLookMap1();
	}

	public int checkIsEnd(){
		return m_isEnd;
	}

	void Update () {
		if (!isStart) return;
		float dragX;
		int tapped = CT_ChangeDirection.gesture(cameraGui, ref pressArea, ref lastX, out dragX);
		if (dragX != 0 && !isAbove) {
			isAbove = true;
			ct_camera.putLookMap2();
		}
		if (tapped == CT_ChangeDirection.MAP_AREA || tapped == CT_ChangeDirection.HIT_AREA) {
			isStart = false;
			m_isEnd = tapped;
		}
	}
}
