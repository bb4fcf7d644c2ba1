/*
 * Drives the character-select screen: four character cards that scroll by dragging, are selected
 * when available, or are bought through a confirm dialog, plus power and accuracy totals for the
 * current loadout. init builds the cards with peopleDisplayInit, totals the stats with
 * displaySkill and plays the appear animations. Each frame, Update turns the mouse button into a
 * phase (0 down, 1 held, 2 up). It handles input only while chestListen is listening, the top
 * message is idle and the state is choose, and routes it through buttonBehaviour or
 * arrowDragBehaviour to UI_Click, ArrowDrag and the press callbacks. n_disState gates the flow:
 * wait takes card input, buy takes only the dialog buttons, and lerp is set while movePeople
 * slides the row.
 */
using System;
using UnityEngine;

public class ChoosePeopleUI : MonoBehaviour {

	/// <summary>
	/// Horizontal drag, as a fraction of screen width, that scrolls the row by one card; on a
	/// 1000-pixel-wide screen that is 50 pixels.
	/// </summary>
	private const float MOVE_DIS = 0.05f;

	public GameObject powerProgress;
	public GameObject accProgress;
	public GameObject powerParent;
	public GameObject accParent;
	public GameObject levelParent;
	public GameObject skillObjParent;
	public GameObject peopleObjParent;
	public GameObject peopleBackgroundObjParent;
	public GameObject peopleChooseBackground;

	/// <summary>
	/// Sex index of the character offered in the buy dialog, set by buyPeople and read when BUY_OK
	/// is clicked.
	/// </summary>
	private int buyIndex;
	public GameObject buyObj;
	public GameObject buyOk;
	public GameObject buyBack;
	public GameObject buyNot;
	public GameObject buyParent;
	public GameObject sellType;

	public ChestListen chestListen;

	public CommonFunc commonFunc;
	public CT_Achievement ct_ach;
	public CommonMaster commonMaster;
	
	public Texture[] skillNumPic = new Texture[10];

	

	private int tmp;
	private int tmpPhase;

	public enum DisplayState{wait, buy, lerp};
	public enum buttonState{achievementDrag, click};

	/// <summary>
	/// When achievementDrag, inArea shifts and scales the tested object's position before the hit
	/// test; click tests it as it is.
	/// </summary>
	private buttonState g_buttonState;

	public enum gameState{choose, shop, skill, ach};
	public gameState g_gameState;
 
	public GameObject left;
	
	private GameObject[] peopleObj = new GameObject[4];
	public PeopleDisplay peopleDisplay;
	public CT_Audio ct_audio;
	public Texture[] peopleLockBakcPic = new Texture[2];

	public void setAudio(CT_Audio ct_audio) {
		this.ct_audio = ct_audio;
	}

	public void setObj(ChestListen chestListen, CommonFunc commonFunc, CT_Achievement ct_ach, CommonMaster commonMaster, PeopleDisplay peopleDisplay) {
		this.chestListen = chestListen;
		this.commonFunc = commonFunc;
		this.ct_ach = ct_ach;
		this.commonMaster = commonMaster;
		this.peopleDisplay = peopleDisplay;
	}

	/// <summary>
	/// Maps a card slot to a sex index and back: 0 and 3 stay, 1 and 2 swap. The mapping is its own
	/// inverse, so it also works the other way, e.g. translateSex(GameData.nowSexIndex) finds the
	/// card of the current character.
	/// </summary>
	public int translateSex(int i) {
		if (i == 0 || i == 3) {
			return i;
		}
		if (i == 1) {
			return 2;
		}
		return 1;
	}

	/// <summary>
	/// Builds a card only in an empty slot, so existing cards survive repeated calls; UI_Click
	/// destroys all four before calling it to refresh them. Cards sit 0.32 apart in x under
	/// peopleObjParent, which movePeople slides by the same step.
	/// </summary>
	private void peopleDisplayInit() {
		peopleIndex = 0;
		GameObject obj = Resources.Load("Gaming/Prefab/AllPeople") as GameObject;
		int sex = 0;
		GameData.getNowClothIndex();

		for (int i = 0; i < 4; i++) {
			if (peopleObj[i] == null) {
				sex = translateSex(i);

				peopleObj[i] = Instantiate(obj) as GameObject;
				commonFunc.wordDisplay(PowerUp.sex[sex].level + "", new Vector3(0.22f, 0.252f, 15f), peopleObj[i].GetComponent<AllPeoplePrefab>().notHasLevelParent, "AllPeople", 0.84f, 1.4556041f);
				peopleObj[i].transform.position = new Vector3(0.32f * i, 0f, 0f);

				// A card counts as available when the player's level reaches the character's level
				// or GameData.isLock reports that sex; otherwise its head is dimmed to alpha about
				// 0.24, it gets the locked background and its level text stays visible.
				if (AchievementName.nowLevel >= PowerUp.sex[sex].level || GameData.isLock(sex)) {
					peopleObj[i].GetComponent<AllPeoplePrefab>().back.guiTexture.texture = peopleLockBakcPic[0];
					peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.color = new Color(peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.color.r, peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.color.g, peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.color.b, 1f);
					peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.texture = headPic[i];
					peopleObj[i].GetComponent<AllPeoplePrefab>().notHasLevelParent.SetActiveRecursively(false);
					// Only the card of the current character shows the yichuan object, and
					// building that card plays voice 6.
					if (i == translateSex(GameData.nowSexIndex)) {
						peopleObj[i].GetComponent<AllPeoplePrefab>().yichuan.active = true;
						ct_audio.peopleVoice(6);
					} else {
						peopleObj[i].GetComponent<AllPeoplePrefab>().yichuan.active = false;
					}
				} else {
					peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.color = new Color(peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.color.r, peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.color.g, peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.color.b, 0.23529411764705882352941176470588f);
					peopleObj[i].GetComponent<AllPeoplePrefab>().people.guiTexture.texture = headPic[i];
					peopleObj[i].GetComponent<AllPeoplePrefab>().yichuan.active = false;
					peopleObj[i].GetComponent<AllPeoplePrefab>().back.guiTexture.texture = peopleLockBakcPic[1];
				}

				
				peopleObj[i].transform.parent = peopleObjParent.transform;
			}
		}
	}

	/// <summary>
	/// Order: cards, then stat totals, then appear animations. The buy dialog starts hidden and the
	/// state returns to choose, which Update requires before it handles any input.
	/// </summary>
	public void init() {
		peopleDisplayInit();

		displaySkill();

		commonMessageAppear();
		g_gameState = gameState.choose;

		buyObj.SetActiveRecursively(false);
	}

	public void commonMessageAppear() {
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		left.animation.Play("chooseRightAppear");
		peopleObjParent.animation.Play("choosePeopleRightAppear");
	}

	public void commonMessageDisappear() {
		left.animation.Play("chooseRightDisAppear");
		peopleObjParent.animation.Play("choosePeopleRightDisAppear");
	}

	public void hide() {
		skillObjParent.SetActiveRecursively(false);
		peopleObjParent.SetActiveRecursively(false);
		peopleBackgroundObjParent.SetActiveRecursively(false);
	}

	/// <summary>
	/// Tests bit index of AchievementName.sexCount: for index 2 the mask is 4, and a set bit
	/// returns false.
	/// </summary>
	public bool checkIsLock(int index) {
		int newCount = AchievementName.sexCount;
		int isok = 1 << (index);
		if ((isok & newCount) != 0) {
			return false;
		} 
		return true;
	}

	/// <summary>
	/// Adds power and accuracy from the cue (only when the cue index is zero or more), the current
	/// sex, cloth and glove, then from bought power-ups: indices 0 to 3 add to power and 9 to 12 to
	/// accuracy. A power-up with count 2 adds addCount[0] and addCount[1]. Both totals are drawn as
	/// bars against MAX_POWER and MAX_ACC and as numbers.
	/// </summary>
	public void displaySkill() {
		skillObjParent.SetActiveRecursively(true);

		int powerCount = 0;
		int accCount = 0;
		if (GameData.getNowCueIndex() >= 0) {
			powerCount += CueInfo.cueProperty[GameData.getNowCueIndex()].power;
			accCount += CueInfo.cueProperty[GameData.getNowCueIndex()].accury;
		}
		powerCount += GameData.getNowSexPower();
		accCount += GameData.getNowSexAcc();
		powerCount += ClothInfo.clothInfo[GameData.getNowClothIndex()].power;
		accCount += ClothInfo.clothInfo[GameData.getNowClothIndex()].accury;
		powerCount += GloveInfo.gloveInfo[GameData.getNowGloveIndex()].power;
		accCount += GloveInfo.gloveInfo[GameData.getNowGloveIndex()].acc;

		for (int i = 0; i < 4; i++) {
			tmp = getThisSkillCount(i);
			if (tmp != 0) {
				for (int j = 0; j < tmp; j++) {
					powerCount += PowerUp.powerUpProperty[i].addCount[j];
				}
			}
		}

		for (int i = 9; i < 13; i++) {
			tmp = getThisSkillCount(i);
			if (tmp != 0) {
				for (int j = 0; j < tmp; j++) {
					accCount += PowerUp.powerUpProperty[i].addCount[j];
				}
			}
		}

		commonFunc.skillPointDisplay(ref powerProgress, 105f, 20f, 5f, powerCount, PowerUp.MAX_POWER);
		
		
		commonFunc.skillPointDisplay(ref accProgress, 105f, 20f, 5f, accCount, PowerUp.MAX_ACC);

		commonFunc.wordDisplay(powerCount + "", new Vector3(0.85f, 0.24f, 15f), powerParent, "Default", 1f, 1f, true);
		commonFunc.wordDisplay(accCount + "", new Vector3(0.54f, 0.24f, 15f), accParent, "Default", 1f, 1f, true);


	}

	/// <summary>
	/// Indices 0–3, 6–7 and 9–12 read a shared value through GameData.getCount with width 4 and
	/// offsets 0, 4, 8 and 12 in turn. Indices 4, 5, 8 and 13 read their own fields, and any other
	/// index, negative ones included, returns bargainSkill.
	/// </summary>
	public int getThisSkillCount(int index) {
		int skillCount = 0;
		
		if (index >= 0 && index <= 3) {
			if (index == 0) {
				skillCount = GameData.getCount(AchievementName.powerSkill, 4, 0);
			} else if (index == 1) {
				skillCount = GameData.getCount(AchievementName.powerSkill, 4, 4);
			} else if (index == 2) {
				skillCount = GameData.getCount(AchievementName.powerSkill, 4, 8);
			} else {
				skillCount = GameData.getCount(AchievementName.powerSkill, 4, 12);
			}
		} else if (index == 4) {
			skillCount = AchievementName.geniusSkill;
		} else if (index == 5) {
			skillCount = AchievementName.cuteSkill;
		} else if (index >= 6 && index <= 7) {
			if (index == 6) {
				skillCount = GameData.getCount(AchievementName.foucsSkill, 4, 0);
			} else {
				skillCount = GameData.getCount(AchievementName.foucsSkill, 4, 4);
			}
		} else if (index == 8) {
			skillCount = AchievementName.charmSkill;
		} else if (index >= 9 && index <= 12) {
			if (index == 9) {
				skillCount = GameData.getCount(AchievementName.accSkill, 4, 0);
			} else if (index == 10) {
				skillCount = GameData.getCount(AchievementName.accSkill, 4, 4);
			} else if (index == 11) {
				skillCount = GameData.getCount(AchievementName.accSkill, 4, 8);
			} else {
				skillCount = GameData.getCount(AchievementName.accSkill, 4, 12);
			}
		} else if (index == 13) {
			skillCount = AchievementName.luckSkill;
		} else {
			skillCount = AchievementName.bargainSkill;
		}

		return skillCount;
	}

	/// <summary>
	/// True only on the choose screen with no dialog open and no slide in progress.
	/// </summary>
	public bool isCanChest() {
		if (g_gameState == gameState.choose && n_disState == DisplayState.wait) {
			return true;
		}
		
		return false;
	}
  
	// Update is called once per frame
	private void Update () {
		if (n_disState == DisplayState.lerp) {
			lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time - nowTime, lerpObj, lerpIndex);


           
		}

		// GetMouseButtonDown is checked before GetMouseButton because the button also reads as
		// held on the frame it goes down. Frames with no button activity return before any state
		// is touched.
		if (Input.GetMouseButtonDown(0)) {
			tmpPhase = 0;
		} else if (Input.GetMouseButtonUp(0)) {
			tmpPhase = 2;
		} else if (Input.GetMouseButton(0)) {
			tmpPhase = 1;
		} else {
			return;
		}

		if (!chestListen.startListen) {
			return;
		}

		if (commonMaster.upMessage.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait) {
			return;
		}


		if (g_gameState != gameState.choose) {
			return;
		}

		// There is no lerp case, so input is dropped while the row slides.
		switch (n_disState) {
			case DisplayState.wait:
				g_buttonState = buttonState.click;

				// The release clears the slip flag, so the slip it ends is taken from before.
				bool wasSlip = isSlip;
				arrowDragBehaviour(Input.mousePosition, tmpPhase, peopleChooseBackground, ref bannerButtonPressed[0], ListPress, ArrowDrag, noAnimationButtonUnpressed, Input.mousePosition.x, 0);
				// A drag past the slip threshold on the background cancels card clicks, so a swipe
				// that ends over a card does not select it.
				if (isSlip || wasSlip) {
					return;
				}
				// achievementDrag makes inArea remap each card's back before testing it. Only
				// cards peopleIndex to peopleIndex+2, the three in view, are tested. peopleIndex
				// stays 0 or 1, so i never passes 3, and their flags sit at bannerButtonPressed[1]
				// to [4].
				g_buttonState = buttonState.achievementDrag;
				for (int i = peopleIndex; i < peopleIndex + 3; i++) {
					buttonBehaviour(Input.mousePosition, tmpPhase, peopleObj[i].GetComponent<AllPeoplePrefab>().back, ref bannerButtonPressed[1 + i], bannerButtonPress, bannerButtonUnpressed, UI_Click, i);
				}

				break;

			case DisplayState.buy:
				g_buttonState = buttonState.click;
				buttonBehaviour(Input.mousePosition, tmpPhase, buyOk, ref bannerButtonPressed[10], bannerButtonPress, bannerButtonUnpressed, UI_Click, BUY_OK);
				buttonBehaviour(Input.mousePosition, tmpPhase, buyNot, ref bannerButtonPressed[11], bannerButtonPress, bannerButtonUnpressed, UI_Click, BUY_NOT);


				// Releasing outside the dialog backdrop acts as cancel.
				if (tmpPhase == 2) {
					if (!inArea(Input.mousePosition, buyBack)) {
						UI_Click(BUY_NOT);
					}
				}

				break;
		}
	}

	private delegate bool PressMethod(GameObject button);
	private delegate bool PressListMethod(GameObject button, float newX);
	private delegate bool DragMethod(float newX, int index);

	private delegate bool ClickMethod(int index);
	private delegate bool NormalMethod(GameObject button);

	/// <summary>
	/// Press fires once, on a down inside or when a held pointer enters the button. Click fires
	/// only on a release inside while pressed. Leaving while pressed resets the flag and calls
	/// normal, so sliding off and releasing outside does not click. The delegate return values are
	/// ignored.
	/// </summary>
	private void buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click, int index) {
		if (inArea(position, button)) {
			switch(phase) {
				case 0:
					if (!pressedFlag) {
						pressedFlag = true;
						press(button);
					}
					break;
			case 1:
					if (!pressedFlag) {
						pressedFlag = true;
						press(button);
					}
					break;
				case 2:
					if (pressedFlag) {
						pressedFlag = false;
						click(index);
					}
					break;
			}
		} else {
			if (pressedFlag) {
				pressedFlag = false;
				normal(button);
			}
		}
	}

	/// <summary>
	/// Negative, so they cannot clash with the card indices 0 to 3 passed to UI_Click.
	/// </summary>
	public const int BUY_OK = -10;
	public const int BUY_NOT = -11;

	/// <summary>
	/// Unlike buttonBehaviour, held input drags only if the press began inside the area. A release
	/// inside, or leaving the area, clears pressedFlag and isSlip; leaving also calls drag once
	/// more with the last x.
	/// </summary>
	private void arrowDragBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressListMethod press, DragMethod drag, NormalMethod normal, float newX, int index) {
		if (inArea(position, button)) {
			switch(phase) {
				case 0:
					if (!pressedFlag) {
						pressedFlag = true;
						press(button, newX);
					}
					break;
				case 1:
					if (pressedFlag) {
						pressedFlag = true;
						drag(newX, index);
					}
					
					break;
				case 2:
					if (pressedFlag) {
						isSlip = false;
						pressedFlag = false;
					}
					break;
			}
		} else {
			if (pressedFlag) {
				isSlip = false;
				pressedFlag = false;
				drag(newX, index);
			}
		}
	}

	/// <summary>
	/// Skips the sound and the pressed animation while the unpressed animation is still playing.
	/// </summary>
	private bool bannerButtonPress(GameObject button) {
		if (!button.animation.IsPlaying("button_banner_unpressed")) {
			ct_audio.playGuiPressed(2);
			button.animation.Play("button_banner_pressed");
		}
		return false;
	}

	private bool ListPress(GameObject button, float newX) {
		startPos = newX;
		return false;
	}

	private float startPos;

	/// <summary>
	/// Any drift over 2.5% of screen width from startPos marks a slip. Passing MOVE_DIS scrolls one
	/// card and restarts from the current x, and clearing bannerButtonPressed[0] stops further
	/// drags until a new press. Example: width 1000, startPos 600, newX 540 gives (600-540)/1000 =
	/// 0.06 &gt; 0.05, so movePeople(1) runs.
	/// </summary>
	private bool ArrowDrag(float newX, int index) {
		if (Mathf.Abs((newX - startPos) / Screen.width) > 0.025f) {
			isSlip = true;
		}

		if ((startPos - newX) / Screen.width > MOVE_DIS) {
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);

			movePeople(1);
			startPos = newX;
			bannerButtonPressed[0] = false;
		}
		if ((-startPos + newX) / Screen.width > MOVE_DIS) {
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
			movePeople(-1);
			startPos = newX;
			bannerButtonPressed[0] = false;
		}
		return false;
	}

	private bool bannerButtonUnpressed(GameObject button) {
		button.animation.Play("button_banner_unpressed");
		return true;
	}

	private bool noAnimationButtonUnpressed(GameObject button) {
		return false;
	}

	/// <summary>
	/// Slots: 0 is the background drag, 1 to 4 the cards, 10 and 11 the buy buttons.
	/// </summary>
	private bool[] bannerButtonPressed = new bool[40];
	private int lerpIndex;

	/// <summary>
	/// Leftmost visible card. movePeople keeps it at 0 or 1, so three of the four cards show.
	/// </summary>
	private int peopleIndex;

	public DisplayState n_disState;
	/// <summary>
	/// State restored by lerpAnimation when a slide ends.
	/// </summary>
	private DisplayState n_resumeState;

	private bool isSlip;

	/// <summary>
	/// In wait, index is a card slot. An available card becomes current, with the marker,
	/// achievements, master and stats updated; clicking the current one returns false and changes
	/// nothing. An unavailable card opens the buy dialog. Outside wait, BUY_OK tries the purchase
	/// and any other index closes the dialog.
	/// </summary>
	private bool UI_Click(int index) {
		if (n_disState == DisplayState.wait) {
			peopleObj[index].GetComponent<AllPeoplePrefab>().back.animation.Play("button_banner_unpressed");
			if (AchievementName.nowLevel >= PowerUp.sex[translateSex(index)].level || GameData.isLock(translateSex(index))) {
				int sex = translateSex(index);
				if (GameData.nowSexIndex == sex) {
					return false;
				}
				peopleObj[translateSex(GameData.nowSexIndex)].GetComponent<AllPeoplePrefab>().yichuan.active = false;
				peopleObj[index].GetComponent<AllPeoplePrefab>().yichuan.active = true;
				GameData.nowSexIndex = sex;
				ct_ach.nowLockSet("sex", sex, 0, 0, false);
				commonMaster.peopleChoose();
				ct_audio.peopleVoice(6);

				displaySkill();

			} else {
				buyPeople(translateSex(index));
			}
			
		} else if (index == BUY_OK) {
			// Price is 50 per missing level: character level 10 at player level 7 costs (10-7)*50
			// = 150. The price is checked, shown as a change, deducted and saved under nowMoney
			// before the character is unlocked and made current. A short balance opens the
			// add-money message instead, and the dialog closes either way.
			if (AchievementName.nowMoney - (PowerUp.sex[buyIndex].level - AchievementName.nowLevel) * 50 >= 0) {
				commonMaster.moneyChangeDisplay(AchievementName.nowMoney, -(PowerUp.sex[buyIndex].level - AchievementName.nowLevel) * 50);
				AchievementName.nowMoney -= (PowerUp.sex[buyIndex].level - AchievementName.nowLevel) * 50;

				FileStorage.setInt("nowMoney", AchievementName.nowMoney);
				ct_ach.lockType("sex", buyIndex, 0, 0);
				ct_ach.nowLockSet("sex", buyIndex, 0, 0, false);
				GameData.nowSexIndex = buyIndex;
				commonMaster.peopleChoose();
				ct_audio.peopleVoice(6);

				displaySkill();

			// DestroyImmediate is used so the slots read as null right away. peopleDisplayInit
			// only rebuilds null slots, so all four are rebuilt with fresh lock visuals.
			for (int i = 0; i < 4; i++) {
					DestroyImmediate(peopleObj[i]);
				}
				peopleDisplayInit();

			} else {
				commonMaster.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
			}
			buyHide();
		} else {
			buyHide();
		}

		return true;
	}

	private void buyHide() {
		n_disState = DisplayState.wait;
		buyObj.SetActiveRecursively(false);
	}

	/// <summary>
	/// Children of buyParent whose name contains "Game" are destroyed before the two text lines are
	/// drawn again; Destroy takes effect at the end of the frame. The shown cost uses the same
	/// formula as BUY_OK.
	/// </summary>
	private void buyPeople(int index) {
		buyIndex = index;
		n_disState = DisplayState.buy;

		buyObj.SetActiveRecursively(true);

		foreach (Transform obj in buyParent.GetComponentsInChildren<Transform>()) {
			if (obj.name.Contains("Game")) {
				Destroy(obj.gameObject);
			}
		}

		string word = "unlock now";

		commonFunc.wordDisplay(word, new Vector3(0.36f, 0.595f, 20), buyParent, "Setting");
		word = "cost : " + (PowerUp.sex[buyIndex].level - AchievementName.nowLevel) * 50;
		commonFunc.wordDisplay(word, new Vector3(0.36f, 0.54f, 20), buyParent, "Setting");
		sellType.transform.position = new Vector3(0.534f, 0.535f, 16f);
	}

	/// <summary>
	/// Hit test against the object's GUITexture screen rect with strict bounds. In achievementDrag
	/// mode the position is first scaled and offset, so x 0.32 becomes 0.32*0.687+0.282 = 0.50184.
	/// The original position is restored on both return paths, so the change does not outlast this
	/// call.
	/// </summary>
	public bool inArea(Vector2 position, GameObject mArea) {
		Vector3 change = mArea.transform.position;
		if (g_buttonState == buttonState.achievementDrag) {
			mArea.transform.position = new Vector3(mArea.transform.position.x * 0.687f + 0.282f, mArea.transform.position.y * 0.485f + 0.3f, mArea.transform.position.z);
		} 
		if ((position.x > mArea.guiTexture.GetScreenRect().xMin) && (position.x < mArea.guiTexture.GetScreenRect().xMax) && (position.y > mArea.guiTexture.GetScreenRect().yMin) && (position.y < mArea.guiTexture.GetScreenRect().yMax)) {
			mArea.transform.position = change;
			return true;
		}
		mArea.transform.position = change;
		return false;
	}

	/// <summary>
	/// Slides peopleObjParent one card (0.32) against dir over 0.2 s and updates peopleIndex. At an
	/// end (index 0 moving -1, or index 1 moving +1) the index stays put and a bounce runs instead:
	/// 0.4 of a card over 0.1 s with lerpIndex -1, which lerpAnimation then reverses.
	/// </summary>
	public void movePeople(int dir) {
		n_resumeState = n_disState;
		lerpObj = peopleObjParent;
		lerpStart = lerpObj.transform.position;

		if ((peopleIndex == 0 && dir == -1) || (peopleIndex == 1 && dir == 1)) {
			lerpEnd = lerpObj.transform.position - new Vector3(dir * 0.4f * 0.32f, 0f, 0f);
			lerpTime = 0.1f;
			lerpIndex = -1;
		} else {
			
			peopleIndex += dir;

			
			lerpEnd = lerpObj.transform.position - new Vector3(dir * 0.32f, 0f, 0f);
			lerpTime = 0.2f;
			lerpIndex = 1;
		}
		
		nowTime = Time.time;

		lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time - nowTime, lerpObj, lerpIndex);
	}

	private Vector3 lerpStart;
	private Vector3 lerpEnd;
	private float lerpTime;
	private float nowTime;
	private GameObject lerpObj;

	/// <summary>
	/// Moves linearly from start to end by elapsed/lerpTime, clamped at 1 once elapsed reaches
	/// lerpTime; until then the state stays lerp. At the end, index 1 restores n_resumeState and
	/// clears isSlip. Index -1 swaps lerpStart and lerpEnd, restarts the clock and switches to
	/// index 1, so the following Updates move back over the same lerpTime. The clamped call still
	/// places the object at end.
	/// </summary>
	public void lerpAnimation(Vector3 start, Vector3 end, float lerpTime, float startTime, GameObject obj, int index) {
		if (lerpTime <= startTime) {
			startTime = lerpTime;
			if (index == 1) {
				n_disState = n_resumeState;
				isSlip = false;
			} else {
				lerpIndex = 1;
				nowTime = Time.time;

				Vector3 tmp = lerpStart;
				lerpStart = lerpEnd;
				lerpEnd = tmp;
			}
		} else {
			n_disState = DisplayState.lerp;
		}
		
		obj.transform.position = (end - start) * startTime / (lerpTime) + start;
	}

	


	/// <summary>
	/// Head textures indexed by card slot, not by sex.
	/// </summary>
	public Texture[] headPic = new Texture[4];
}
