/*
 * Runs a Unity menu scene with four panels: shop, skill, achievements and character choice. The
 * panels share a top bar, a bottom bar, a left panel and a character model that can be rotated.
 * Start picks the first panel from GameData.shopSkillAchIndex, builds it from a Resources prefab,
 * and holds n_gState at wait until getStateInvoke sets the real state 0.7 s later. Update polls
 * the mouse each frame, turns drags over peopleBackground into model rotation, and routes button
 * releases to UI_Click. Switching panels runs loadData, loadScene, create and stateSet on Invoke
 * timers, with n_gState at wait so input is ignored until stateSet applies n_newState.
 */
using UnityEngine;
using System;
public class CommonMaster : MonoBehaviour {
	/// <summary>
	/// Fraction of the screen width a drag must pass before the model turns one step; on a 1000 px
	/// wide screen the drag must cover more than 10 px.
	/// </summary>
	const float MOVE_DIS=0.01f;
	/// <summary>
	/// These strings are the values of createSign and destorySign, and they are switch case labels,
	/// so they must stay constants.
	/// </summary>
	private const String SHOP="shop";
	private const String SKILL="skill";
	private const String ACH="ach";
	private const String CHOOSE="choose";
		/// <summary>
		/// wait blocks all input in Update and checkCanAcceptInput; every other value names the
		/// panel that is live.
		/// </summary>
		public enum GameState
	{
		wait,
		choose,
		shop,
		skill,
		ach,
	};
		/// <summary>
		/// Button ids given to UI_Click, which acts only on negative values, so each id must stay
		/// negative and distinct.
		/// </summary>
		public int BACK_BUTTON=-4;
	public int SKILL_BUTTON=-1,ACH_BUTTON=-2,CHOOSE_BUTTON=-3;
	public CT_Audio ct_audio;
	public GameObject sign1;
	public GameObject sign2;
	public GameObject sign3;
	public GameObject people;
	public GameObject peopleBackground;
	public GameObject back;
	public CT_Achievement ct_ach;
	public CT_Random ct_random;
	public CommonFunc commonFunc;
	public ChestListen chestListen;
	public PeopleDisplay peopleDisplay;
	
	public GameObject choosePeopleUI;
	public GameObject achievementUI;
	public GameObject skillUI;
	public GameObject shopUI;
	/// <summary>
	/// displayUI reads indices 0 to 5, so the array needs six entries.
	/// </summary>
	public Texture[] sign=new Texture[6];
	/// <summary>
	/// Press flags passed by ref, one per control: slot 0 is the drag area, slots 1 to 3 are the
	/// three signs, and slot 10 is the back button.
	/// </summary>
	private bool[] bannerButtonPressed=new bool[50];
	public CommonMaster.GameState n_gState;
	/// <summary>
	/// Target panel while a switch is in progress; stateSet copies it into n_gState at the end of
	/// the timer chain.
	/// </summary>
	public CommonMaster.GameState n_newState;
	/// <summary>
	/// Select which panel objFactoryCreater builds and objFactoryDestory tears down; a null value
	/// makes either call do nothing.
	/// </summary>
	private string createSign,destorySign;
	/// <summary>
	/// Pointer phase for this frame: 0 is pressed this frame, 1 is held, and 2 is released.
	/// </summary>
	private int tmpPhase;
	private float startPos;
	public GameObject down;
	public GameObject left;
	public GameObject background;
	public GameObject upMessage;
	/// <summary>
	/// arrowDragBehaviour sets this when the pointer is over the drag area; if it is still false at
	/// the end of Update, the model eases back to facing front.
	/// </summary>
	private bool isNotTouchPeople;
	private float animationTime=0.52f;
	/// <summary>
	/// When this is 1, Update rebuilds the model with peopleInit, and when it is 2, it dresses the
	/// model with tryClothIndex; either rebuild waits while fpsCount is 0, so at least one frame
	/// passes first.
	/// </summary>
	private int peopleChangeIndex=-1;
	private int tryClothIndex;
	private int fpsCount;
	public GameObject dizuo;
	public GameObject loading;
	/// <summary>
	/// peopleInit must run before the shop branch moves the model. createSign must be set before
	/// objFactoryCreater reads it. The model stays hidden until commonMessageAppear shows it after
	/// 0.2 s.
	/// </summary>
	void Start () {//游戏开始时，由gameData里的数值确定出现那种界面。
		peopleInit();
		if(GameData.shopSkillAchIndex==1){
		createSign=SHOP;
		displayUI(GameState.shop);
		// The shop layout moves the model, pedestal and backdrop right to x 0.07, 0.02 and 0.04,
		// keeping y and z.
		people.transform.position=new Vector3(0.07f,people.transform.position.y,people.transform.position.z);
		dizuo.transform.position=new Vector3(0.02f,dizuo.transform.position.y,dizuo.transform.position.z);
		peopleBackground.transform.position=new Vector3(0.04f,peopleBackground.transform.position.y,peopleBackground.transform.position.z);
		}
		else if(GameData.shopSkillAchIndex==3){
		createSign=SKILL;
		displayUI(GameState.skill);
		}
		else if(GameData.shopSkillAchIndex==2){
		createSign=ACH;displayUI(GameState.ach);
		}
		else{
		createSign=CHOOSE;displayUI(GameState.choose);
		}
		people.SetActiveRecursively(false);
		dizuo.SetActiveRecursively(false);
		Invoke("getStateInvoke",0.7f);//获得场景主状态
		n_gState=GameState.wait;
		displayCommonUI();
		objFactoryCreater();//生产
		commonMessageAppear();
		ct_audio.playSound(STATE_AUDIO_NAME.BACKGROUND);
	}
	/// <summary>
	/// Builds a fresh model through peopleDisplay, takes its peoplePrefab as people, and places it
	/// on the Raycast layer at a fixed position and a 0.4 scale.
	/// </summary>
	public void peopleInit(){
		peopleDisplay.displayInit();
		peopleDisplay.setLayer("Raycast");
		people=peopleDisplay.peoplePrefab;
		people.transform.position=new Vector3(0,0.65f,-0.6f);
		people.transform.localScale=new Vector3(0.4f,0.4f,0.4f);
	}
	public void peopleChoose(){
		// people is read again from peopleDisplay.peoplePrefab after displayInit, so later calls
		// act on the model that call produced.
		peopleDisplay.displayInit(people);
		people=peopleDisplay.peoplePrefab;
		people.GetComponent<PeopleAnimation>().clothAnimationDisplay();
		peopleDisplay.setLayer("Raycast");
		people.GetComponent<PeopleAnimation>().setSex();
	}
	public void changeCue(int index){
		people.GetComponent<PeoplePrefab>().displayCue(index);
		people.GetComponent<PeopleAnimation>().clothAnimationDisplay();
	}
	public void changeGloves(int index){
		people.GetComponent<PeoplePrefab>().displayGlove(index);
		people.GetComponent<PeopleAnimation>().clothAnimationDisplay();
	}
	public void tryCloth(int index){
		peopleClothInit(index);
	}
	public void clothNowChange(){
		// Refreshes GameData.nowClothIndex before it is read for the rebuild.
		GameData.getNowClothIndex();
		peopleClothInit(GameData.nowClothIndex);
	}
	public void peopleClothInit(int clothIndex){
		peopleDisplay.displayInit(clothIndex,people);
		people=peopleDisplay.peoplePrefab;
		people.GetComponent<PeopleAnimation>().clothAnimationDisplay();
		peopleDisplay.setLayer("Raycast");
	}
	public void getStateInvoke(){
		// Uses the same mapping as Start: 1 is shop, 2 is achievements, 3 is skill, and any other
		// value is choose.
		if(GameData.shopSkillAchIndex==1)
			n_gState=GameState.shop;
		else if(GameData.shopSkillAchIndex==3)
			n_gState=GameState.skill;
		else if(GameData.shopSkillAchIndex==2)
			n_gState=GameState.ach;
		else n_gState=GameState.choose;
	}
	public void displayCommonUI(){//读这个预制，放在游戏里，里面用UpMessageDisplay.cs控制数值和相应更换
		// upMessage first holds the prefab asset and is then replaced by its instance; Update
		// later reads that instance's g_state to gate input.
		upMessage=Resources.Load("Gaming/Prefab/CommonUI") as GameObject;
		upMessage=Instantiate(upMessage) as GameObject;
		upMessage.GetComponent<UpMessageDisplay>().setObj(commonFunc);
		upMessage.GetComponent<UpMessageDisplay>().setAudio(ct_audio);
		upMessage.GetComponent<UpMessageDisplay>().setCommonMasterObj(this);
		upMessage.GetComponent<UpMessageDisplay>().displayUpMessage();
		down.animation.Play("downAppear");
		Invoke("showFeatureView",0.5f);
	}
	public void showFeatureView(){
		Platform.showFreatureView(2);
	}
	public void commonMessageAppear(){
		left.animation.Play("leftAppear");
		Invoke("setPeopleSee",0.2f);
	}
	public void commonMessageDisappear(){
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		left.animation.Play("leftDisAppear");
		// Hides the model after 0.2 s so it disappears along with the left panel animation.
		Invoke("setPeopleUnSee",0.2f);
	}
	public void setPeopleSee(){
		dizuo.SetActiveRecursively(true);
		people.SetActiveRecursively(true);
		// Re-dresses the model with the current cloth index each time it is shown; in shop mode,
		// destoryObj is also called on it with the current sex index.
		peopleDisplay.displayInit(GameData.nowClothIndex,people);
		people=peopleDisplay.peoplePrefab;
		if(GameData.shopSkillAchIndex==1)people.GetComponent<PeoplePrefab>().destoryObj(GameData.nowSexIndex);
	}
	public void setPeopleUnSee(){
		people.SetActiveRecursively(false);
		dizuo.SetActiveRecursively(false);
	}
	public void goldChangeDisplay(int oldGold,int changeCount){
		// changNumberMessage takes the change first and the old value second, the reverse of this
		// method's parameters; the last string picks which counter is updated.
		upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(changeCount, oldGold, "gold");
	}
	public void moneyChangeDisplay(int oldMoney,int changeCount){
		upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(changeCount, oldMoney, "money");
	}
	public void starChangeDisplay(int oldStar,int changeCount){
		upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(changeCount, oldStar, "star");
	}
	public void levelChangeDisplay(int oldExp,int changeCount){
		upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(changeCount, oldExp, "level");
	}
	//根据传递进来的信号创建对应场景
	public void objFactoryCreater(){
		// An unknown string matches no case and also does nothing.
		if(createSign==null)return;
		switch(createSign){
		case SHOP://创建场景
		createShop();
			break;
		case SKILL:
		createSkill();
			break;
		case ACH:
		createAch();
			break;
		case CHOOSE:
		createChoose();
			break;
		}
	}
	//创建场景
	public void createShop(){
		// The null check makes repeat calls do nothing while the panel exists. The field holds the
		// loaded prefab until Instantiate replaces it with the live copy, which is then wired,
		// initialised and registered with chestListen.
		if(shopUI!=null)return;
		shopUI=Resources.Load("Gaming/Prefab/Shop") as GameObject;
		shopUI=Instantiate(shopUI) as GameObject;
		shopUI.GetComponent<ShopUI>().setObj(commonFunc,chestListen,this,ct_ach);
		shopUI.GetComponent<ShopUI>().setAudio(ct_audio);
		shopUI.GetComponent<ShopUI>().init();
		chestListen.setShopUI(shopUI);
	}
	public void createSkill(){
		if(skillUI!=null)return;
		skillUI=Resources.Load("Gaming/Prefab/Skill") as GameObject;
		skillUI=Instantiate(skillUI) as GameObject;
		skillUI.GetComponent<SkillUI>().setObj(chestListen,commonFunc,this);
		skillUI.GetComponent<SkillUI>().setAudio(ct_audio);
		skillUI.GetComponent<SkillUI>().init();
		chestListen.setSkillUI(skillUI);
	}
	public void createAch(){
		if(achievementUI!=null)return;
		achievementUI=Resources.Load("Gaming/Prefab/Achievement") as GameObject;
		achievementUI=Instantiate(achievementUI) as GameObject;
		achievementUI.GetComponent<AchievementUI>().setObj(chestListen,this);
		achievementUI.GetComponent<AchievementUI>().setAudio(ct_audio);
		achievementUI.GetComponent<AchievementUI>().init();
		chestListen.setAchUI(achievementUI);
	}
	public void createChoose(){
		if(choosePeopleUI!=null)return;
		choosePeopleUI=Resources.Load("Gaming/Prefab/MainUI") as GameObject;
		choosePeopleUI=Instantiate(choosePeopleUI) as GameObject;
		choosePeopleUI.GetComponent<ChoosePeopleUI>().setObj(chestListen,commonFunc,ct_ach,this,peopleDisplay);
		choosePeopleUI.GetComponent<ChoosePeopleUI>().setAudio(ct_audio);
		choosePeopleUI.GetComponent<ChoosePeopleUI>().init();
		chestListen.setChooseUI(choosePeopleUI);
	}
	public void objFactoryDestory(){
		if(destorySign==null)return;
		switch(destorySign){
		case SHOP:
			destoryShop();
			break;
		case SKILL:
			destorySkill();
			break;
		case ACH:
			destoryAch();
			break;
		case CHOOSE:
			destoryChoose();
			break;
		}
	}
	public void destoryShop(){
		// DestroyImmediate removes the panel at once, and the field is cleared so createShop can
		// build it again. chestListen is told about the removal, then UnloadUnusedAssets frees
		// assets that nothing references any more.
		DestroyImmediate(shopUI);
		shopUI=null;
		chestListen.destoryShopUI();
		Resources.UnloadUnusedAssets();
	}
	public void destorySkill(){
		DestroyImmediate(skillUI);
		skillUI=null;
		chestListen.destorySkillUI();
		Resources.UnloadUnusedAssets();
	}
	public void destoryAch(){
		DestroyImmediate(achievementUI);
		achievementUI=null;
		chestListen.destoryAchUI();
		Resources.UnloadUnusedAssets();
	}
	public void destoryChoose(){
		DestroyImmediate(choosePeopleUI);
		choosePeopleUI=null;
		chestListen.destoryChooseUI();
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// The parameter hides the field of the same name. The sign textures are skill 1,2,4,
	/// achievements 0,3,4 and choose 0,2,5; the shop case hides all three signs, and wait changes
	/// nothing.
	/// </summary>
	public void displayUI(CommonMaster.GameState n_gState){
		switch(n_gState){
		case GameState.skill:
			sign1.guiTexture.texture=sign[1];
			sign2.guiTexture.texture=sign[2];
			sign3.guiTexture.texture=sign[4];
			break;
		case GameState.ach:
			sign1.guiTexture.texture=sign[0];
			sign2.guiTexture.texture=sign[3];
			sign3.guiTexture.texture=sign[4];
			break;
		case GameState.shop:
			sign1.GetComponent<SkillUIDisplay>().hide();
			sign2.GetComponent<AchievementUIDisplay>().hide();
			sign1.active=false;
			sign2.active=false;
			sign3.active=false;
			break;
		case GameState.choose:
			sign1.guiTexture.texture=sign[0];
			sign2.guiTexture.texture=sign[2];
			sign3.guiTexture.texture=sign[5];
			break;
		}
	}
	public void displayUI(){
		displayUI(n_gState);
	}
	// Update is called once per frame
	void Update () {
		// Any pending model rebuild runs before the input gates, so it happens even while the
		// state is wait.
		if(peopleChangeIndex==1){
			if(fpsCount==0){
				fpsCount++;
				return;
			}
			peopleInit();
			peopleChangeIndex=0;
		}
		else if(peopleChangeIndex==2){
			if(fpsCount==0){
				fpsCount++;
				return;
			}
			peopleClothInit(tryClothIndex);
			peopleChangeIndex=0;
		}
		// Input is ignored while a transition runs, while the top bar is animating (g_state not
		// 0), or while chestListen is not listening.
		if(n_gState==GameState.wait)return;
		if(upMessage.GetComponent<UpMessageDisplay>().g_state!=0)return;
		if(!chestListen.startListen)return;
		// GetKey stays true while the key is held, but UI_Click sets the wait state, so the next
		// frame returns at the first gate.
		if(Input.GetKey(KeyCode.Escape))
			UI_Click(BACK_BUTTON);
		isNotTouchPeople=false;
		// With no mouse button active, the model eases back and no control is checked.
		if(Input.GetMouseButtonDown(0))tmpPhase=0;
		else if(Input.GetMouseButtonUp(0))tmpPhase=2;
		else if(Input.GetMouseButton(0))tmpPhase=1;
		else {
			resumePeople();
			return;
		}
		arrowDragBehaviour(Input.mousePosition,tmpPhase,peopleBackground,ref bannerButtonPressed[0],ListPress,ArrowDrag,noAnimationButtonUnpressed,Input.mousePosition.x);
		// The back button is checked in every state; the signs are skipped in shop because
		// displayUI hid them there.
		buttonBehaviour(Input.mousePosition,tmpPhase,back,ref bannerButtonPressed[10],iconButtonPress,iconButtonUnpressed,UI_Click, BACK_BUTTON,1);
		if(n_gState!=GameState.shop){
		buttonBehaviour(Input.mousePosition,tmpPhase,sign1,ref bannerButtonPressed[1],iconButtonPress,iconButtonUnpressed,UI_Click, SKILL_BUTTON,0);
		buttonBehaviour(Input.mousePosition,tmpPhase,sign2,ref bannerButtonPressed[2],iconButtonPress,iconButtonUnpressed,UI_Click, ACH_BUTTON,0);
		buttonBehaviour(Input.mousePosition,tmpPhase,sign3,ref bannerButtonPressed[3],iconButtonPress,iconButtonUnpressed,UI_Click, CHOOSE_BUTTON,0);
		}
		if(!isNotTouchPeople)resumePeople();
	}
	/// <summary>
	/// A press starts when the pointer goes down on the button or moves onto it while held. A click
	/// fires only on release over the button while its flag is set. Leaving the button while
	/// pressed resets its look without a click.
	/// </summary>
	private void buttonBehaviour(Vector2 position, int phase, GameObject button,
	                             ref bool pressedFlag,
	                             PressMethod press, NormalMethod normal,
	                             ClickMethod click, int index,int buttonIndex)
	{
		if(inArea(position,button))
		{
			switch(phase)
			{
			case 0: // began
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button,buttonIndex);
				}
				break;
				
			case 1: // moved
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button,buttonIndex);
				}
				break;
				
			case 2: // ended
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			}
		}
		else // something other than button or not pressed
		{
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(button);
			}
		}
	}
	/// <summary>
	/// Unlike buttonBehaviour, a drag starts only when the pointer goes down inside the area;
	/// moving in while held does nothing. Release only clears the flag.
	/// </summary>
	private void arrowDragBehaviour(Vector2 position, int phase, GameObject button,
	                                ref bool pressedFlag,
	                                PressListMethod press, DragMethod drag, NormalMethod normal,
	                                float newX)
	{
		if(inArea(position,button))
		{
			isNotTouchPeople=true;
			switch(phase)
			{
			case 0: // began
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button,newX);
				}
				break;
				
			case 1: // moved
				if(pressedFlag)
				{
					pressedFlag = true;
					drag(newX);
				}
				break;
				
			case 2: // ended
				if(pressedFlag)
				{
					pressedFlag = false;
				}
				break;
			}
		}
		else // something other than button or not pressed
		{
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(button);
			}
		}
	}
	//--------
	private bool noAnimationButtonPress(GameObject button,int index)
	{
		return false;
	}
	private bool bannerButtonPress(GameObject button,int index)
	{
		if(!button.animation.IsPlaying("button_banner_unpressed"))
		{
			ct_audio.playGuiPressed(index);
			button.animation.Play("button_banner_pressed");
		}
		return false;
	}
	/// <summary>
	/// Pressing is skipped while the release animation is still playing, so the sound and animation
	/// do not restart over it.
	/// </summary>
	private bool iconButtonPress(GameObject button,int index)
	{
		if(!button.animation.IsPlaying("button_icon_unpressed"))
		{
			ct_audio.playGuiPressed(index);
			button.animation.Play("button_icon_pressed");
		}
		return false;
	}
	private bool ListPress(GameObject button,float newX)
	{
		startPos=newX;
		return false;
	}
	/// <summary>
	/// On an 800 px wide screen, moving from x 100 to 109 gives 9/800 = 0.01125, which is more than
	/// 0.01. The model turns 10 degrees (y drops by 10), and startPos becomes 109, so each further
	/// step is measured from there.
	/// </summary>
	private bool ArrowDrag(float newX)
	{
		if((newX-startPos)/Screen.width>MOVE_DIS)
		{
			startPos=newX;
			rotatePeople(10,true);
		}
		if((-newX+startPos)/Screen.width>MOVE_DIS)
		{
			startPos=newX;
			rotatePeople(-10,true);
		}
		return false;
	}
	//--------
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
	private bool noAnimationButtonUnpressed(GameObject button){
		return true;
	}
	//--------
	private bool UI_Click(int index)
	{
		// checkCanAcceptInput returns false in wait, so the back branch's else below only ever
		// runs in shop.
		if(!checkCanAcceptInput())
			return false;
		#region UI action
		if(index<0)
		{
			if(index==BACK_BUTTON)
			{
				back.animation.Play("button_icon_unpressed");
				if(n_gState==CommonMaster.GameState.choose||n_gState==CommonMaster.GameState.ach||n_gState==CommonMaster.GameState.skill){
					if(n_gState==CommonMaster.GameState.ach){
						achievementUI.GetComponent<AchievementUI>().commonMessageDisappear();
					}
					else if(n_gState==CommonMaster.GameState.choose){
						choosePeopleUI.GetComponent<ChoosePeopleUI>().commonMessageDisappear();
					}
					else if(n_gState==CommonMaster.GameState.skill){
						skillUI.GetComponent<SkillUI>().commonMessageDisappear();
					}
					Platform.hideFreatureView();
					down.animation.Play("downDisAppear");
					commonMessageDisappear();
					n_gState=GameState.wait;
					// The 0.5 s delay lets the hide animations play before loadInvoke switches
					// scenes.
					Invoke("loadInvoke",0.5f);
				}
				else{
					n_gState=GameState.wait;
					down.animation.Play("downDisAppear");
					shopUI.GetComponent<ShopUI>().commonMessageDisAppear();
					Platform.hideFreatureView();
					commonMessageDisappear();
					Invoke("loadInvoke",0.5f);
				}
			}
			else
			{
				if(index==SKILL_BUTTON)sign1.animation.Play("button_icon_unpressed");
				else if(index==ACH_BUTTON)
					sign2.animation.Play("button_icon_unpressed");
				else
					sign3.animation.Play("button_icon_unpressed");
				// Pressing the current panel's own sign does nothing. Shop has no case because the
				// signs are not polled there.
				switch(n_gState){
				case GameState.ach:
					if(index==ACH_BUTTON)
						break;
					destorySign=ACH;
					if(index==SKILL_BUTTON){
					createSign=SKILL;n_newState=GameState.skill;
					}
					else {
					createSign=CHOOSE;n_newState=GameState.choose;
					}
					loadData();
					break;
				case GameState.skill:
					if(index==SKILL_BUTTON)
						break;
					destorySign=SKILL;
					if(index==ACH_BUTTON){
					createSign=ACH;n_newState=GameState.ach;
					}
					else {
					createSign=CHOOSE;n_newState=GameState.choose;
					}
					loadData();
					break;
				case GameState.choose:
					if(index==CHOOSE_BUTTON)
						break;
					destorySign=CHOOSE;
					if(index==SKILL_BUTTON){
					createSign=SKILL;n_newState=GameState.skill;
					}
					else {
					createSign=ACH;n_newState=GameState.ach;
					}
					loadData();
					break;
				}
			}
		}
		#endregion
		return true;
	}
	//判断鼠标点是否在按钮区域内
	public bool inArea(Vector2 position, GameObject mArea)
	{
		Vector3 tmp = mArea.transform.position;
		bool isInArea = (position.x > mArea.guiTexture.GetScreenRect().xMin) &&
			(position.x < mArea.guiTexture.GetScreenRect().xMax) &&
				(position.y > mArea.guiTexture.GetScreenRect().yMin) &&
					(position.y < mArea.guiTexture.GetScreenRect().yMax);
		mArea.transform.position = tmp;
		return isInArea;
	}
	/// <summary>
	/// Turns the model back toward 0 degrees by 0.5 degrees per frame, taking the shorter way. At y
	/// 350, rotatePeople(-0.5) gives 350.5; at y 0.3, the remaining 0.3 is removed to land on 0.
	/// </summary>
	private void resumePeople()
	{
		float fi=0.5f;
		if(people.transform.eulerAngles.y==0)return;
		if(people.transform.eulerAngles.y>180){
			if(360-people.transform.eulerAngles.y>fi){
				rotatePeople(-fi,false);
			}
			else {
				rotatePeople(-(360-people.transform.eulerAngles.y),false);
			}
		}
		else{
			if(people.transform.eulerAngles.y>fi){
				rotatePeople(fi,false);
			}
			else {
				rotatePeople(people.transform.eulerAngles.y,false);
			}
		}
	}
	public void loadInvoke()
	{
		ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		loading.SetActiveRecursively(true);
		// Sets the scene to return to before loading build index 4.
		GameData.mustToSceneIndex=GameData.lastSceneIndex;
		Application.LoadLevel(4);
	}
	public void rotatePeople(float angle,bool flag){
		if(people==null)return;
		if(flag)
			ct_audio.peopleVoice(6);
		// eulerAngles is copied, changed and assigned back, because the fields of a transform's
		// Vector3 cannot be set in place; a positive angle lowers y.
		var tmp=people.transform.eulerAngles;
		tmp=new Vector3(tmp.x,tmp.y-angle,tmp.z);
		people.transform.eulerAngles=tmp;
	}
	public void loadData()
	{
		displayUI(n_newState);
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		if(n_gState==CommonMaster.GameState.ach)
		{
			achievementUI.GetComponent<AchievementUI>().commonMessageDisappear();
		}
		else if(n_gState==CommonMaster.GameState.choose)
		{
			choosePeopleUI.GetComponent<ChoosePeopleUI>().commonMessageDisappear();
		}
		else if(n_gState==CommonMaster.GameState.shop)
		{
			shopUI.GetComponent<ShopUI>().commonMessageDisAppear();
		}
		else if(n_gState==CommonMaster.GameState.skill)
		{
			skillUI.GetComponent<SkillUI>().commonMessageDisappear();
		}
		n_gState=GameState.wait;
		Invoke("loadScene",animationTime);
	}
	public void loadScene(){
		// The old panel is removed and memory is collected before create builds the new one 0.2 s
		// later.
		objFactoryDestory();
		System.GC.Collect();
		Invoke("create",0.2f);
	}
	public void create(){
		objFactoryCreater();
		Invoke("stateSet",0.6f);
	}
	public void stateSet(){
		// Ends the transition and lets Update accept input again.
		n_gState=n_newState;
	}
	/// <summary>
	/// Achievements accept input unless they are in their describe state; choose always does; shop
	/// and skill only in their own wait state; and wait never does.
	/// </summary>
	public bool checkCanAcceptInput(){
		if(n_gState==GameState.ach){
			if(achievementUI.GetComponent<AchievementUI>().n_disState!=AchievementUI.DisplayState.destribe)
				return true;
			else return false;
		}
		else if(n_gState==GameState.choose){
			return true;
		}
		else if(n_gState==GameState.shop){
			if(shopUI.GetComponent<ShopUI>().n_shopState==ShopUI.ShopState.wait)
				return true;
			else return false;
		}
		else if(n_gState==GameState.skill){
			if(skillUI.GetComponent<SkillUI>().n_disState==SkillUI.DisplayState.wait)
				return true;
			else return false;
		}
		else return false;
	}
	/// <summary>
	/// Takes no arguments, so it can be scheduled with Invoke by name.
	/// </summary>
	public void displayInvoke(){
		displayUI();
	}
	/// <summary>
	/// Callback signatures for buttonBehaviour and arrowDragBehaviour; both ignore the returned
	/// bool.
	/// </summary>
	private delegate bool ClickMethod(int index);
	private delegate bool DragMethod(float newX);
	private delegate bool NormalMethod(GameObject button);
	private delegate bool PressListMethod(GameObject button,float newX);
	private delegate bool PressMethod(GameObject button,int index);

}
