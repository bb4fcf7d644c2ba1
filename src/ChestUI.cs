/*
 * Runs a 3x3 scratch-card lottery screen. It builds nine chest cards, turns mouse input each frame
 * into press, drag and click calls, and lets the player scratch one card to win a prize. Control
 * moves through GameState: chest (pick a card by dragging on it), then Scratch (scratch until half
 * is uncovered or three seconds pass with no scratching), then middle (reveal, driven by timed
 * Invoke calls), then hasChest (wait for a touch), then back to chest through reset. randomIndex
 * is drawn before the cards are shown and decides both the prize picture and the reward, while
 * clickIndex marks the scratched card. Rewards and the ticket count are written to static
 * AchievementName fields and saved through FileStorage.
 */
using System;
using System.Collections;
using UnityEngine;

public class ChestUI : MonoBehaviour {

	/// <summary>
	/// Negative indices handed to UI_Click to tell the buttons apart.
	/// </summary>
	public const int 				CHEST_BUTTON = -1;
	public const int 				BACK_BUTTON = -2;
	public const int 				ADD_LOTTERY_BUTTON = -3;
	public const int 				HAS_LOTTERY_BUTTON = -4;

	public GameObject				chestButton;
	public GameObject				backButton;
	public GameObject 				addLottery;
	public GameObject 				backgroundButton;

	public GameObject 				getPic;

	public GameObject				hasNum;
	public GameObject				hasZeroNum;

	/// <summary>
	/// Index 0 is never drawn, because displayLotteryCount shows hasZeroNum for a count of zero. Up
	/// to 9 can be drawn, which matches the add-ticket limit in UI_Click.
	/// </summary>
	public Texture[]				commonNum = new Texture[10];//按顺序i存储数字i
	public GameObject 				chestPrefab;

	public GameObject 				gray;
	public GameObject				chestParent;

	public CT_Achievement 			ct_ach;
	public CT_Random 				ct_random;

	public ChestListen 				chestListen;

	public MainUI 					mainUi;

	/// <summary>
	/// Indexed by randomIndex (0..8), one picture per case in getReward. Indices 5 and 6 are
	/// replaced by a ballPic entry in checkOk.
	/// </summary>
	public Texture[] 				chestPic = new Texture[9];
	public Texture[] 				ballPic = new Texture[6];
	/// <summary>
	/// Number displays, one per prize index. Only reward[randomIndex] is shown after a win.
	/// </summary>
	public GameObject[] 			reward = new GameObject[9];
	private GameObject[] 			chestObj = new GameObject[9];

	/// <summary>
	/// Pressed flags, one slot per control. This code uses slot 1 (back), 2 (add ticket), 4 (card
	/// grid drag) and 20 (scratch drag).
	/// </summary>
	private bool[]					bannerButtonPressed = new bool[30];

	/// <summary>
	/// Mouse phase for this frame: 0 pressed this frame, 1 held, 2 released.
	/// </summary>
	private int						tmpPhase;
	private int						randomIndex;
	private int						clickIndex;
	private int						ballIndex;

	private bool 					isStarAppear = false;
	private float 					starTime = 0.0f;

	public GameState 				n_gameState;

	/// <summary>
	/// Where the press started in chest state. ArrowDrag uses it both to choose the card and as the
	/// first scratch point.
	/// </summary>
	private Vector2					firstPos;

	public GameObject 				background;

	/// <summary>
	/// Inactivity timer for scratching. It is restarted on every scratch step, and Update finishes
	/// the card once 3 seconds pass without one.
	/// </summary>
	public float 					startChestTime;
	public bool 					startChestFlag;

	private Vector3 				startPos = new Vector3(0.48f,0.7f, 30);

	public CT_Audio     			ct_audio;

	/// <summary>
	/// Called by a MainUI owner. The other overload is for a ChestListen owner, and later code
	/// null-checks both fields to decide whom to notify.
	/// </summary>
	public void getObj(CT_Achievement ct_ach, CT_Random ct_ran, MainUI mainUI) {
		this.ct_ach = ct_ach;
		ct_random = ct_ran;
		mainUi = mainUI;
	}
	
	public void getObj(CT_Achievement ct_ach, CT_Random ct_ran, ChestListen chestListen) {
		this.ct_ach = ct_ach;
		ct_random = ct_ran;
		this.chestListen = chestListen;
	}

	public void setAudio(CT_Audio ct_audio)
	{
		this.ct_audio = ct_audio;
	}

	void Update() {
			// Checked before the input test, so a scratch left idle for 3 s is finished even when
			// no mouse button is down.
			if(startChestFlag == true && Time.time - startChestTime > 3.0f){
				checkOk();
			}
		if(Input.GetMouseButtonDown(0)){
			tmpPhase = 0;
		}
		else if(Input.GetMouseButtonUp(0)){
			tmpPhase = 2;
		}
		else if(Input.GetMouseButton(0)){
			tmpPhase = 1;
		}
		else{
			// With no button activity there is nothing to route. Frames like this still let the
			// timer above run.
			return;
		}
			if(n_gameState == GameState.chest){
					buttonBehaviour(Input.mousePosition, tmpPhase, addLottery, ref bannerButtonPressed[2], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ClickMethod(UI_Click) , ADD_LOTTERY_BUTTON);
					// Picking a card needs at least one ticket. hasChested spends it once a drag
					// selects a card.
					if(AchievementName.hasLotteryCount > 0){
						arrowDragBehaviour(Input.mousePosition, tmpPhase, background, ref bannerButtonPressed[4], new PressListMethod(ListPress), new DragMethod(ArrowDrag), new NormalMethod(noAnimationButtonUnPressed), 0);
					}
					buttonBehaviour(Input.mousePosition, tmpPhase, backgroundButton, ref bannerButtonPressed[1], new PressMethod(iconButtonPress), new NormalMethod(iconButtonUnpressed), new ClickMethod(UI_Click) , BACK_BUTTON);
			}
			else if(n_gameState == GameState.Scratch){
					// In Scratch state only the chosen card's back takes input. It keeps using the
					// same drag handlers, which take the scratch branch because the state is no
					// longer chest.
					arrowDragBehaviour(Input.mousePosition, tmpPhase, chestObj[clickIndex].GetComponent<ChestSinglePrefab>().back, ref bannerButtonPressed[20], new PressListMethod(ListPress), new DragMethod(ArrowDrag), new NormalMethod(noAnimationButtonUnPressed), 0);
			}
			else if(n_gameState == GameState.hasChest){
				// Phase 1 means held. A press in its first frame is phase 0, so the touch must
				// last past that frame. The click sets state to middle, so it fires once.
				if(tmpPhase == 1)
				UI_Click(HAS_LOTTERY_BUTTON);
			}
				
	}

	/// <summary>
	/// Shared button logic. Pressing or holding inside the area calls press once. Releasing inside
	/// while pressed calls click. Moving outside while pressed resets the flag and calls normal,
	/// which cancels the click.
	/// </summary>
	private void buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click, int index){
		if(inArea(position, button)){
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
						else{
							if(pressedFlag == true){
								pressedFlag = false;
								normal(button);
							}
						}
	}

	/// <summary>
	/// Drag logic. A press inside calls press with the position. Holding inside calls drag only
	/// after such a press. Release just clears the flag. Leaving the area clears it and calls
	/// normal, so the drag must start again inside.
	/// </summary>
	private void arrowDragBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressListMethod press, DragMethod drag, NormalMethod normal, int index){
		if(inArea(position, button)){
							switch(phase){
							case 0:
									if(pressedFlag == false){
										pressedFlag = true;
										press(button, position);
									}
									break;
							case 1:
									if(pressedFlag == true){
										pressedFlag = true;
										drag(position, index);
									}
									break;
							case 2:
									if(pressedFlag == true){
										pressedFlag = false;
									}
									break;
							}
						}
						else{
							if(pressedFlag == true){
								pressedFlag = false;
								normal(button);
							}
						}
	}

	private bool noAnimationButtonPress(GameObject button){
		return false;
	}

	private bool bannerButtonPress(GameObject button){
		// Skips the pressed animation and sound while the release animation is still playing.
		if(button.animation.IsPlaying("button_banner_unpressed") == false){
			ct_audio.playGuiPressed(2);
			button.animation.Play("button_banner_pressed");
		}
		return false;
	}
			
	private bool iconButtonPress(GameObject button){
		// backgroundButton is the hit area, but the animation plays on backButton.
		if(button == backgroundButton)
			button = backButton;
		if(button.animation.IsPlaying("button_icon_unpressed") == false){
			ct_audio.playGuiPressed(0);
			button.animation.Play("button_icon_pressed");
		}
		return false;
	}
	/// <summary>
	/// In chest state it only records the start point. In Scratch state it scratches at the press
	/// point, restarts the idle timer and finishes the card once it is at least half uncovered.
	/// </summary>
	private bool ListPress(GameObject button, Vector2 startPos){
		if(n_gameState == GameState.chest){
			firstPos = startPos;
		}
		else{
			hasChestedListenStart();
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_LOTTERY_START);
			chestObj[clickIndex].GetComponent<ChestSinglePrefab>().back.GetComponent<Scratcher>().movePos(startPos);
			if(checkPercent(clickIndex) >= 0.5f){
				checkOk();
			}
		}
		return false;
	}

	private bool ArrowDrag(Vector2 startPos, int index){
		if(n_gameState == GameState.chest){
			// A card is chosen only after the pointer moves past 1.25% of screen width from
			// firstPos. For example, at width 1280 that is 16 pixels.
			if(Vector2.Distance(startPos, firstPos) > 0.0125f * Screen.width){
				for(int i = 0; i < 9; i++){
					// The card is the one under firstPos, not the current position. The first card
					// that contains it wins, and break stops the search.
					if(checkIsInArea(i)){
						ct_audio.playSound(STATE_AUDIO_NAME.GUI_LOTTERY_START);
						chestObj[i].GetComponent<ChestSinglePrefab>().back.GetComponent<Scratcher>().startPos(firstPos);
						chestObj[i].GetComponent<ChestSinglePrefab>().back.GetComponent<Scratcher>().movePos(firstPos);
						clickIndex = i;
						// Spends the ticket and starts the idle timer before the state change, so
						// the next frames scratch this card.
						hasChested();
						n_gameState = GameState.Scratch;
						if(checkPercent(clickIndex) >= 0.5f){
							checkOk();
						}
						break;
					}
				}
			}
		}else{
			hasChestedListenStart();
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_LOTTERY_START);
			chestObj[clickIndex].GetComponent<ChestSinglePrefab>().back.GetComponent<Scratcher>().movePos(startPos);
			if(checkPercent(clickIndex) >= 0.5f){
				checkOk();
			}
		}
		return false;
	}


	
	private bool bannerButtonUnpressed(GameObject button){
		button.animation.Play("button_banner_unpressed");
		return (true);
	}
	
	private bool iconButtonUnpressed(GameObject button){
		if(button == backgroundButton)
			button = backButton;
		button.animation.Play("button_icon_unpressed");
		return (true);
	}
	
	private bool noAnimationButtonUnPressed(GameObject button){
		return false;
	}
	
	/// <summary>
	/// The return value is not read by buttonBehaviour.
	/// </summary>
	private bool UI_Click(int index){
		if(index == BACK_BUTTON){
			backButton.animation.Play("button_icon_unpressed");
			n_gameState = GameState.unChest;
			// Closing hides the grid and tells whichever owner is set to destroy the chest screen.
			chestParent.SetActiveRecursively(false);
			gray.active = false;
			if(chestListen != null){
				chestListen.destoryChest();
				}
			if(mainUi != null){
				mainUi.destoryChest();
			}
		}else if(index == ADD_LOTTERY_BUTTON){
			addLottery.animation.Play("button_banner_unpressed");
			// Each ticket costs 3 money. Adding is allowed while the count is 8 or less, so the
			// most it can reach is 9, the highest digit texture.
			if(AchievementName.nowMoney - 3 >= 0 && AchievementName.hasLotteryCount <= 8){
				AchievementName.hasLotteryCount++;
				AchievementName.nowMoney -= 3;
				FileStorage.setInt("hasLotteryCount", AchievementName.hasLotteryCount);
				FileStorage.setInt("nowMoney", AchievementName.nowMoney);
				displayLotteryCount(AchievementName.hasLotteryCount);
				if(chestListen != null){
					chestListen.commonMaster.upMessage.GetComponent<UpMessageDisplay>().displayUpMessage();
					}
				if(mainUi != null){
					mainUi.upMessage.GetComponent<UpMessageDisplay>().displayUpMessage();
				}
			}
		}else if(index == HAS_LOTTERY_BUTTON){
			// middle blocks further input while the grid is reshuffled. After 0.4 s toChestState
			// allows picking again.
			n_gameState = GameState.middle;
			reset();
			chestObj[clickIndex].GetComponent<ChestSinglePrefab>().back.active = true;
			gray.transform.position = new Vector3(0,0,13.5f);
			getPic.active = false;
			for(int i = 0; i < 9; i++){
				reward[i].SetActiveRecursively(false);
			}
			// Clears the grid-drag flag so an earlier drag cannot carry into the next round.
			bannerButtonPressed[4] = false;
			Invoke("toChestState", 0.4f);
		}
		return (true);
	}

	/// <summary>
	/// Reads the uncovered fraction from the card at clickIndex. The index argument is not used.
	/// </summary>
	public float checkPercent(int index){
		return chestObj[clickIndex].GetComponent<ChestSinglePrefab>().back.GetComponent<Scratcher>().percent;
	}

	public bool checkIsInArea(int index){
		return inArea(firstPos, chestObj[index].GetComponent<ChestSinglePrefab>().back);
	}

	/// <summary>
	/// Ends a round. It reveals the prize picture, then uses Invoke for the rest: decoys at 0.15 s,
	/// reward at 0.5 s, and the hasChest state (which accepts the next touch) at 1.5 s.
	/// </summary>
	public void checkOk(){
		n_gameState = GameState.middle;
		int tmpIndex = clickIndex;
		chestObj[tmpIndex].GetComponent<ChestSinglePrefab>().back.active = false;
		// Prizes 5 and 6 give balls. Range(0, 6) picks a ball type from 0 to 5, and getReward
		// later uses the same type.
		if(randomIndex == 5 || randomIndex == 6){
			ballIndex = UnityEngine.Random.Range(0, 6);
			getPic.guiTexture.texture = ballPic[ballIndex];
		}else{
			getPic.guiTexture.texture = chestPic[randomIndex];
		}
		// Moves gray from z 13.5 to 20 for the reveal. HAS_LOTTERY_BUTTON and startChest move it
		// back.
		gray.transform.position = new Vector3(0,0,20);
		getPic.active = true;
		rewardNumAppear();
		getPic.animation.Play("appear");
		// Stops the idle timer so Update does not call checkOk again.
		hasChestedListenEnd();
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_LOTTERY_REWARD_APPEAR);
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_LOTTERY_END_BACK);
		Invoke("createOtherReward", 0.15f);
		Invoke("toHasChestState", 1.5f);
		Invoke("getReward", 0.5f);
	}

	public void createOtherReward(){
		// The array is read for 8 entries, one per card other than clickIndex, in grid order.
		int[] tmpHasToken = ct_random.arrayRandom(randomIndex);
		int tmpJoint = 0;
		for(int i = 0; i < 9; i++){
			if(i != clickIndex){
				chestObj[i].GetComponent<ChestSinglePrefab>().pic.guiTexture.texture = chestPic[tmpHasToken[tmpJoint]];
				tmpJoint++;
			}
		}
		StartCoroutine("otherRewardMoveIn");
	}

	/// <summary>
	/// Uncovers the 8 other cards one at a time, 0.12 s apart, about 0.96 s in total.
	/// </summary>
	public IEnumerator  otherRewardMoveIn(){
		for(int i = 0;i < 9; i++){
			if(i != clickIndex){
				chestObj[i].GetComponent<ChestSinglePrefab>().back.active = false;
				yield return new WaitForSeconds(0.12f);
			}
		}
	}

	/// <summary>
	/// Entry point for showing the screen. It resets visuals and the idle timer, then builds or
	/// refreshes the grid.
	/// </summary>
	public void startChest(){
		n_gameState = GameState.chest;
		chestParent.SetActiveRecursively(true);
		isStarAppear = false;
		getPic.active = false;
		for(int i = 0; i < 9; i++){
			reward[i].SetActiveRecursively(false);
		}
		displayLottery();
		gray.active = true;
		startChestFlag = false;
		gray.transform.position = new Vector3(0,0,13.5f);
	}

	public void reset(){
		// Draws the next prize before any card is picked. Every card shows the same picture
		// because any card may be chosen.
		makeRandom();
		for(int i = 0; i < 9; i++){
			if(i != clickIndex){
				chestObj[i].GetComponent<ChestSinglePrefab>().back.active = true;
				chestObj[i].GetComponent<ChestSinglePrefab>().pic.guiTexture.texture = chestPic[randomIndex];
			}else{
				// Only the scratched card needs its scratch surface restored.
				chestObj[clickIndex].GetComponent<ChestSinglePrefab>().back.GetComponent<Scratcher>().refreshPic();
				chestObj[i].GetComponent<ChestSinglePrefab>().back.active = true;
				chestObj[i].GetComponent<ChestSinglePrefab>().pic.guiTexture.texture = chestPic[randomIndex];
			}
		}
	}

	public void toHasChestState(){
		n_gameState = GameState.hasChest;
	}

	public void toChestState(){
		n_gameState = GameState.chest;
	}

	public void rewardNumAppear(){
		reward[randomIndex].SetActiveRecursively(true);
		// Plays the appear animation on every child whose name contains "obj".
		// GetComponentsInChildren also returns the root's own Transform.
		foreach (Transform transform in reward[randomIndex].GetComponentsInChildren<Transform>()){
			if(transform.name.Contains("obj"))
				transform.gameObject.animation.Play("numAppear");
		}
	}

	public void getReward(){
		// Maps the prize index to a reward. Pairs give a small and a large amount: gold 200/1000,
		// experience 50/500, money 50, balls 2/5 and stars 5/20.
		switch(randomIndex){
		case 0:
			addGold(200);
			break;
		case 1:
			addGold(1000);
			break;
		case 2:
			addExp(50);
			break;
		case 3:
			addExp(500);
			break;
		case 4:
			addMoney(50);
			break;
		case 5:
			addBall(2, ballIndex);
			break;
		case 6:
			addBall(5, ballIndex);
			break;
		case 7:
			addStar(5);
			break;
		case 8:
			addStar(20);
			break;
		}
	}

	/// <summary>
	/// ballIndex 0..5 selects the ball type, and any value above 4 falls to the last branch. Each
	/// count is capped at MAX_BALL_COUNT. For example, with the max at 99 and 98 owned, adding 2
	/// gives 99.
	/// </summary>
	public void addBall(int sum, int ballIndex){
		if(ballIndex == 0){
			if(AchievementName.frameBallNum + sum < BallInfo.MAX_BALL_COUNT){
				AchievementName.frameBallNum += sum;
			}else{
				AchievementName.frameBallNum = BallInfo.MAX_BALL_COUNT;
			}
			FileStorage.setInt("frameBall", AchievementName.frameBallNum);
		}else if(ballIndex == 1){
			if(AchievementName.jumpBallNum + sum < BallInfo.MAX_BALL_COUNT){
				AchievementName.jumpBallNum += sum;
			}else{
				AchievementName.jumpBallNum = BallInfo.MAX_BALL_COUNT;
			}
			FileStorage.setInt("jumpBall", AchievementName.jumpBallNum);
		}else if(ballIndex == 2){
			if(AchievementName.exactBallNum + sum < BallInfo.MAX_BALL_COUNT){
				AchievementName.exactBallNum += sum;
			}else{
				AchievementName.exactBallNum = BallInfo.MAX_BALL_COUNT;
			}
			FileStorage.setInt("exactBall", AchievementName.exactBallNum);
		}else if(ballIndex == 3){
			if(AchievementName.notJumpBallNum + sum < BallInfo.MAX_BALL_COUNT){
				AchievementName.notJumpBallNum += sum;
			}else{
				AchievementName.notJumpBallNum = BallInfo.MAX_BALL_COUNT;
			}
			FileStorage.setInt("notJumpBall", AchievementName.notJumpBallNum);
		}else if(ballIndex == 4){
			if(AchievementName.noWindBallNum + sum < BallInfo.MAX_BALL_COUNT){
				AchievementName.noWindBallNum += sum;
			}else{
				AchievementName.noWindBallNum = BallInfo.MAX_BALL_COUNT;
			}
			FileStorage.setInt("noWindBall", AchievementName.noWindBallNum);
		}else{
			if(AchievementName.fairwayBallNum + sum < BallInfo.MAX_BALL_COUNT){
				AchievementName.fairwayBallNum += sum;
			}else{
				AchievementName.fairwayBallNum = BallInfo.MAX_BALL_COUNT;
			}
			FileStorage.setInt("fairwayBall", AchievementName.fairwayBallNum);
		}

	}

	public void addGold(int sum){
		if(chestListen != null){
			// The message gets the amount and the value before adding, because the total is
			// changed afterwards.
			chestListen.commonMaster.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(sum, AchievementName.nowGold, "gold");
		}
		if(mainUi != null){
			mainUi.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(sum, AchievementName.nowGold, "gold");
		}
		AchievementName.nowGold += sum;
		GameData.checkGold();
		FileStorage.setInt("nowGold", AchievementName.nowGold);
	}

	public void addExp(int sum){
		if(chestListen != null){
			chestListen.commonMaster.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(sum, AchievementName.nowExperience, "level");
		}
		if(mainUi != null){
			mainUi.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(sum, AchievementName.nowExperience, "level");
		}
		// Gets the old and new experience before nowExperience is updated.
		GameData.getSkillPoint(AchievementName.nowExperience, AchievementName.nowExperience + sum);
		AchievementName.nowExperience += sum;
		FileStorage.setInt("nowExperience", AchievementName.nowExperience);
	}

	public void addMoney(int sum){
		if(chestListen != null){
			chestListen.commonMaster.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(sum, AchievementName.nowMoney, "money");
		}
		if(mainUi != null){
			mainUi.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(sum, AchievementName.nowMoney, "money");
		}
		AchievementName.nowMoney += sum;
		GameData.checkMoney();
		FileStorage.setInt("nowMoney", AchievementName.nowMoney);
		// Sends an analytics event carrying the new money total.
		Platform.flurrySend("lottery " + AchievementName.nowMoney);
	}

	public void addStar(int sum){
		if(chestListen != null){
			chestListen.commonMaster.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(sum, AchievementName.starCount, "star");
		}
		if(mainUi != null){
			mainUi.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(sum, AchievementName.starCount, "star");
		}
		AchievementName.starCount += sum;
		FileStorage.setInt("star", AchievementName.starCount);
	}

	public void hasChested(){
		hasChestedListenStart();
		// Uses up one ticket, records it for achievements, saves it and updates the on-screen
		// count.
		AchievementName.hasLotteryCount--;
		ct_ach.lotteryAdd();
		FileStorage.setInt("hasLotteryCount", AchievementName.hasLotteryCount);
		displayLotteryCount(AchievementName.hasLotteryCount);
		Platform.flurrySend("lottery");
	}

	public void hasChestedListenEnd(){
		startChestFlag = false;
	}

	public void hasChestedListenStart(){
		startChestFlag = true;
		startChestTime = Time.time;
	}

	/// <summary>
	/// Zero uses its own object. Other counts size hasNum's pixel inset from the digit texture
	/// times ScreenScale, then set that texture.
	/// </summary>
	public void displayLotteryCount(int count){
		if(count == 0){
			hasZeroNum.active = true;
			hasNum.active = false;
		}else{
			hasZeroNum.active = false;
			hasNum.active = true;
			hasNum.guiTexture.pixelInset = new Rect(0,0, commonNum[count].width * GlobalDefine.ScreenScale.x,commonNum[count].height * GlobalDefine.ScreenScale.y);
			hasNum.guiTexture.texture = commonNum[count];
		}
	}

	/// <summary>
	/// Cards are created only once and reused later. Card i sits at column i%3 and row i/3. For
	/// example, i = 5 gives x 0.262 and y -0.201.
	/// </summary>
	public void displayLottery(){
		makeRandom();
		for(int i = 0; i < 9; i++){ 
			if(chestObj[i] == null){
				chestObj[i] = Instantiate(chestPrefab) as GameObject;
				chestObj[i].transform.parent = chestParent.transform;
				chestObj[i].transform.position = new Vector3(i%3 * 0.131f, -(i/3) * 0.201f, 0);
			}
			chestObj[i].GetComponent<ChestSinglePrefab>().pic.guiTexture.texture = chestPic[randomIndex];
		}
		displayLotteryCount(AchievementName.hasLotteryCount);
	}

	public void makeRandom(){
		randomIndex = ct_random.random();
	}

	/// <summary>
	/// Strict inequalities, so a point exactly on the edge of the rect is outside.
	/// </summary>
	public bool inArea(Vector2 position,GameObject mArea){
		Vector3 tmpVector = mArea.transform.position;
		if(position.x > mArea.guiTexture.GetScreenRect().xMin && position.x < mArea.guiTexture.GetScreenRect().xMax && position.y > mArea.guiTexture.GetScreenRect().yMin && position.y < mArea.guiTexture.GetScreenRect().yMax){
			mArea.transform.position = tmpVector;
			return true;
		}else{
			mArea.transform.position = tmpVector;
			return false;
		}
	}

	/// <summary>
	/// Flow: chest → Scratch → middle → hasChest → middle → chest. unChest means the screen is
	/// closed.
	/// </summary>
	public enum GameState{
		Scratch,
		chest,
		unChest,
		hasChest,
		middle,
	}

	/// <summary>
	/// Callback types for the input helpers. Their bool results are not read there.
	/// </summary>
	private delegate bool PressMethod(GameObject button);
	private delegate bool ClickMethod(int index);
	private delegate bool NormalMethod(GameObject button);
	private delegate bool DragMethod(Vector2 startPos, int index);
	private delegate bool PressListMethod(GameObject button, Vector2 startPos);
}
