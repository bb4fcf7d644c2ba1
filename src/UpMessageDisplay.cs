/*
 * Drives the top banner that shows gold, money, stars and level, and animates changes to those
 * numbers over several frames. changNumberMessage fills the counting state (sign, start value,
 * step sizes, frame count), which Update then applies once per frame until it clears changeStart.
 * Update also slides the up and down panels in or out along animation curves using real time, then
 * turns mouse input on four banner buttons into clicks. A click opens a settings or purchase
 * prefab and moves g_state out of wait, which stops further button handling until settingEnd or
 * getCrashEnd brings it back. The optional CommonMaster, MainUI and ModeMaster references, set
 * through their setters, can block input entirely.
 */
using UnityEngine;

public class UpMessageDisplay : MonoBehaviour
{
	/// <summary>
	/// Click indexes passed to UI_Click.
	/// </summary>
	private const int SETTING = -1;
	private const int ADDEXP = -2;
	public const int ADDGOLD = -3;
	public const int ADDMONEY = -4;

	public delegate bool ClickMethod (int index);
	
	public CommonFunc commonFunc;
	public GameObject goldNumDisplay, goldNumDisplayParent;
	public GameObject moneyNumDisplay, moneyNumDisplayParent;
	public GameObject starNumDisplay, starNumDisplayParent;
	public GameObject levelProgress, levelParent;
	public int fpsCount = 20;

	public GameObject up,down;

	GameObject otherObj;
	Vector3 otherStart;
	public bool otherAddFlag = false;
	public int otherOldSumCount;
	public GameObject[] levelNum = new GameObject[3];

	public enum State{
		wait,
		setting,
		purchase
	}
	
	public int oldSumCount;
	public int startFps;
	public int everyFpsChangeCount;
	public int lastFpsChangeCount;
	public int fpsSumCount;
	public bool changeStart = false;
	public int fuhao;
	public string sign;
	public string GOLD = "gold", MONEY = "money", STAR = "star", LEVEL = "level";

	private int sum_animationFlag = 0;
	private float pause_animation_maxTime = 0.3f;
	private float sum_animationStartTime;

	public AnimationCurve upAppear;
	public AnimationCurve upDisAppear;
	public AnimationCurve downAppear;
	public AnimationCurve downDisAppear;

	public State g_state = State.wait;
	private int tmpPhase = 0;
	public GameObject setting, addExp, addMoney, addGold;
	/// <summary>
	/// Pressed flags for each button; only entries 0 to 3 are used, one per banner button.
	/// </summary>
	private bool[] bannerButtonPressed = new bool[10];
	private GameObject settingObj;
	private CommonMaster commonMaster;
	private ModeMaster modeMaster;
	private PauseControler pauseObj;

	// 商店UI
	private GameObject purchaseObj;
	private MainUI mainUI;
	
	public CT_Audio ct_audio;

	public void setAudio(CT_Audio ct_audio){
		this.ct_audio = ct_audio;
	}

	public GameObject logo, logoPlay;
	// Use this for initialization
	public void setObj (CommonFunc commonFunc) {
		this.commonFunc = commonFunc;
		g_state = State.wait;

		if(AchievementName.addFree == 1) {
			if(Application.loadedLevel == 2) {
				logo.active = false;
				logoPlay.active = true;
			}
			else if(Application.loadedLevel == 0) {
				logo.active = false;
				logoPlay.active = true;
			}
			else {
				logo.active = true;
				logoPlay.active = false;
			}
		}
		else {
			if(Application.loadedLevel == 0) {
				logo.active = false;
				logoPlay.active = true;
			}
			else {
				logo.active = false;
				logoPlay.active = false;
			}
		}
	}
	
	public void setMainUIObj(MainUI mainUI){
		this.mainUI = mainUI;
	}
	
	public void setPauseControlerObj(PauseControler pauseObj){
		this.pauseObj = pauseObj;
	}
	
	public void setCommonMasterObj(CommonMaster commonMaster){
		this.commonMaster = commonMaster;
	}
	
	public void setCommonModeObj(ModeMaster modeMaster){
		this.modeMaster = modeMaster;
	}
	
	public void displayUpMessage (int gold, int money, int star, int exp) {
		levelDisplay(exp);
		starDisplay(star);
		goldDisplay(gold);
		moneyDisplay(money);

		// Cancels any count in progress, and its delta, so Update does not overwrite these values
		// on the next frame.
		changeStart = false;
		otherAddFlag = false;
	}

	/// <summary>
	/// Update reads the stamped time to drive the slide curve; realtimeSinceStartup keeps the slide
	/// moving even when Time.timeScale is zero.
	/// </summary>
	public void pauseAppear () {
		sum_animationFlag = 1;
		sum_animationStartTime = Time.realtimeSinceStartup;
	}

	public void pauseDisAppear () {
		sum_animationFlag = 2;
		sum_animationStartTime = Time.realtimeSinceStartup;
	}
	
	public void appear () {
		up.animation.Play("upAppear");
		down.animation.Play("downAppear");
	}

	/// <summary>
	/// Also cancels any count in progress and stops its sound, so the digits stay at the value they
	/// had reached.
	/// </summary>
	public void disAppear () {
		ct_audio.stopSound(STATE_AUDIO_NAME.GUI_NUMBER_ADD);
		changeStart = false;
		otherAddFlag = false;
		up.animation.Play("upDisAppear");
		down.animation.Play("downDisAppear");
	}
	
	public void displayUpMessage () {
		displayUpMessage(AchievementName.nowGold, AchievementName.nowMoney, AchievementName.starCount, AchievementName.nowExperience);
	}
	
	/// <summary>
	/// Whenever the computed level differs from the stored one, the new level is saved and the
	/// level-up sound plays. If a rise crosses any of the twelve thresholds, clothNew is set once;
	/// for example, going from 4 to 6 crosses 5 and 6. A drop in level crosses none of them.
	/// </summary>
	public void levelDisplay (int exp) {
		int level = levelProgressDisplay(exp);
		if (AchievementName.nowLevel != level) {
			int[] index = new int[12] {3,6,10,12,16,20,25,30,35,5,8,18};
			bool preMedalGetFlag = false;
			for (int i = 0; i < 12; i++) {
				if (AchievementName.nowLevel < index[i] && level >= index[i]) {
					preMedalGetFlag = true;
				}
			}
			if (preMedalGetFlag && AchievementName.clothNew == 0) {
				AchievementName.clothNew = 1;
				FileStorage.setInt("clothNew", AchievementName.clothNew);
			}
			AchievementName.nowLevel = level;
			FileStorage.setInt("nowLevel", AchievementName.nowLevel);
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_LEVELED);
		}
		
		// Two-digit levels start further left so that both digits fit.
		if (level < 10) {
			commonFunc.numDisplayFunc(level.ToString(), new Vector3(0.0315f, 0.907f, 3), levelParent, 0.75f);	
		}
		else {
			commonFunc.numDisplayFunc(level.ToString(), new Vector3(0.023f, 0.907f, 3), levelParent, 0.75f);	
		}
	}
	
	public int levelProgressDisplay (int exp) {
		// The value returned by CommonFunc.levelDisplay is used as the level for the given
		// experience.
		return commonFunc.levelDisplay(ref levelProgress, 102, 24, 0, exp);
	}
	
	public void goldDisplay (int gold) {
		
		commonFunc.goldDisplay(ref goldNumDisplay, goldNumDisplayParent, gold);
	}
	
	public void moneyDisplay (int money) {
		
		commonFunc.moneyDisplay(ref moneyNumDisplay, moneyNumDisplayParent, money);
	}
		
	public void starDisplay (int star) {
		commonFunc.starDisplay(ref starNumDisplay, starNumDisplayParent, star);
	}
	
	/// <summary>
	/// Also counts a second display, otherObj, up from 0 in step with the main count, so it shows
	/// the running size of the change rather than a total.
	/// </summary>
	public int changNumberMessage (int changeGoldCount, int oldGold, string sign, GameObject obj, Vector3 start) {
		otherObj = obj;
		otherStart = start;
		otherAddFlag = true;
		otherOldSumCount = 0;
		
		return changNumberMessage(changeGoldCount, oldGold, sign);
	}

	public void setNumberMessage(string sign){
		if(sign.Equals(MONEY)){
			moneyDisplay(AchievementName.nowMoney);
		}
	}
	
	/// <summary>
	/// Splits the size of the change over at most fpsCount frames and returns the number of frames.
	/// For a gold change of 47: fpsCount is 20, each of the first 19 frames adds 2, and the last
	/// frame adds 2 + 47 − 40 = 9, so 38 + 9 = 47. A change of 5 takes 5 frames of 1 each. A change
	/// of 0 gives 0 frames and plays no sound. Any sign other than gold, money or star is counted
	/// as level in Update.
	/// </summary>
	public int changNumberMessage (int changeGoldCount, int oldGold, string sign) {
		changeStart = true;
		startFps = 0;
		oldSumCount = oldGold;
		
		// A change of zero gets -1 here, which does no harm because its size is 0.
		if (changeGoldCount > 0) {
			fuhao = 1;
		}
		else {
			fuhao = -1;
		}
		
		changeGoldCount = Mathf.Abs(changeGoldCount);
		
		if (sign.Equals(LEVEL)) {
			fpsCount = 10;
		}
		else {
			fpsCount = 20;
		}
		if (changeGoldCount <= fpsCount) {
			fpsSumCount = changeGoldCount;
			everyFpsChangeCount = 1;
			lastFpsChangeCount = 1;
		}
		else {
			fpsSumCount = fpsCount;
			everyFpsChangeCount = changeGoldCount / fpsCount;
			lastFpsChangeCount = everyFpsChangeCount + changeGoldCount - fpsCount * everyFpsChangeCount;
		}
		
		this.sign = sign;
		if(fpsSumCount != 0){
			if (sign.Equals(LEVEL)) {
				ct_audio.playSound(STATE_AUDIO_NAME.GUI_LEVEL_ADD);
			}
			else {
				ct_audio.playSound(STATE_AUDIO_NAME.GUI_NUMBER_ADD);
			}
		}
		return fpsSumCount;
	}

	public void otherObjDisplay (int sum) {
		commonFunc.wordDisplay(sum.ToString(), otherStart, otherObj, "GUi", 1, 1f, true);
	}
	
	// Update is called once per frame
	public void Update () {	
		// State 1 slides the panels in and state 2 slides them out, each over
		// pause_animation_maxTime seconds.
		if (sum_animationFlag == 1) {
			if (Time.realtimeSinceStartup - sum_animationStartTime > pause_animation_maxTime) {
				sum_animationFlag = 0;
				// Moving the start time back pins the elapsed time at exactly the maximum, so this
				// final frame evaluates the curve at its end point.
				sum_animationStartTime = Time.realtimeSinceStartup - pause_animation_maxTime;
			}
			
			up.transform.position = new Vector3(up.transform.position.x, upAppear.Evaluate(Time.realtimeSinceStartup - sum_animationStartTime), up.transform.position.z);
			down.transform.position = new Vector3(down.transform.position.x, downAppear.Evaluate(Time.realtimeSinceStartup - sum_animationStartTime), down.transform.position.z);
		}
		else if (sum_animationFlag == 2) {
			// Hiding stops the count sound and cancels the count and its delta, leaving the digits
			// where they were.
			ct_audio.stopSound(STATE_AUDIO_NAME.GUI_NUMBER_ADD);
			changeStart = false;
			otherAddFlag = false;
			if (Time.realtimeSinceStartup - sum_animationStartTime > pause_animation_maxTime) {
				sum_animationFlag = 0;
				sum_animationStartTime = Time.realtimeSinceStartup - pause_animation_maxTime;
			}
			
			up.transform.position = new Vector3(up.transform.position.x, upDisAppear.Evaluate(Time.realtimeSinceStartup - sum_animationStartTime), up.transform.position.z);
			down.transform.position = new Vector3(down.transform.position.x, downDisAppear.Evaluate(Time.realtimeSinceStartup - sum_animationStartTime), down.transform.position.z);
		}

		// Frames 0 to fpsSumCount−2 each add everyFpsChangeCount, frame fpsSumCount−1 adds
		// lastFpsChangeCount and stops the sound, and the next frame clears the flags. Each
		// displayed value is the running total plus that frame's step.
		if (changeStart) {
			if (startFps < fpsSumCount - 1) {
				if (sign.Equals(GOLD)) {
					goldDisplay(oldSumCount + fuhao * everyFpsChangeCount);
				}
				else if (sign.Equals(MONEY)){
					moneyDisplay(oldSumCount + fuhao * everyFpsChangeCount);
				}
				else if (sign.Equals(STAR)){
					starDisplay(oldSumCount + fuhao * everyFpsChangeCount);
				}
				else {
					levelDisplay(oldSumCount + fuhao * everyFpsChangeCount);
				}
				oldSumCount += fuhao * everyFpsChangeCount;
				if (otherAddFlag) {
					otherOldSumCount += fuhao * everyFpsChangeCount;
					otherObjDisplay(otherOldSumCount);
				}
			}
			else if (startFps < fpsSumCount) {
				ct_audio.stopSound(STATE_AUDIO_NAME.GUI_NUMBER_ADD);
				if (sign.Equals(GOLD)) {
					goldDisplay(oldSumCount + fuhao * lastFpsChangeCount);
				}
				else if (sign.Equals(MONEY)){
					moneyDisplay(oldSumCount + fuhao * lastFpsChangeCount);
				}
				else if (sign.Equals(STAR)){
					starDisplay(oldSumCount + fuhao * lastFpsChangeCount);
				}
				else {
					levelDisplay(oldSumCount + fuhao * lastFpsChangeCount);
				}
				oldSumCount += fuhao * lastFpsChangeCount;
				if (otherAddFlag) {
					otherOldSumCount += fuhao * lastFpsChangeCount;
					otherObjDisplay(otherOldSumCount);
				}
			}
			else {
				otherAddFlag = false;
				changeStart = false;
			}
			
			startFps++;
		}
		
		// 在商店的時候不能進行設定、商店介面
		if(commonMaster != null && !commonMaster.chestListen.startListen){
			return;
		}
		// Button input is skipped while the main UI shows tips, the lottery or the middle screen,
		// and, below, while the mode master is in its control state.
		if(mainUI != null){
			if(mainUI.g_gState == MainUI.gameState.tips ||
				mainUI.g_gState == MainUI.gameState.lottery ||
				mainUI.g_gState == MainUI.gameState.middle){
				return;
			}
		}
		
		if(modeMaster != null && modeMaster.n_cState == ModeMaster.gameState.control){
			return;
		}

		// Phase 0 is press, 1 is held and 2 is release; with no mouse activity the button checks
		// are skipped for this frame.
		if (Input.GetMouseButtonDown(0)) {
			tmpPhase = 0;
		}
		else if (Input.GetMouseButtonUp(0)) {
			tmpPhase = 2;
		}
		else if(Input.GetMouseButton(0)) {
			tmpPhase = 1;
		}
		else{
			return;
		}
		// Buttons respond only in the wait state, so once a settings or purchase screen opens, the
		// banner ignores clicks until that screen closes.
		switch(g_state){
		case State.wait:
			buttonBehaviour(Input.mousePosition, tmpPhase, setting, ref bannerButtonPressed[0], new PressMethod(iconButtonPress), new NormalMethod(iconButtonUnpressed), new ClickMethod(UI_Click), SETTING);
			buttonBehaviour(Input.mousePosition, tmpPhase, addExp, ref bannerButtonPressed[1], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ClickMethod(UI_Click), ADDEXP);
			buttonBehaviour(Input.mousePosition, tmpPhase, addMoney, ref bannerButtonPressed[2], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ClickMethod(UI_Click), ADDMONEY);
			buttonBehaviour(Input.mousePosition, tmpPhase, addGold, ref bannerButtonPressed[3], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ClickMethod(UI_Click), ADDGOLD);
			break;
		}
	}
	
	private delegate bool PressMethod(GameObject button);
	private delegate bool NormalMethod(GameObject button);

	/// <summary>
	/// A press or hold inside the button plays its press effect once and sets the flag. Releasing
	/// inside while the flag is set fires the click. Dragging outside clears the flag and plays the
	/// unpressed effect, so a release outside never clicks. The delegates' return values are
	/// ignored.
	/// </summary>
	private void buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click, int index){
		if(inArea(position, button, index)){
			switch(phase){
			case 0:
				if(pressedFlag == false){
					pressedFlag = true;
					press(button);
				}
				break;
			case 1:
				if(pressedFlag == false){
					pressedFlag = true;
					press(button);
				}
				break;
			case 2:
				if(pressedFlag == true){
					pressedFlag = false;
					click(index);
				}
				break;
			}
		}
		else if(pressedFlag == true){
			pressedFlag = false;
			normal(button);
		}
	}
	
	/// <summary>
	/// When a pause controller is set, the press animation and sound are skipped.
	/// </summary>
	private bool iconButtonPress(GameObject button){
		if(pauseObj != null)
			return false;
		// The press animation does not restart while the unpress animation is still playing.
		if(button.animation.IsPlaying("button_icon_unpressed") == false){
			ct_audio.playGuiPressed(0);
			button.animation.Play("button_icon_pressed");
		}
		return false;
	}
	
	private bool noAnimationButtonPress(GameObject button){
		return false;
	}
	
	private bool bannerButtonPress(GameObject button){
		if(pauseObj != null)
			return false;
		if(button.animation.IsPlaying("button_banner_unpressed") == false){
			ct_audio.playGuiPressed(1);
			button.animation.Play("button_banner_pressed");
		}
		return false;
	}
	
	private bool iconButtonUnpressed(GameObject button){
		if(pauseObj != null)
			return false;
		button.animation.Play("button_icon_unpressed");
		return true;
	}
	
	private bool bannerButtonUnpressed(GameObject button){
		if(pauseObj != null)
			return false;
		button.animation.Play("button_banner_unpressed");
		return true;
	}
	
	private bool noAnimationButtonUnPressed(GameObject button){
		return false;
	}
	
	/// <summary>
	/// Each click plays the unpressed animation (only when there is no pause controller), opens the
	/// matching screen and hides the feature view; the result is always true.
	/// </summary>
	public bool UI_Click(int index){
		switch(index){
		case SETTING: 
			if(pauseObj == null)
				setting.animation.Play("button_icon_unpressed");
			settingStart (); 
			break;
		// 進商店
		case ADDMONEY:
			if(pauseObj == null)
				addMoney.animation.Play("button_banner_unpressed");
			getCrashStart();
			break;
		case ADDEXP:
			if(pauseObj == null)
			addExp.animation.Play("button_banner_unpressed");
			getExpStart();
			break;
		case ADDGOLD:
			if(pauseObj == null)
				addGold.animation.Play("button_banner_unpressed");
			getGoldStart();
			break;
		}
		Platform.hideFreatureView();
		return true;
	}
	
	public bool inArea (Vector2 position, GameObject mArea, int index) {
		Vector3 tmp = mArea.transform.position;
		// The comparisons are strict, so a point exactly on the edge of the texture's screen
		// rectangle counts as outside.
		bool isIn = position.x > mArea.guiTexture.GetScreenRect().xMin && position.x < mArea.guiTexture.GetScreenRect().xMax && position.y > mArea.guiTexture.GetScreenRect().yMin && position.y < mArea.guiTexture.GetScreenRect().yMax;
		
		mArea.transform.position = tmp;
		return isIn;
	}

	// 商店介面功能
	public void makePurchase(){
		g_state = State.purchase;
		purchaseObj = Resources.Load("Gaming/Prefab/Purchase") as GameObject;
		purchaseObj = Instantiate(purchaseObj) as GameObject;
		purchaseObj.GetComponent<Purchase>().setObj(this);
		if(pauseObj != null)
			purchaseObj.GetComponent<Purchase>().setPauseObj(pauseObj);
	}
	
	public void getCrashStart () {
		makePurchase();
		purchaseObj.GetComponent<Purchase>().init(-1);
	}
	
	public void getGoldStart () {
		makePurchase();
		purchaseObj.GetComponent<Purchase>().init(-2);
	}

	public void getExpStart () {
		makePurchase();
		purchaseObj.GetComponent<Purchase>().init(-3);
	}
	
	/// <summary>
	/// Needs the purchaseObj created by makePurchase. After tearing it down, the banner returns to
	/// the wait state after 0.5 s when there is no pause controller, and at once otherwise. The
	/// feature view then depends on the scene: scene 2 shows 1; scene 1 shows 2 in play mode 1 and
	/// 3 otherwise; scene 3 shows 2; other scenes show none.
	/// </summary>
	public void getCrashEnd () {
		purchaseObj.GetComponent<Purchase>().destoryPurchase();
		DestroyImmediate(purchaseObj);
		purchaseObj = null;
		// 釋放記憶體
		Resources.UnloadUnusedAssets();
		if(pauseObj == null)
			Invoke("settingEndStateInvoke", 0.5f);
		else
			settingEndStateInvoke();

		if(Application.loadedLevel == 2) {
			Platform.showFreatureView(1);
		}
		else if(Application.loadedLevel == 1) {
			if(GameData.PLAY_MODE == 1) {
				Platform.showFreatureView(2);
			}
			else {
				Platform.showFreatureView(3);
			}
		}
		else if(Application.loadedLevel == 3) {
			Platform.showFreatureView(2);
		}
		else {
			
		}
	}
	
	/// <summary>
	/// Enters the setting state before creating the screen, so the banner buttons stop responding
	/// while it is open.
	/// </summary>
	private void settingStart () {
		g_state = State.setting;
		settingObj = Resources.Load("Gaming/Prefab/Setting") as GameObject;
		settingObj = Instantiate(settingObj) as GameObject;
		settingObj.GetComponent<SettingUI>().setObj(this);
		if(pauseObj != null)
			settingObj.GetComponent<SettingUI>().setPauseControler(pauseObj);
		settingObj.GetComponent<SettingUI>().init();
	}
	
	/// <summary>
	/// Mirrors getCrashEnd for the settings screen, with the same delayed return to wait and the
	/// same choice of feature view by scene.
	/// </summary>
	public void settingEnd () {
		if(pauseObj == null)
			Invoke("settingEndStateInvoke", 0.5f);
		else
			settingEndStateInvoke();
		DestroyImmediate(settingObj);
		settingObj = null;
		// 釋放記憶體
		Resources.UnloadUnusedAssets();
		if(Application.loadedLevel == 2) {
			Platform.showFreatureView(1);
		}
		else if(Application.loadedLevel == 1) {
			if(GameData.PLAY_MODE == 1) {
				Platform.showFreatureView(2);
			}
			else {
				Platform.showFreatureView(3);
			}
		}
		else if(Application.loadedLevel == 3) {
			Platform.showFreatureView(2);
		}
		else {
			
		}
	}
	
	/// <summary>
	/// The only place that puts g_state back to wait, which lets the banner buttons respond again.
	/// </summary>
	private void settingEndStateInvoke(){
		g_state = State.wait;
	}
}
