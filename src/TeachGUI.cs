using UnityEngine;

/// <summary>
/// The tutorial's pages over the tutorial hole (Gaming/Texture/Teach/2 to 5): aiming and the swing
/// at the start, the second stroke, the putt, and the end, after which the tutorial returns to the
/// main menu. A tap closes a page.
/// </summary>
public class TeachGUI : MonoBehaviour {
	public const int START_PAGE = 2;
	public const int SECOND_HIT_PAGE = 3;
	public const int GESTURE_PAGE = 4;
	public const int RESULT_PAGE = 5;

	public GameObject teachObj;
	public GameObject loading;
	private CommonFunc commonFunc;
	private bool isShow;
	private bool isPress;
	private bool isEnd;

	void Start () {
		teachObj.active = false;
	}

	public void init(CommonFunc commonFunc){
		this.commonFunc = commonFunc;
	}

	public bool isInTeach(){
		return GameData.isTeachMode;
	}

	public void startTeach(){
		show(START_PAGE);
	}

	public void secondHitStart(){
		show(SECOND_HIT_PAGE);
	}

	public void gestureDisplay(){
		show(GESTURE_PAGE);
	}

	public void resultStart(){
		isEnd = true;
		show(RESULT_PAGE);
	}

	void show(int page){
		isShow = true;
		isPress = false;
		teachObj.active = true;
		teachObj.guiTexture.texture = Resources.Load("Gaming/Texture/Teach/" + page) as Texture;
	}

	// A tap that begins on the page closes it.
	void Update () {
		if (!isShow) return;
		if (Input.GetMouseButtonDown(0)) isPress = true;
		if (!isPress || !Input.GetMouseButtonUp(0)) return;
		isShow = false;
		teachObj.active = false;
		if (isEnd) {
			// The tutorial is over: back to the main menu.
			GameData.isTeachMode = false;
			loading.SetActiveRecursively(true);
			GameData.mustToSceneIndex = 0;
			Application.LoadLevel(GameData.middelSceneIndex);
		}
	}
}
