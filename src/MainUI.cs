/*
 * Runs the main menu scene. Awake starts the platform layer and, after Platform.lanuchWaitTime,
 * runs the one-time static data setup and builds the menu. Update waits two frames before hiding
 * the fake loading screen, then routes mouse input according to g_gState: in wait, each menu
 * button goes through buttonBehaviour, which plays press and release animations and calls UI_Click
 * on release; the tips and sendLottery popups close on a release outside their background.
 * UI_Click opens the lottery chest, calls platform actions, or sets the play mode and loadIndex
 * and schedules loadInvoke, which loads scene 4. makeChest saves g_gState and destoryChest
 * restores it.
 */
using UnityEngine;

public class MainUI : MonoBehaviour
{
	/// <summary>
	/// Negative ids are passed as the index argument of buttonBehaviour and picked apart by the
	/// switch in UI_Click.
	/// </summary>
	private const int SHOP = -1;
	private const int SHOP_BUTTON = -2;
	private const int MOREGAME = -4;
	private const int RATE = -5;
	private const int TOURISM = -6;
	private const int CHALLENGE = -7;
	private const int CUPCLUB = -8;
	private const int PEOPLEBACK = -9;
	private const int SMALLMAPBACK = -10;
	private const int CONFIRM_OK = -11;
	private const int CONFIRM_CANCEL = -12;
	private const int LOAD_OK = -13;
	private const int LOAD_CANCEL = -14;
	private const int MOREGAME1 = -15;
	private const int LOTTERY = -16;
	private const float MOVE_DIS = 0.05f;
	public CT_Audio ct_audio;
	public GameObject chanllge;
	public GameObject cupClub;
	public GameObject tourism;
	public GameObject moregame;
	public GameObject rate;
	public GameObject shop;
	public GameObject shopButton;
	public GameObject lottery;
	public GameObject chest;
	public CT_Achievement ct_ach;
	public CT_Random ct_random;
	

	public GameObject background;
	private int[] smallMapIndex;
	private int sum;
	private float displayMapStartTime;
	private float oldPixel;
	private float oldY;
	private float[] smallMapPositionY = new float[3];
	
	public GameObject down;
	public GameObject right;
	
	/// <summary>
	/// wait accepts menu buttons; tips and sendLottery show a popup that a release outside closes;
	/// next is set once a scene load is scheduled; lottery is set while the chest is open; middle
	/// is set by init until sayWelcome runs.
	/// </summary>
	public enum gameState{next,wait,tips,middle,lottery,sendLottery};
	public gameState g_gState;
	/// <summary>
	/// Holds the state from before makeChest so that destoryChestInvoke can put it back.
	/// </summary>
	private gameState g_resumeState;
	/// <summary>
	/// One press flag per button, at the indexes Update uses (0, 1, 3 to 8). A flag is set when a
	/// press lands inside its button and cleared on release or when the pointer leaves.
	/// </summary>
	private bool[] bannerButtonPressed = new bool[30];
	public CommonFunc commonFunc;
	public GameObject upMessage;
	public PeopleDisplay peopleDisplay;
	private float startProgress;
	private float startPos;
	private int tmpPhase;
	private int loadIndex;
	private WWW www;
	private float startTime;
	public GameObject shopAll;
	public GameObject peopleAll;
	public GameObject peopleHead;
	public GameObject loading;
	public TeachControler teachControler;
	public GameObject tipsAllObj;
	public GameObject tipsParent;
	public GameObject tipsBackground;
	public GameObject lotteryAllObj;
	public GameObject lotteryParent;
	public GameObject lotteryBackground;
	public Texture[] peopleHeadPic=new Texture[4];
	public ClothUIDisplay clothUiDisplay;
	public PeopleUIDisplay peopleUiDisplay;
	public GameObject peopleNew;
	public GameObject clothNew;
	public GameObject miniGameLock;
	public GameObject cupClubLock;
	/// <summary>
	/// -1 means idle. hideFakeLoading sets 0, Update counts frames from there, and at 2 it hides
	/// the fake loading screen and returns to -1.
	/// </summary>
	private int isInit = -1;
	/// <summary>
	/// Static, so it keeps its value across scene loads and dataInit does its setup once per
	/// process.
	/// </summary>
	public static bool isDataInit = false;
	
	private void Awake(){
		Platform.platFormInit();
		Invoke("hideFakeLoading", Platform.lanuchWaitTime);
	}
	private void hideFakeLoading(){
		dataInit();
		init();
		isInit = 0;
	}
	

	private void Start ()
	{
		// Start can run before the delayed hideFakeLoading, and both call dataInit; the isDataInit
		// guard turns the second call into an early return.
		dataInit();
	}
	
	public void dataInit(){
		if (isDataInit) {
			return;
		}
		
		AchievementName.init();
		RandomMessage.init();
		SceneMessage.init();
		FileStorage.init();
		PowerUp.init();
		
		CueInfo.init();
		BallInfo.init();
		ClothInfo.init();
		TipsInfo.init();
		GlobalDefine.init();
		GameData.setOtherSkill();
		PurchaseInfo.init();
		
		
		
		GameData.mapInit();
		GloveInfo.init();
		// The flag is set only after every initializer has returned, so if one of them throws, the
		// next call runs the whole list again.
		isDataInit = true;
	}
	
	public void init ()
	{
		// Update only handles the wait, tips and sendLottery states, so middle blocks all menu
		// input until sayWelcome runs 0.5 s after the appear animations.
		g_gState = gameState.middle;	
		upMessageDisplay();
		peopleHeadInit();
	
		checkNew();
		
		appear ();
		
		ct_audio.playSound (STATE_AUDIO_NAME.BACKGROUND);
		// The integer Random.Range excludes its maximum, so the index falls in 0 to
		// SHOT_TIPS_COUNT - 1.
		GameData.tipIndex = Random.Range (0, TipsInfo.SHOT_TIPS_COUNT);
		
	}
	public void checkNew(){
		if (peopleUiDisplay.checkNew()) {
			peopleNew.active = true;
		}
		else {
			peopleNew.active = false;
		}
		if (clothUiDisplay.checkNew()) {
			clothNew.active = true;
		}
		else {
			clothNew.active = false;
		}
	}
	
	
	public void peopleHeadInit(){
		GameData.getNowClothIndex();
		// peopleHeadPic has four entries, so nowSexIndex must be 0 to 3 here.
		peopleHead.guiTexture.texture = peopleHeadPic[GameData.nowSexIndex];
	
		// The lock shows while fewer than 3 stars are earned and the mode was never opened. Once
		// starCount reaches 3, lockChamp becomes 1 and is saved, so the lock stays off even if
		// starCount later reads lower. Example: starCount 2, lockChamp 0 shows the lock; starCount
		// 3 hides it and stores 1.
		if (AchievementName.starCount<3&&AchievementName.lockChamp==0)
		{
			cupClubLock.SetActiveRecursively(true);
		}
		else {
			cupClubLock.SetActiveRecursively(false);
			if (AchievementName.lockChamp == 0) {
				AchievementName.lockChamp = 1;
				FileStorage.setInt("LOCK_CHAMPION", AchievementName.lockChamp);
			}
		}
		
		// Works the same way as the cup club lock, with a threshold of 5 stars and the
		// LOCK_CHANLLGE key.
		if (AchievementName.starCount<5&&AchievementName.lockChan==0){
			miniGameLock.SetActiveRecursively(true);
		}
		else {
			miniGameLock.SetActiveRecursively(false);
			if (AchievementName.lockChan == 0) {
				AchievementName.lockChan = 1;
				FileStorage.setInt("LOCK_CHANLLGE", AchievementName.lockChan);
			}
		}
		
	}
	
	/// <summary>
	/// Invoked 0.5 s after appearInvoke. When a free scratch is granted, the menu enters
	/// sendLottery so that the popup must be dismissed before the buttons respond.
	/// </summary>
	public void sayWelcome(){
		ct_audio.peopleVoice(4);
		if (checkSendLottery()) {
			g_gState = gameState.sendLottery;
			sendLotteryDisplay();
		}
		else {
			g_gState = gameState.wait;
		}
	}
	public void upMessageDisplay(){
		// Each call loads and instantiates a fresh copy of the CommonUI prefab. Update ignores
		// menu input while that copy's state is not wait.
		upMessage = Resources.Load ("Gaming/Prefab/CommonUI") as GameObject;
		upMessage = Instantiate (upMessage) as GameObject;
		upMessage.GetComponent<UpMessageDisplay>().setMainUIObj(this);
		upMessage.GetComponent<UpMessageDisplay>().setObj(commonFunc);
		
		
		upMessage.GetComponent<UpMessageDisplay>().setAudio(ct_audio);
		upMessage.GetComponent<UpMessageDisplay>().displayUpMessage();
		
	}

	private void appear()
	{
		ct_audio.playSound (STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		// Invoke with a delay of zero runs appearInvoke on a later frame rather than inside this
		// call.
		Invoke("appearInvoke",0.0f);
	}
	private void appearInvoke(){
	
		
		down.animation.Play("downAppear");
		right.animation.Play("smallMapRightAppear");
		Invoke("sayWelcome",0.5f);
	}

	private void disAppear()
	{
		ct_audio.playSound (STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		down.animation.Play ("downDisAppear");
		right.animation.Play ("smallMapRightDisAppear");
	}
	
	private bool updateSmallMap(float time, float oldPixel, float oldY)
	{
		bool sign=false;
		
		return sign;
	}
	
	private void Update ()
	{
		if (isInit>=0) {
			isInit++;
		}
		
		if (isInit>=2) {
			Platform.hideFakeLoading();
			isInit = -1;
		}
		
		// While the fake loading screen is shown, no input is handled.
		if (Platform.isShowingFakeLoading) {
			return;
		}
		
		if (upMessage!=null&&upMessage.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait) {
			return;
		}
		
		if ((g_gState == gameState.wait) && (Input.GetKeyDown(KeyCode.Escape)))
		{ /// Return键停止游戏
			Application.Quit();
		}
		
		// tmpPhase is 0 on the frame of a press, 1 while the button is held and 2 on release. A
		// frame with no left-button activity returns early, so the state branches below only ever
		// see a pointer event.
		if (Input.GetMouseButtonDown(0))
		{
			tmpPhase = 0;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			tmpPhase = 2;
		}
		else if (Input.GetMouseButton(0))
		{
			tmpPhase = 1;
		}
		else 
			return;
		
		if (g_gState == gameState.wait)
		{
			
			// Every button gets the same phase each frame. The press and release method pair
			// chooses the icon or banner animations, and the last argument goes to playGuiPressed:
			// 1 for icons and 2 for banners.
			buttonBehaviour (Input.mousePosition, tmpPhase, shop,
				ref bannerButtonPressed[0],
				iconButtonPress, iconButtonUnpressed,
				UI_Click, SHOP, 1
			);
			buttonBehaviour (Input.mousePosition, tmpPhase, shopButton,
				ref bannerButtonPressed[1],
				iconButtonPress, iconButtonUnpressed,
				UI_Click, SHOP_BUTTON, 1
			);
			buttonBehaviour (Input.mousePosition, tmpPhase, moregame,
				ref bannerButtonPressed[3],
				bannerButtonPress, bannerButtonUnpressed,
				UI_Click, MOREGAME, 2
			);
			buttonBehaviour (Input.mousePosition, tmpPhase, rate,
				ref bannerButtonPressed[4],
				iconButtonPress, iconButtonUnpressed,
				UI_Click, RATE, 1
			);
			buttonBehaviour (Input.mousePosition, tmpPhase, lottery,
				ref bannerButtonPressed[8],
				iconButtonPress, iconButtonUnpressed,
				UI_Click, LOTTERY, 1
			);
			buttonBehaviour (Input.mousePosition, tmpPhase, tourism,
				ref bannerButtonPressed[5],
				bannerButtonPress, bannerButtonUnpressed,
				UI_Click, TOURISM, 2
			);
			buttonBehaviour (Input.mousePosition, tmpPhase, chanllge,
				ref bannerButtonPressed[6],
				bannerButtonPress, bannerButtonUnpressed,
				UI_Click, CHALLENGE, 2
			);
			buttonBehaviour (Input.mousePosition, tmpPhase, cupClub,
				ref bannerButtonPressed[7],
				bannerButtonPress, bannerButtonUnpressed,
				UI_Click, CUPCLUB, 2
			);
			
		}
		else if (g_gState == gameState.tips)
		{
				// Only a release outside the popup background closes it. Presses and releases
				// inside it do nothing.
				if(!inArea(Input.mousePosition,tipsBackground)&&tmpPhase==2){
					g_gState = gameState.wait;
					tipsAllObj.SetActiveRecursively(false);
				}
		}
		else if (g_gState == gameState.sendLottery)
		{
				if(!inArea(Input.mousePosition,lotteryBackground)&&tmpPhase==2){
					g_gState = gameState.wait;
					lotteryAllObj.SetActiveRecursively(false);
				}
		}
	}
	private delegate bool PressMethod(GameObject button, int index);
	private delegate bool PressListMethod(GameObject button, float newX);
	private delegate bool NormalMethod(GameObject button);
	private delegate bool ClickMethod(int index);
	private delegate bool DragMethod(float newX);
	/// <summary>
	/// A press or hold inside the button arms the flag and calls press once. click fires only on a
	/// release inside an armed button. Leaving the area while armed disarms the flag and calls
	/// normal without a click. Example: press on shop, drag off so the shop button returns to
	/// unpressed, then release, and nothing else happens.
	/// </summary>
	private void buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag,
			PressMethod press, NormalMethod normal, ClickMethod click, int index, int buttonIndex
	)
	{
		if (inArea(position, button))
		{
			
			switch(phase)
			{
				case 0:
					if (!pressedFlag)
					{
						pressedFlag=true;
						press(button, buttonIndex);
					}
					break;
				case 1:
					if (!pressedFlag)
					{
						pressedFlag=true;
						press(button, buttonIndex);
					}
					break;
				case 2:
					if (pressedFlag)
					{
						pressedFlag=false;
						click(index);
					}
					break;
			}
		}
		else if (pressedFlag)
		{
			pressedFlag=false;
			normal(button);
		}
	}
	/// <summary>
	/// Unlike buttonBehaviour, a hold calls drag only when the flag was armed by an earlier press,
	/// and a release just disarms it without a click.
	/// </summary>
	private void arrowDragBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag,
			PressListMethod press, DragMethod drag, NormalMethod normal, float newX
	)
	{
		if (inArea(position, button))
		{
			
			switch(phase)
			{
				case 0:
					if (!pressedFlag)
					{
						pressedFlag = true;
						press(button, newX);
					}
					break;
				case 1:
					if (pressedFlag)
					{
						pressedFlag = true;
						drag(newX);
					}
					break;
				case 2:
					if (pressedFlag)
					{
						pressedFlag = false;
					}
					break;
			}
		}
		else if (pressedFlag)
		{
			pressedFlag = false;
			normal(button);
		}
	}

	private bool ListPress(GameObject button, float newX)
	{
		startPos = newX;
		return false;
	}
	private bool ArrowDrag(float newX)
	{
		return false;
	}
	private bool noAnimationButtonPress(GameObject button, int index)
	{
		
		return false;
	}
	
	/// <summary>
	/// The press animation and sound are skipped while the unpressed animation is still playing.
	/// buttonBehaviour ignores the returned value.
	/// </summary>
	private bool bannerButtonPress(GameObject button, int index)
	{
		if (!button.animation.IsPlaying("button_banner_unpressed"))
		{
			ct_audio.playGuiPressed(index);
			button.animation.Play("button_banner_pressed");
		}
		return false;
	}
	
	
	private bool iconButtonPress(GameObject button, int index)
	{
		if (!button.animation.IsPlaying("button_icon_unpressed"))
		{
			ct_audio.playGuiPressed(index);
			button.animation.Play("button_icon_pressed");
		}
		return false;
	}
	
	private bool bannerButtonUnpressed(GameObject button)
	{
		button.animation.Play("button_banner_unpressed");
		return true;
	}
	
	private bool iconButtonUnpressed(GameObject button)
	{
		button.animation.Play("button_icon_unpressed");
		return true;
	}
	
	private bool noAnimationButtonUnpressed(GameObject button)
	{
		return true;
	}
	
	/// <summary>
	/// The scene-changing cases set GameData fields, hide the menu with disAppear and switch to
	/// next, which stops button handling. loadInvoke fires 0.5 s later and reads the loadIndex set
	/// here: 3 for the shop and 1 for the play modes.
	/// </summary>
	private bool UI_Click(int index)
	{
		switch (index)
		{
		
			case LOTTERY:
				lottery.animation.Play("button_icon_unpressed");
				makeChest();
			break;
		
			
			
		
			case RATE:
			 	rate.animation.Play("button_icon_unpressed");
				Platform.rate();
			break;
					
			case MOREGAME:
				moregame.animation.Play("button_banner_unpressed");
				Platform.showMoreGame();
			break;
		
			case SHOP:
				shop.animation.Play ("button_icon_unpressed");
				// SHOP and SHOP_BUTTON differ only in shopSkillAchIndex (4 against 1) and in
				// SHOP_BUTTON clearing the cloth "new" marker.
				GameData.shopSkillAchIndex=4;
				Invoke ("loadInvoke", 0.5f);
				disAppear ();
				loadIndex = 3;
				g_gState = gameState.next;
			break;
		
			case SHOP_BUTTON:
				if (clothUiDisplay.checkNew()) {
					clothUiDisplay.endNew();
				}
				shopButton.animation.Play ("button_icon_unpressed");
				GameData.shopSkillAchIndex=1;
				Invoke ("loadInvoke", 0.5f);
				disAppear ();
				loadIndex = 3;
				g_gState = gameState.next;
			break;
			
			
			
			// Unlike the other cases, this one plays no unpressed animation. If checkTeach starts
			// the tutorial, it returns before any load is scheduled.
			case TOURISM:
				
				if (checkTeach()) {
					return false;
				}
				GameData.PLAY_MODE = 1;
				Invoke ("loadInvoke", 0.5f);
				disAppear ();
				loadIndex = 1;
				g_gState = gameState.next;
			break;
			
			case CHALLENGE:
				chanllge.animation.Play("button_banner_unpressed");
				// Uses the same test as peopleHeadInit. tipsDisplay switches to the tips state, so
				// the menu stays blocked until the popup is closed.
				if (AchievementName.starCount<5&&AchievementName.lockChan==0)
				{
					tipsDisplay("5 stars to unlock!");
					return false;
				}
				if (checkTeach()) {
					return false;
				}
				// The first successful entry stores the unlock, so later visits skip the star
				// check.
				if (AchievementName.lockChan == 0) {
					AchievementName.lockChan = 1;
					FileStorage.setInt("LOCK_CHANLLGE", AchievementName.lockChan);
				}
				
				GameData.PLAY_MODE = 3;
				Invoke ("loadInvoke", 0.5f);
				disAppear ();
				loadIndex = 1;
				g_gState = gameState.next;
			break;
			
			case CUPCLUB:
				cupClub.animation.Play("button_banner_unpressed");
				if (AchievementName.starCount<3&&AchievementName.lockChamp==0)
				{
					tipsDisplay("3 stars to unlock!");
					return false;
				}
				if (checkTeach()) {
					return false;
				}
				if (AchievementName.lockChamp == 0) {
					AchievementName.lockChamp = 1;
					FileStorage.setInt("LOCK_CHAMPION", AchievementName.lockChamp);
				}
				GameData.PLAY_MODE = 2;
				Invoke ("loadInvoke", 0.5f);
				disAppear ();
				loadIndex = 1;
				g_gState = gameState.next;
			break;
		}
		return false;
	}
	
	/// <summary>
	/// On the first entry (teach is 0), marks the tutorial as seen, saves that, shows the loading
	/// object and starts the tutorial. It returns true so the caller drops its own scene load;
	/// every later call returns false.
	/// </summary>
	public bool checkTeach(){
		if (AchievementName.teach==0) {
			ct_audio.stopSound (STATE_AUDIO_NAME.ALL_SOUND);
			loading.SetActiveRecursively(true);
			AchievementName.teach=1;
			FileStorage.setInt("teach",AchievementName.teach);
			teachControler.teachStart();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Compares the mouse position in screen pixels with the screen rectangle of the object's
	/// guiTexture. The bounds are strict, so a point exactly on an edge counts as outside.
	/// </summary>
	public bool inArea (Vector2 position, GameObject mArea)
	{
		Vector3 temp = mArea.transform.position;
		bool ret=position.x > mArea.guiTexture.GetScreenRect().xMin
			&& position.x < mArea.guiTexture.GetScreenRect().xMax
			&& position.y > mArea.guiTexture.GetScreenRect().yMin
			&& position.y < mArea.guiTexture.GetScreenRect().yMax;
		mArea.transform.position = temp;
		return ret;
	}
	
	/// <summary>
	/// Stops all sound, then records the current scene and the target loadIndex in GameData before
	/// loading the scene with build index 4.
	/// </summary>
	private void loadInvoke(){
		ct_audio.stopSound (STATE_AUDIO_NAME.ALL_SOUND);
		loading.SetActiveRecursively(true);
		GameData.lastSceneIndex = Application.loadedLevel;
		GameData.mustToSceneIndex = loadIndex;
		Application.LoadLevel (4);
	}
	
	private void dialogAppear(){
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_DIOLOG);
	}
	/// <summary>
	/// Destroys the children whose names contain "Game", which removes earlier text, then writes
	/// the header and the message. Unlike tipsDisplay, it leaves g_gState alone; sayWelcome sets
	/// sendLottery before calling it.
	/// </summary>
	private void lotteryDisplay(string s){
		lotteryAllObj.SetActiveRecursively(true);
		foreach (Transform t in lotteryParent.GetComponentsInChildren<Transform>())
		{
			if(t.name.Contains("Game"))
			{
				Destroy(t.gameObject);
			}
		}
		string display = "tip:";
		commonFunc.wordDisplay(display, new Vector3(0.315f, 0.535f, 10.0f), lotteryParent, "Setting", 0.95f, 1.0f);
		commonFunc.wordDisplay(s, new Vector3(0.33f, 0.472f, 10.0f), lotteryParent, "Setting", 0.8f, 1.0f);
	}
	
	private void tipsDisplay(string s)
	{
		tipsAllObj.SetActiveRecursively(true);
		foreach (Transform t in tipsParent.GetComponentsInChildren<Transform>())
		{
			if(t.name.Contains("Game"))
			{
				Destroy(t.gameObject);
			}
		}
		g_gState = gameState.tips;
		string display = "tip:";
		commonFunc.wordDisplay(display, new Vector3(0.36f, 0.535f, 10.0f), tipsParent, "Setting", 0.95f, 1.0f);
		commonFunc.wordDisplay(s, new Vector3(0.375f, 0.472f, 10.0f), tipsParent, "Setting", 0.8f, 1.0f);
	}
	
	public void makeChest(){
		chest = Resources.Load ("Gaming/Prefab/Lottery") as GameObject;
		chest = Instantiate (chest) as GameObject;
		chest.GetComponent<ChestUI>().getObj(ct_ach, ct_random,this);
		chest.GetComponent<ChestUI>().setAudio(ct_audio);
		chest.GetComponent<ChestUI>().startChest();
		// Saved before the switch so that destoryChest can restore it. The lottery state keeps
		// Update from handling menu buttons while the chest is open.
		g_resumeState = g_gState;
		g_gState = gameState.lottery;
		
	}
	public void destoryChest(){
		DestroyImmediate(chest);
		chest = null;
		Resources.UnloadUnusedAssets();
		// The previous state returns only 0.5 s later, so menu input stays off for that time after
		// the chest is destroyed.
		Invoke("destoryChestInvoke",0.5f);
	}
	private void destoryChestInvoke(){
		
		g_gState = g_resumeState;
	}
	public void sendLotteryDisplay(){
		lotteryDisplay("you get a free scratch!");
	}
	
	/// <summary>
	/// On the very first launch, it only records firstLoadGame, stores sendLottery unchanged and
	/// grants nothing. Later calls grant one scratch per whole day since the stored stamp and then
	/// restart the stamp from now.
	/// </summary>
	private bool checkSendLottery(){
		if (AchievementName.firstLoadGame==0) {
			AchievementName.firstLoadGame=1;
			FileStorage.setInt("firstLoadGame",AchievementName.firstLoadGame);
			FileStorage.setStr("sendLottery",AchievementName.sendLottery);
			return false;
		}
		System.DateTime  oldTime;
		System.DateTime  nowTime; 
		// The stamp is written with DateTime.ToString and read back with DateTime.Parse, both in
		// the current culture. A stamp written in another culture no longer reads: the clock
		// starts again from now, as on a first launch.
		if (!System.DateTime.TryParse(AchievementName.sendLottery, out oldTime)) {
			AchievementName.sendLottery = System.DateTime.Now.ToString();
			FileStorage.setStr("sendLottery",AchievementName.sendLottery);
			return false;
		}
		nowTime = System.DateTime.Now;
		System.TimeSpan  ts = nowTime - oldTime;
		// Days is truncated toward zero, so 23 h 59 min gives 0 and no scratch, and a clock set
		// back gives a negative value. Example: a stamp of yesterday 20:00 and a current time of
		// 21:00 give 1.
		int differ=ts.Days;
		if (differ>=1) {
			AchievementName.hasLotteryCount++;
			// Caps the stored count at 9: an increment that reaches 10 is set back to 9.
			if (AchievementName.hasLotteryCount>=10) {
				AchievementName.hasLotteryCount = 9;
			}
			FileStorage.setInt("hasLotteryCount",AchievementName.hasLotteryCount);
			AchievementName.sendLottery = System.DateTime.Now.ToString();
			FileStorage.setStr("sendLottery",AchievementName.sendLottery);
			return true;
		}
		
		return false;
	}
}
