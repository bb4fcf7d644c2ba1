using UnityEngine;

/// <summary>
/// The controller of scene 1. By GameData.PLAY_MODE it shows the course and hole choice (1), the
/// championships (2) or the challenge menu (3 and up): the hole series and the mini-games air drop,
/// parabola and target practice, each with its difficulty. A chosen hole is played in scene 2,
/// reached through the middle scene; the back button returns to scene 0, the play button enters
/// the championship shown.
/// </summary>
public class ModeMaster : MonoBehaviour {
	public enum gameState {
		normal,
		control,
	}
	public enum ChooseState {
		wait,
		chooseBigMap,
		cham,
		nouse,
		challenge,
		difficulty,
	}
	public const int BACK_BUTTON = -1;
	public const int PLAY_BUTTON = -2;
	// The challenge menu's modes, in button order: series, air drop, parabola, target practice.
	public static int[] challengeMode = new int[4] {3, 5, 6, 7};

	public CT_Audio ct_audio;
	public CommonFunc commonUI;
	public GameObject upMessage;
	public GameObject left;
	public GameObject back;
	// Enters the championship shown (mode 2).
	public GameObject playButton;
	public GameObject loading;
	public GameObject mapSign;
	// The chosen course pack's name on the left panel, 4 when none is chosen.
	public Texture[] mapSignPic = new Texture[5];
	public ChooseBigMapUI chooseBigMapUI;
	public CT_Champion ct_champion;
	public GameObject challenge;
	public GameObject[] modeButton = new GameObject[4];
	public GameObject[] difficultyButton = new GameObject[3];
	public CT_Aerial ct_aerial;
	public CT_AirDrop ct_airDrop;
	public CT_ParabolaMaster ct_parabola;
	public CT_TargetPractice ct_target;
	public gameState n_cState = gameState.control;
	public ChooseState chooseState = ChooseState.wait;
	private int pressIndex = -100;
	private int chooseMode;

	void Start () {
		displayCommonUI();
		ct_aerial.setObj(this);
		ct_airDrop.setObj(this);
		ct_parabola.setObj(this);
		ct_target.setObj(this);
		chooseBigMapUI.gameObject.SetActiveRecursively(GameData.PLAY_MODE == 1);
		ct_champion.gameObject.SetActiveRecursively(GameData.PLAY_MODE == 2);
		challenge.SetActiveRecursively(false);
		playButton.active = GameData.PLAY_MODE == 2;
		resumeChooseMap();
		if (GameData.PLAY_MODE == 1) {
			chooseBigMapUI.setObj(this, back);
			chooseBigMapUI.setAudio(ct_audio);
			// Back from a hole goes straight to its course's hole list.
			if (GameData.chooseSmallHole) {
				GameData.chooseSmallHole = false;
				chooseBigMapUI.smallMapInit();
			} else {
				chooseBigMapUI.init();
				setState(ChooseState.chooseBigMap);
			}
		} else if (GameData.PLAY_MODE == 2) {
			ct_champion.setObj(this);
			ct_champion.setAudio(ct_audio);
			ct_champion.init();
			setState(ChooseState.cham);
		} else {
			challengeInit();
		}
		leftAppear();
		ct_audio.playSound(STATE_AUDIO_NAME.BACKGROUND);
	}

	public void displayCommonUI(){
		upMessage = Resources.Load("Gaming/Prefab/CommonUI") as GameObject;
		upMessage = Instantiate(upMessage) as GameObject;
		upMessage.GetComponent<UpMessageDisplay>().setObj(commonUI);
		upMessage.GetComponent<UpMessageDisplay>().setAudio(ct_audio);
		upMessage.GetComponent<UpMessageDisplay>().setCommonModeObj(this);
		upMessage.GetComponent<UpMessageDisplay>().displayUpMessage();
		upMessage.GetComponent<UpMessageDisplay>().appear();
	}

	public void challengeInit(){
		challenge.SetActiveRecursively(true);
		for (int i = 0; i < difficultyButton.Length; i++) {
			difficultyButton[i].SetActiveRecursively(false);
		}
		setState(ChooseState.challenge);
	}

	/// <summary>
	/// The top bar and the back button take input only while a menu waits for a choice.
	/// </summary>
	public void setState(ChooseState state){
		chooseState = state;
		if (state == ChooseState.chooseBigMap || state == ChooseState.cham || state == ChooseState.challenge || state == ChooseState.difficulty) {
			n_cState = gameState.normal;
		} else {
			n_cState = gameState.control;
		}
	}

	public void disAppear(){
		setState(ChooseState.wait);
		upMessage.GetComponent<UpMessageDisplay>().disAppear();
		leftDisAppear();
	}

	public void leftAppear(){
		left.animation.Play("leftAppear");
	}

	public void leftDisAppear(){
		left.animation.Play("leftDisAppear");
	}

	public void setChooseMap(int bigIndex){
		mapSign.guiTexture.texture = mapSignPic[bigIndex - 1];
	}

	public void resumeChooseMap(){
		mapSign.guiTexture.texture = mapSignPic[4];
	}

	public void chooseOneSmallMap(int smallIndex){
		SceneMessage.sceneSmallIndex = smallIndex + 1;
		startDownLoad();
	}

	// The hole is chosen: play it in scene 2.
	public void startDownLoad(){
		loadScene(2);
	}

	// Leaves through the middle scene.
	void loadScene(int scene){
		setState(ChooseState.wait);
		ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		loading.SetActiveRecursively(true);
		GameData.lastSceneIndex = 1;
		GameData.mustToSceneIndex = scene;
		Application.LoadLevel(GameData.middelSceneIndex);
	}

	void Update () {
		if (n_cState == gameState.control) return;
		if (upMessage.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait) return;
		if (Input.GetKeyDown(KeyCode.Escape)) {
			UI_Click(BACK_BUTTON);
			return;
		}
		int index = -100;
		if (inArea(Input.mousePosition, back)) index = BACK_BUTTON;
		if (chooseState == ChooseState.cham) {
			if (inArea(Input.mousePosition, playButton)) index = PLAY_BUTTON;
		} else if (chooseState == ChooseState.challenge) {
			for (int i = 0; i < modeButton.Length; i++) {
				if (inArea(Input.mousePosition, modeButton[i])) index = i;
			}
		} else if (chooseState == ChooseState.difficulty) {
			for (int i = 0; i < difficultyButton.Length; i++) {
				if (inArea(Input.mousePosition, difficultyButton[i])) index = i;
			}
		}
		// A click is a press and a release over the same button.
		if (Input.GetMouseButtonDown(0)) {
			pressIndex = index;
		} else if (Input.GetMouseButtonUp(0)) {
			if (index != -100 && index == pressIndex) {
				ct_audio.playGuiPressed(0);
				UI_Click(index);
			}
			pressIndex = -100;
		}
	}

	public void UI_Click(int index){
		if (index == BACK_BUTTON) {
			if (chooseState == ChooseState.difficulty) {
				challengeInit();
				return;
			}
			// Only the menus' first screens go back to the main menu.
			if (chooseState != ChooseState.chooseBigMap && chooseState != ChooseState.cham && chooseState != ChooseState.challenge) return;
			loadScene(0);
		} else if (index == PLAY_BUTTON) {
			ct_champion.playGame();
		} else if (chooseState == ChooseState.challenge) {
			chooseMode = challengeMode[index];
			for (int i = 0; i < difficultyButton.Length; i++) {
				difficultyButton[i].SetActiveRecursively(true);
			}
			setState(ChooseState.difficulty);
		} else if (chooseState == ChooseState.difficulty) {
			GameData.PLAY_MODE = chooseMode;
			if (chooseMode == 3) {
				ct_aerial.init(index);
			} else if (chooseMode == 5) {
				ct_airDrop.init(index);
			} else if (chooseMode == 6) {
				ct_parabola.init(index);
			} else {
				ct_target.init(index);
			}
		}
	}

	// The bounds are strict, as in the other menus.
	public bool inArea(Vector2 position, GameObject mArea){
		Rect rect = mArea.guiTexture.GetScreenRect();
		return position.x > rect.xMin && position.x < rect.xMax && position.y > rect.yMin && position.y < rect.yMax;
	}
}
