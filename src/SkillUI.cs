/*
 * Drives the skill screen: fifteen skill icons joined by arrows, a description panel for upgrading
 * one skill, and a dialog that resets all skill points for cash. Update turns the mouse state into
 * a phase and, only while chestListen is listening, the screen is in skill state and the
 * up-message is idle, passes icons or panel buttons to buttonBehaviour, which calls UI_Click on
 * release. n_disState decides which buttons are live, and middle_nouse is a short gap with none.
 * Skill levels live in static AchievementName fields and are saved through FileStorage when
 * changed. displaySkill redraws every icon from those fields.
 */
using System;
using UnityEngine;

public class SkillUI : MonoBehaviour {

	/// <summary>
	/// Only the skill value is handled: Update returns at once for any other state.
	/// </summary>
	public enum GameState
	{
		shop,
		skill,
		achievement,
		choose,
	}

	/// <summary>
	/// wait has the icon grid live, destribe has the skill panel open, xidian has the reset dialog
	/// open, and middle_nouse matches no case in Update, so all input is ignored.
	/// </summary>
	public enum DisplayState
	{
		wait,
		destribe,
		middle_nouse,
		xidian
	}

	public GameObject skillPrefab,skillParent;
	private int tmp;
	/// <summary>
	/// Three looks for an icon background, chosen in displaySkill: index 0 locked, 1 available but
	/// not bought, 2 bought.
	/// </summary>
	public Texture[] backgroundPic=new Texture[3];
	
	/// <summary>
	/// Three textures per skill, so skill k uses entries k*3, k*3+1 and k*3+2 with the same meaning
	/// as backgroundPic; for example, skill 4 uses 12, 13 and 14.
	/// </summary>
	public Texture[] skillPic=new Texture[45];
	public GameObject[] backgouundObj=new GameObject[15];
	/// <summary>
	/// Filled lazily by displaySkill, one instantiated prefab per icon; getThisSkillCount writes
	/// its level number into these, so it needs them to exist first.
	/// </summary>
	private GameObject[] skillDetail=new GameObject[15];
	public GameObject skillObjParent,
					  destribeObj,
					  destribeText1,
					  destribeText2,
				  	  destribePic,
				 	  destribeUpgrade;

	public GameObject destribeBackground1,
					  destribeBackground2,skillPointObj;

	public GameObject[] arrow=new GameObject[10];
	public Texture[] arrowPic=new Texture[6];

	public Texture[] skillNumPic=new Texture[10];
	public Texture[] numBackgroundPic=new Texture[2];

	/// <summary>
	/// Maps a skill index to the arrow it colours, or -1 when that skill has no arrow; filled by
	/// arrayInit.
	/// </summary>
	private int[] skillPointArrow=new int[15];
	/// <summary>
	/// Shape of each arrow: arrowPic holds a pair per shape, with the dim texture at shape*2 and
	/// the lit one at shape*2+1.
	/// </summary>
	private int[] arrowSharp=new int[10];
	/// <summary>
	/// Upgrade mode per skill: 2 means the skill is at level 4, 0 means an upgrade spends a skill
	/// point, and 1 means it costs cash (the crash field).
	/// </summary>
	private int[] skillCanUpgrade=new int[15];
	public Texture[] destribeSignPic=new Texture[15];
	public ChestListen chestListen;
	public CommonFunc commonFunc;
	public CommonMaster commonMaster;
	public GameState n_gameState;
	public DisplayState n_disState;
	public Texture[] commonNum=new Texture[10];
	public Texture[] upgragePic=new Texture[2];
	public GameObject xidian;
	/// <summary>
	/// Skill whose panel is open. It stays -1 until the first icon click and is read only in the
	/// destribe state.
	/// </summary>
	private int upgradeSkillIndex=-1;
	public Texture[] signPic=new Texture[2];
	
	/// <summary>
	/// Negative so these button ids can never clash with the skill indices 0 to 14 that UI_Click
	/// also receives.
	/// </summary>
	public const int XIDIAN_BUTTON=-8,UPGRADE_BUTTON=-7;
	private const float MOVE_DIS=0.01f;
	public const int XIDIAN_OK=-9;
	/// <summary>
	/// Pressed flags kept across frames. Icons use slots 3 to 17, the upgrade button 20, the reset
	/// icon 21 and the reset OK button 22.
	/// </summary>
	private bool[] bannerButtonPressed=new bool[50]; 

	delegate bool NormalMethod(GameObject button);
	delegate bool PressMethod(GameObject button);
	delegate bool PressListMethod(GameObject button,float newX);
	delegate bool ClickMethod(int index);
	delegate bool DragMethod(float newX);

	
	// Use this for initialization
	void Start () {
		
		arrayInit();
	}

	/// <summary>
	/// Must run before displaySkill, which indexes arrow and arrowPic through these two tables.
	/// </summary>
	void arrayInit()
	{
		skillPointArrow[0]=-1;
		skillPointArrow[1]=0;
		skillPointArrow[2]=1;
		skillPointArrow[3]=2;
		skillPointArrow[4]=-1;
		skillPointArrow[5]=3;
		skillPointArrow[6]=4;
		skillPointArrow[7]=5;
		skillPointArrow[8]=-1;
		skillPointArrow[9]=-1;
		skillPointArrow[10]=6;
		skillPointArrow[11]=7;
		skillPointArrow[12]=8;
		skillPointArrow[13]=-1;
		skillPointArrow[14]=9;
		
		arrowSharp[0]=0;
		arrowSharp[1]=1;
		arrowSharp[2]=1;
		arrowSharp[3]=1;
		arrowSharp[4]=2;
		arrowSharp[5]=1;
		arrowSharp[6]=0;
		arrowSharp[7]=1;
		arrowSharp[8]=1;
		arrowSharp[9]=1;
	}


 	
	public CT_Audio ct_audio;
	public GameObject right;
	public GameObject gray;
	public GameObject okButton;
	public GameObject xidianDestribe,extraCrash;
	/// <summary>
	/// Cash price set by UI_Click when a panel opens in cash mode, then charged by the upgrade
	/// button.
	/// </summary>
	public int crash;

	public void setAudio(CT_Audio ct_audio)
	{
		this.ct_audio = ct_audio;
	}
	
	
	public void setObj(ChestListen chestListen,CommonFunc commonFunc,CommonMaster commonMaster)
	{
		this.chestListen=chestListen;
		this.commonFunc=commonFunc;
		this.commonMaster=commonMaster;
	}

	/// <summary>
	/// Puts the screen in skill state with no panel open, then draws it. The tables are refilled
	/// first because displaySkill reads them.
	/// </summary>
	public void  init()
	{
		arrayInit();
		n_disState=DisplayState.wait;
		n_gameState=GameState.skill;
		commonMessageAppear();
		displaySkill();
		gray.SetActive(false);
		extraCrash.SetActive(false);
	}

	public void commonMessageAppear()
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		right.animation.Play("AchRightAppear");
	}
	public void commonMessageDisappear()
	{
		right.animation.Play("AchRightDisAppear");
	}
	
	/// <summary>
	/// True only while the skill grid is showing with no panel or dialog open.
	/// </summary>
	public bool isCanChest()
	{
		if(n_gameState==GameState.skill&&n_disState==DisplayState.wait)
			{
				return true;
			}

			return false;
		
	}
	int tmpPhase;
	// Update is called once per frame
	void Update () {

		// Phase 0 is the press frame, 1 is while held and 2 is the release frame. Frames with no
		// mouse activity end here, before any other checks.
		if (Input.GetMouseButtonDown(0))
			tmpPhase=0;
		else if (Input.GetMouseButtonUp(0))
			tmpPhase=2;
		else if (Input.GetMouseButton(0))
			tmpPhase=1;
		else
			return;

		// Input is dropped while chestListen is not listening, on other screens, or while the
		// up-message is busy.
		if(!chestListen.startListen)
			return;
				
		if(n_gameState!=GameState.skill)
			return;

		
		if(commonMaster.upMessage.GetComponent<UpMessageDisplay>().g_state!=UpMessageDisplay.State.wait)
			return;

		switch(n_disState)
		{
			case DisplayState.wait:
				// Each icon i carries its own pressed flag, so press, drag-out and release are
				// tracked per icon.
				for(int i=0;i<15;i++)
				{
					buttonBehaviour(Input.mousePosition,tmpPhase,backgouundObj[i],ref bannerButtonPressed[3+i],
										new PressMethod(iconButtonPress),new NormalMethod(iconButtonUnpressed),new ClickMethod(UI_Click),
										i);
				}

				buttonBehaviour(Input.mousePosition,tmpPhase,xidian,ref bannerButtonPressed[3+18],
										new PressMethod(iconButtonPress),new NormalMethod(iconButtonUnpressed),new ClickMethod(UI_Click),
										XIDIAN_BUTTON);
	
			break;

			case DisplayState.destribe:

				// A skill already at level 4 gets no live upgrade button.
				if(skillCanUpgrade[upgradeSkillIndex]!=2)
					buttonBehaviour(Input.mousePosition,tmpPhase,destribeUpgrade,ref bannerButtonPressed[3+17],
									new PressMethod(bannerButtonPress),new NormalMethod(bannerButtonUnpressed),
									new ClickMethod(UI_Click),UPGRADE_BUTTON);
				// A release outside the panel background closes it. middle_nouse then blocks all
				// buttons for 0.2 seconds before destribeToWait restores the grid.
				if(tmpPhase==2)
				{
					if(!inArea(Input.mousePosition,destribeBackground1))
						{
							gray.active=false;
							destribeObj.SetActiveRecursively(false);
							n_disState=DisplayState.middle_nouse;
							displaySkill();
							Invoke("destribeToWait",0.2f);
						}
				}
			break;

			case DisplayState.xidian:
				// Same pattern for the reset dialog: the OK button is live, and a release outside
				// the background hides the dialog.
				buttonBehaviour(Input.mousePosition,tmpPhase,okButton,ref bannerButtonPressed[3+19],
									new PressMethod(bannerButtonPress),new NormalMethod(bannerButtonUnpressed),
									new ClickMethod(UI_Click),XIDIAN_OK);
				if(tmpPhase==2)
				{
					if(!inArea(Input.mousePosition,destribeBackground1))
					{
						hideClearPointDisplay();
					}
				}
			break;
		}
	}

	// Ends only the short pause it was set for: a panel opened meanwhile keeps its state.
	private void destribeToWait()
	{
		if(n_disState==DisplayState.middle_nouse)
		{
			n_disState=DisplayState.wait;
		}
	}
	/**   这是一个很好的按钮驱动程序
	 * 
	 * @param position 位置
	 * @param phase 就是那三种状态
	 */	
	void buttonBehaviour(Vector2 position,int phase,GameObject button,ref bool pressedFlag,
						 PressMethod press,NormalMethod normal,ClickMethod click,int index)
	{
		// Press plays the press look once when the pointer goes down on the button or slides onto
		// it while held. A click fires only on a release over the button after such a press.
		// Sliding off clears the flag and plays the normal look, so that gesture gives no click.
		if(inArea(position,button))
		{
		
			switch(phase)
			{
				case 0:						
						if(!pressedFlag)
						{
							pressedFlag=true;
							press(button);
						}
					break;

				case 1:							
						if(!pressedFlag)
						{
							pressedFlag=true;
							press(button);
						}
						
						break;

				case 2:				
						if(pressedFlag)
						{
							pressedFlag=false;
							click(index);
						}
												
						break;
			}
		}
		else
		{
			if(pressedFlag)
			{
				pressedFlag=false;
				normal(button);
			}
		}
	}
	
	/// <summary>
	/// Unlike buttonBehaviour, phase 1 calls drag only after a press started on this button, and
	/// release clears the flag without a click.
	/// </summary>
	void arrowDragBehaviour(Vector2 position,int phase,GameObject button,ref bool pressedFlag,
						 PressListMethod press,DragMethod drag,NormalMethod normal,float newX)
	{
		if(inArea(position,button))
		{
		
			switch(phase)
			{
				case 0:						
						if(!pressedFlag)
						{
							pressedFlag=true;
							press(button,newX);
						}
						break;

				case 1:							
						if(pressedFlag)
						{
							pressedFlag=true;
							drag(newX);
						}
						
						break;

				case 2:				
						if(pressedFlag)
						{
							pressedFlag=false;
						}
												
						break;
			}
		}
		else
		{
			if(pressedFlag)
			{
				pressedFlag=false;
				normal(button);
			}
		}
	}

	bool noAnimationButtonPress(GameObject button)
	{
		return false;
	}

	/// <summary>
	/// The press sound and animation are skipped while the unpressed animation is still playing.
	/// </summary>
	bool bannerButtonPress(GameObject button)
	{
		if(!button.animation.IsPlaying("button_banner_unpressed"))
		{
			ct_audio.playGuiPressed(1);
			button.animation.Play("button_banner_pressed");
		}
		
	
		return false;
	}
	bool iconButtonPress(GameObject button)
	{
		if(!button.animation.IsPlaying("button_icon_unpressed"))
		{
			ct_audio.playGuiPressed(0);
			button.animation.Play("button_icon_pressed");
		}
		return false;
	}
	float startPos;
	bool ListPress(GameObject button,float newX)
	{
		startPos=newX;
		return false;
	}
	bool ArrowDrag(float newX)
	{
		return false;
	}

	bool bannerButtonUnpressed(GameObject button)
	{
		button.animation.Play("button_banner_unpressed");
		return true;
	}

	bool iconButtonUnpressed(GameObject button)
	{
		button.animation.Play("button_icon_unpressed");
		return true;
	}
	
	bool noAnimationButtonUnpressed(GameObject button)
	{	
		return true;
	}

	/// <summary>
	/// Ids 0 to 14 open a skill panel, UPGRADE_BUTTON buys a level for the open skill,
	/// XIDIAN_BUTTON opens the reset dialog and XIDIAN_OK confirms it.
	/// </summary>
	bool UI_Click(int index)
	{

		if(index>=0&&index<=14)
		{
			backgouundObj[index].animation.Play("button_icon_unpressed");
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_DIOLOG);

			n_disState=DisplayState.destribe;
			destribeObj.SetActiveRecursively(true);		

			destribePic.guiTexture.texture=destribeSignPic[index];
			destribeText1.active=false;
			destribeText2.active=false;
			// Child objects whose names contain "Game" are removed from destribeObj before the new
			// text lines are drawn into it.
			foreach(Transform t in destribeObj.GetComponentsInChildren<Transform>())
			{
					if(t.name.Contains("Game"))
					{
						DestroyImmediate(t.gameObject);
					}
			}

			// The description is split on '|' and each part becomes its own line, 0.06 lower than
			// the last: y = 0.65, 0.59, 0.53 and so on.
			char[] separator={'|'};
			string destribeText=PowerUp.powerUpProperty[index].destribe;
			string[] destribeList=destribeText.Split(separator);
			for(int i=0;i<destribeList.Length;i++)
			{
				commonFunc.wordDisplay(destribeList[i].ToUpper(),new Vector3(0.38f,0.65f-i*0.06f,17),destribeObj,"GuiModel");
			}

			if(skillCanUpgrade[index]==2)
			{
				destribeUpgrade.guiTexture.texture=upgragePic[1];
				extraCrash.active=false;
			}
			else if(skillCanUpgrade[index]==1||AchievementName.skillCount<1)
			{
				// This branch is also taken when there are no skill points left, which turns a
				// point-priced skill into a cash-priced one.
				skillCanUpgrade[index]=1;
				destribeUpgrade.guiTexture.texture=upgragePic[0];
				// Price from how far the player's level is from the skill's level. If times is 0
				// or more the price is 200. If the level is 3 and the skill needs 5, then times =
				// -2 and the price is 150 + 10 = 160.
				int times=AchievementName.nowLevel-PowerUp.powerUpProperty[index].level;
				if(times>=0)
				{
					crash=200;
				}
				
				else
				{
					crash=150-times*5;
				}
				
				destribeText=crash+"       to upgrade now.";
				commonFunc.wordDisplay(destribeText.ToUpper(),new Vector3(0.31f,0.49f,17),destribeObj,"GuiModel",0.75f,1f);
				extraCrash.active=true;
				
			}
			else
			{
				skillCanUpgrade[index]=0;
				extraCrash.active=false;
				destribeUpgrade.guiTexture.texture=upgragePic[0];
			}
			// getThisSkillCount also refreshes this skill's level badge while returning the level
			// for the text.
			destribeText="skill level: "+getThisSkillCount(index)+"/4";
			commonFunc.wordDisplay(destribeText.ToUpper(),new Vector3(0.3f,0.395f,17),destribeObj,"GuiModel");
			// Remembered so the upgrade button and Update know which skill the panel shows.
			upgradeSkillIndex=index;
			gray.SetActive(true);
			
		}
		else if(index==UPGRADE_BUTTON)
		{
			
			// Upgrade flow: if the level is already above 3, the skill is marked maxed and the
			// method returns with the panel still open. Point mode needs at least one skill point
			// and returns without change if there is none. Cash mode needs nowMoney of at least
			// crash.
			if(skillCanUpgrade[upgradeSkillIndex]!=2)
			{
		
				int tmp=getThisSkillCount(upgradeSkillIndex);
				
				if(tmp>3)
				{
					skillCanUpgrade[upgradeSkillIndex]=2;
					return false ;
				}
				
				
	 			// Mode 0 spends one skill point. Both the point count and the new level are saved.
	 			if(skillCanUpgrade[upgradeSkillIndex]==0)
				{
					
					if(AchievementName.skillCount<1)
					{
						
						return false;
					}
					
					tmp++;
					AchievementName.skillCount--;
					FileStorage.setInt("skillCount",AchievementName.skillCount);
					setThisSkillCount(tmp,upgradeSkillIndex);
					
				}
				else if(AchievementName.nowMoney>=crash)
				{	
					// The cash is taken and saved before the level is raised, and a report string
					// with the new balance is sent through Platform.
					AchievementName.nowMoney-=crash;
					FileStorage.setInt("nowMoney",AchievementName.nowMoney);
					commonMaster.upMessage.GetComponent<UpMessageDisplay>().displayUpMessage();
					tmp=tmp+1;
					setThisSkillCount(tmp,upgradeSkillIndex);
					Platform.flurrySend("skill up"+AchievementName.nowMoney);
				}
				else
				{
					// Not enough cash: the up-message component is sent the same -4 click that the
					// reset dialog uses when cash is short.
					commonMaster.upMessage.GetComponent<UpMessageDisplay>().UI_Click(-4);
				}
				 
				// The panel closes after the upgrade or the cash-short message, and displaySkill
				// then redraws the grid with the new level.
				gray.SetActive(false);
				destribeObj.SetActiveRecursively(false);
				n_disState=DisplayState.middle_nouse;
				Invoke("destribeToWait",0.2f);
				displaySkill();
				GameData.setOtherSkill();
 		
			}

			n_disState=DisplayState.wait;
		}
		else if(index==XIDIAN_BUTTON)
		{
			// Opening the reset dialog switches to the xidian state, so the icons stop responding.
			xidian.animation.Play("button_icon_unpressed");
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_DIOLOG);
			
			clearPointDisplay();
			
		}
		else if(index==XIDIAN_OK)
		{
			okButton.animation.Play("button_banner_unpressed");
			buttonToClearPoint();
		}


		return true;
	}	
	
	
	
	/// <summary>
	/// Hit test against the GUITexture's screen rectangle. The comparisons are strict, so a point
	/// on the edge counts as outside.
	/// </summary>
	public bool inArea(Vector2 position,GameObject mArea)
	{
		Vector3 oldPosition=mArea.transform.position;
		if(position.x>mArea.guiTexture.GetScreenRect().xMin&&position.x<mArea.guiTexture.GetScreenRect().xMax&&
				position.y>mArea.guiTexture.GetScreenRect().yMin&&position.y<mArea.guiTexture.GetScreenRect().yMax)
		{		

			mArea.transform.position=oldPosition;
			return true;
		}
		mArea.transform.position=oldPosition;
		return false;
	}
	
	/// <summary>
	/// The three prompt lines go into xidianDestribe at y 0.635, 0.585 and 0.51.
	/// hideClearPointDisplay removes them again.
	/// </summary>
	public void clearPointDisplay()
	{
		n_disState=DisplayState.xidian;
		destribeBackground1.SetActive(true);
		destribeBackground2.SetActive(true);
		gray.SetActive(true);
		okButton.SetActive(true);
		string destribeText="would you like to reset your";
		commonFunc.wordDisplay(destribeText.ToUpper(),new Vector3(0.3f,0.635f,17),xidianDestribe,"GuiModel",0.75f,1f);
		destribeText="skill points ?";
		commonFunc.wordDisplay(destribeText.ToUpper(),new Vector3(0.3f,0.585f,17),xidianDestribe,"GuiModel",0.75f,1f);	
		destribeText="cost : "+300+" cash.";
		commonFunc.wordDisplay(destribeText.ToUpper(),new Vector3(0.3f,0.51f,17),xidianDestribe,"GuiModel",0.75f,1f);	
		
	}
	
	/// <summary>
	/// Same 0.2-second input gap as closing the skill panel, then the dialog pieces are hidden and
	/// their text children removed.
	/// </summary>
	public void hideClearPointDisplay()
	{
		n_disState=DisplayState.middle_nouse;
		Invoke("destribeToWait",0.2f);
		destribeBackground1.SetActive(false);
		destribeBackground2.SetActive(false);
		gray.SetActive(false);
		okButton.SetActive(false);
		foreach(Transform t in xidianDestribe.GetComponentsInChildren<Transform>())
			{
					if(t.name.Contains("Game"))
					{
						DestroyImmediate(t.gameObject);
					}
			}
	}


	
	public void buttonToClearPoint()
	{
		hideClearPointDisplay();;
		// Requires 300 cash. The dialog was hidden first, so it closes whichever way this goes.
		if(AchievementName.nowMoney>=300)
		{
			// The message gets the balance before the 300 is taken off.
			commonMaster.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(-300,AchievementName.nowMoney,"money");
			AchievementName.nowMoney-=300;
			FileStorage.setInt("nowMoney",AchievementName.nowMoney);
			sureToClearPoint();
		}
		else
		{
			commonMaster.upMessage.GetComponent<UpMessageDisplay>().UI_Click(-4);
		}
	}

	/// <summary>
	/// Resets every skill to zero and gives back one skill point per player level, saving each
	/// value before the grid is redrawn.
	/// </summary>
	public void sureToClearPoint()
	{
		AchievementName.skillCount=AchievementName.nowLevel;
		FileStorage.setInt("skillCount",AchievementName.skillCount);
		AchievementName.powerSkill=0;
		AchievementName.accSkill=0;
		AchievementName.luckSkill=0;
		AchievementName.bargainSkill=0;
		AchievementName.geniusSkill=0;
		AchievementName.cuteSkill=0;
		AchievementName.charmSkill=0;
		AchievementName.foucsSkill=0;
		FileStorage.setInt("powerSkill",AchievementName.powerSkill);
		FileStorage.setInt("accSkill",AchievementName.accSkill);
		FileStorage.setInt("luckSkill",AchievementName.luckSkill);
		FileStorage.setInt("bargainSkill",AchievementName.bargainSkill);
		FileStorage.setInt("geniusSkill",AchievementName.geniusSkill);
		FileStorage.setInt("cuteSkill",AchievementName.cuteSkill);
		FileStorage.setInt("charmSkill",AchievementName.charmSkill);
		FileStorage.setInt("foucsSkill",AchievementName.foucsSkill);
		displaySkill();
		GameData.setOtherSkill();
	}
	
	public void hideSkill()
	{
		skillObjParent.SetActiveRecursively(false);
		destribeObj.SetActiveRecursively(false);
		skillPointObj.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// For each of the 15 icons, picks the background and picture, the upgrade mode and a tmp value
	/// for its arrow: 0 when locked, 1 when available, 2 when bought. The skill-point count is
	/// drawn last.
	/// </summary>
	public void displaySkill()
	{
		okButton.SetActive(false);
		skillObjParent.SetActiveRecursively(true);
		destribeObj.SetActiveRecursively(false);
		for(int k=0;k<15;k++)
		{
			// Detail prefabs are created once, placed 1 unit further along z than their icon, and
			// reused on later redraws.
			if(skillDetail[k]==null)
			{
				skillDetail[k]=Instantiate(skillPrefab) as GameObject;
				skillDetail[k].transform.position=backgouundObj[k].transform.position
					+new Vector3(0,0,1);
				skillDetail[k].transform.parent=skillParent.transform;
			}
			
			// If the player's level is below the skill's level, the skill shows as locked unless
			// it was bought already. Its arrow stays dim either way, since tmp is 0.
			if(AchievementName.nowLevel<PowerUp.powerUpProperty[k].level)
			{
				backgouundObj[k].guiTexture.texture=backgroundPic[0];
				skillDetail[k].GetComponent<SkillDetailPrefab>().pic.guiTexture.texture=skillPic[k*3];
				tmp=0;
				if(checkThisSkillIsBuy(k))
				{
					if(getThisSkillCount(k)==4)
					{
						skillCanUpgrade[k]=2;
					}
					else
					{
						skillCanUpgrade[k]=1;
					}
					backgouundObj[k].guiTexture.texture=backgroundPic[2];
					skillDetail[k].GetComponent<SkillDetailPrefab>().pic.guiTexture.texture=skillPic[k*3+2];
				}
				else
				{
					skillCanUpgrade[k]=1;
					skillDetail[k].GetComponent<SkillDetailPrefab>().back.SetActive(false);
					skillDetail[k].GetComponent<SkillDetailPrefab>().num.SetActive(false);
					backgouundObj[k].guiTexture.texture=backgroundPic[0];
					skillDetail[k].GetComponent<SkillDetailPrefab>().pic.guiTexture.texture=skillPic[k*3];
				}
			}
			else if(checkThisSkillCanBuy(k))
			{
				// Prerequisites are met here. A bought skill shows mode 0 when points remain, and
				// an unbought one shows mode 0 whenever any point remains.
				if(checkThisSkillIsBuy(k))
				{
					//已经购买买过该技能
					if(getThisSkillCount(k)==4)
					{
						skillCanUpgrade[k]=2;
					}
					else if(AchievementName.skillCount>0)
					{
						skillCanUpgrade[k]=0;
					}
					else
						skillCanUpgrade[k]=1;
					

					backgouundObj[k].guiTexture.texture=backgroundPic[2];
					skillDetail[k].GetComponent<SkillDetailPrefab>().pic.guiTexture.texture=skillPic[k*3+2];
					tmp=2;
				}
				else
				{
					//可以建立但未建立
					if(AchievementName.skillCount>0)
					{
						skillCanUpgrade[k]=0;
					}
					else
						skillCanUpgrade[k]=1;

					backgouundObj[k].guiTexture.texture=backgroundPic[1];
					skillDetail[k].GetComponent<SkillDetailPrefab>().pic.guiTexture.texture=skillPic[k*3+1];
					tmp=1;
				}
				// Called only to refresh the level badge; its return value is not used.
				getThisSkillCount(k);
			}
			else
			{
				// Prerequisites are not met: the skill is drawn locked unless already bought, and
				// its arrow stays dim.
				backgouundObj[k].guiTexture.texture=backgroundPic[0];
				skillDetail[k].GetComponent<SkillDetailPrefab>().pic.guiTexture.texture=skillPic[k*3];
				if(checkThisSkillIsBuy(k))
				{
					if(getThisSkillCount(k)==4)
					{
						skillCanUpgrade[k]=2;
					}
					else
					{
						skillCanUpgrade[k]=1;
					}
					backgouundObj[k].guiTexture.texture=backgroundPic[2];
					skillDetail[k].GetComponent<SkillDetailPrefab>().pic.guiTexture.texture=skillPic[k*3+2];
					
					
				}
				else
				{
					skillCanUpgrade[k]=1;
					skillDetail[k].GetComponent<SkillDetailPrefab>().back.SetActive(false);
					skillDetail[k].GetComponent<SkillDetailPrefab>().num.SetActive(false);
					backgouundObj[k].guiTexture.texture=backgroundPic[0];
					skillDetail[k].GetComponent<SkillDetailPrefab>().pic.guiTexture.texture=skillPic[k*3];
				}
				
				tmp=0;
			}

			// Example: skill 5 drives arrow 3, whose shape is 1, so it gets arrowPic[2] when dim
			// or arrowPic[3] when lit.
			if(skillPointArrow[k]!=-1)
			{
				if(tmp==0)
				arrow[skillPointArrow[k]].guiTexture.texture=arrowPic[arrowSharp[skillPointArrow[k]]*2];
				else
				arrow[skillPointArrow[k]].guiTexture.texture=arrowPic[arrowSharp[skillPointArrow[k]]*2+1];
			}

		}
		skillPointDisplay();
	}
	
	
	public void skillPointDisplay()
	{
		skillPointObj.SetActiveRecursively(true);
		// The count is turned into a string and drawn into skillPointObj.
		commonFunc.numDisplayFuncOptical(AchievementName.skillCount+"",new Vector3(0.71f,0.167f,5),skillPointObj,1f);
	}
	
	


	/// <summary>
	/// A skill can be bought when all of its 0, 1 or 2 prerequisite skills have a level above zero;
	/// any conditionCount other than 0 or 1 checks both condition1 and condition2.
	/// </summary>
	public bool checkThisSkillCanBuy(int index)
	{
		
		if(PowerUp.powerUpProperty[index].conditionCount==0)
		{
			return true;
		}
		else if(PowerUp.powerUpProperty[index].conditionCount==1)
		{
			if(checkThisSkillIsBuy(PowerUp.powerUpProperty[index].condition1))
			{
				return true;
			}
		}
		else
		{
			if(checkThisSkillIsBuy(PowerUp.powerUpProperty[index].condition1)&&checkThisSkillIsBuy(PowerUp.powerUpProperty[index].condition2))
			{
				return true;
			}	
		}
		
	
		return false;
	}


	/// <summary>
	/// Returns true only for indices 0, 4, 6, 8, 9 and 13.
	/// </summary>
	public bool initIsBuy(int index)
	{
		if(index==0||index==4||index==6||index==8||index==9||index==13)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Skills 0 to 3 share powerSkill, 6 and 7 share foucsSkill, and 9 to 12 share accSkill. The
	/// slot within the shared value is picked by the last argument, 0, 4, 8 or 12. The other skills
	/// each own a whole field, and index 14 falls to bargainSkill.
	/// </summary>
	public void setThisSkillCount(int skill,int index)
	{
		if(index>=0&&index<=3)
		{
			if(index==0)
			{
				AchievementName.powerSkill=GameData.setCount(skill,AchievementName.powerSkill,4,0);
				FileStorage.setInt("powerSkill",AchievementName.powerSkill);
			}
			else if(index==1)
			{
				AchievementName.powerSkill=GameData.setCount(skill,AchievementName.powerSkill,4,4);
				FileStorage.setInt("powerSkill",AchievementName.powerSkill);
			}
			else if(index==2)
			{
				AchievementName.powerSkill=GameData.setCount(skill,AchievementName.powerSkill,4,8);
				FileStorage.setInt("powerSkill",AchievementName.powerSkill);
			}
			else
			{
				AchievementName.powerSkill=GameData.setCount(skill,AchievementName.powerSkill,4,12);
				FileStorage.setInt("powerSkill",AchievementName.powerSkill);
			}
		}
		else if(index==4)
		{
			AchievementName.geniusSkill=skill;
			FileStorage.setInt("geniusSkill",AchievementName.geniusSkill);
		}
		else if(index==5)
		{
			AchievementName.cuteSkill=skill;
			FileStorage.setInt("cuteSkill",AchievementName.cuteSkill);
		}
		else if(index>=6&&index<=7)
		{
			if(index==6)
			{
				AchievementName.foucsSkill=GameData.setCount(skill,AchievementName.foucsSkill,4,0);
				FileStorage.setInt("foucsSkill",AchievementName.foucsSkill);
			}
			else
			{
				AchievementName.foucsSkill=GameData.setCount(skill,AchievementName.foucsSkill,4,4);
				FileStorage.setInt("foucsSkill",AchievementName.foucsSkill);
			}
		}
		else if(index==8)
		{
			AchievementName.charmSkill=skill;
			FileStorage.setInt("charmSkill",AchievementName.charmSkill);
		}
		else if(index>=9&&index<=12)
		{
			if(index==9)
			{
				AchievementName.accSkill=GameData.setCount(skill,AchievementName.accSkill,4,0);
				FileStorage.setInt("accSkill",AchievementName.accSkill);
			}
			else if(index==10)
			{
				AchievementName.accSkill=GameData.setCount(skill,AchievementName.accSkill,4,4);
				FileStorage.setInt("accSkill",AchievementName.accSkill);
			}
			else if(index==11)
			{
				AchievementName.accSkill=GameData.setCount(skill,AchievementName.accSkill,4,8);
				FileStorage.setInt("accSkill",AchievementName.accSkill);
			}
			else
			{
				AchievementName.accSkill=GameData.setCount(skill,AchievementName.accSkill,4,12);
				FileStorage.setInt("accSkill",AchievementName.accSkill);
			}
		}
		else if(index==13)
		{
			AchievementName.luckSkill=skill;
			FileStorage.setInt("luckSkill",AchievementName.luckSkill);
		}
		else 
		{
			AchievementName.bargainSkill=skill;
			FileStorage.setInt("bargainSkill",AchievementName.bargainSkill);
		}
	}
	/// <summary>
	/// Reads a level with the same field layout as setThisSkillCount. It also updates the skill's
	/// badge, so it needs skillDetail[index] to exist.
	/// </summary>
	public int getThisSkillCount(int index)
	{
		int sum=0;
		if(index>=0&&index<=3)
		{
			if(index==0)
			{
				sum=GameData.getCount(AchievementName.powerSkill,4,0);
			}
			else if(index==1)
			{
				sum=GameData.getCount(AchievementName.powerSkill,4,4);
			}
			else if(index==2)
			{
				sum=GameData.getCount(AchievementName.powerSkill,4,8);
			}
			else 
			{
				sum=GameData.getCount(AchievementName.powerSkill,4,12);
			}
		}
		else if(index==4)
		{
			sum=AchievementName.geniusSkill;
		}
		else if(index==5)
		{
			sum=AchievementName.cuteSkill;
		}
		else if(index>=6&&index<=7)
		{
			if(index==6)
			{
				sum=GameData.getCount(AchievementName.foucsSkill,4,0);
			}
			else 
			{
				sum=GameData.getCount(AchievementName.foucsSkill,4,4);
			}
		}
		else if(index==8)
		{
			sum=AchievementName.charmSkill;
		}
		else if(index>=9&&index<=12)
		{
			if(index==9)
			{
				sum=GameData.getCount(AchievementName.accSkill,4,0);
			}
			else if(index==10)
			{
				sum=GameData.getCount(AchievementName.accSkill,4,4);
			}
			else if(index==11)
			{
				sum=GameData.getCount(AchievementName.accSkill,4,8);
			}
			else 
			{
				sum=GameData.getCount(AchievementName.accSkill,4,12);
			}
		}
		else if(index==13)
		{
			sum=AchievementName.luckSkill;
		}
		else 
		{
			sum=AchievementName.bargainSkill;
		}
		// The level is used as an index into skillNumPic, and level 4 switches the badge to the
		// second background.
		skillDetail[index].GetComponent<SkillDetailPrefab>().num.guiTexture.texture=skillNumPic[sum];
		if(sum==4)
		{
			skillDetail[index].GetComponent<SkillDetailPrefab>().back.guiTexture.texture=numBackgroundPic[1];
		}
		else
		{
			skillDetail[index].GetComponent<SkillDetailPrefab>().back.guiTexture.texture=numBackgroundPic[0];
		}

		return sum;
		
	}


	/// <summary>
	/// Same lookup as getThisSkillCount, but with no display side effects; any level above zero
	/// counts as bought.
	/// </summary>
	public bool checkThisSkillIsBuy(int index)
	{
		int sum;
		if(index>=0&&index<=3)
		{
			if(index==0)
			{
				sum=GameData.getCount(AchievementName.powerSkill,4,0);
			}
			else if(index==1)
			{
				sum=GameData.getCount(AchievementName.powerSkill,4,4);
			}
			else if(index==2)
			{
				sum=GameData.getCount(AchievementName.powerSkill,4,8);
			}
			else
			{
				sum=GameData.getCount(AchievementName.powerSkill,4,12);
			}
		}
		else if(index==4)
		{
			sum=AchievementName.geniusSkill;
		}
		else if(index==5)
		{
			sum=AchievementName.cuteSkill;
		}
		else if(index>=6&&index<=7)
		{
			if(index==6)
			{
				sum=GameData.getCount(AchievementName.foucsSkill,4,0);
			}
			else 
			{
				sum=GameData.getCount(AchievementName.foucsSkill,4,4);
			}
		}
		else if(index==8)
		{
			sum=AchievementName.charmSkill;
		}
		else if(index>=9&&index<=12)
		{
			if(index==9)
			{
				sum=GameData.getCount(AchievementName.accSkill,4,0);
			}
			else if(index==10)
			{
				sum=GameData.getCount(AchievementName.accSkill,4,4);
			}
			else if(index==11)
			{
				sum=GameData.getCount(AchievementName.accSkill,4,8);
			}
			else 
			{
				sum=GameData.getCount(AchievementName.accSkill,4,12);
			}
		}
		else if(index==13)
		{
			sum=AchievementName.luckSkill;
		}
		else 
		{
			sum=AchievementName.bargainSkill;
		}

		if(sum==0)
		{
			return false;
		}
		else 
		{
			return true;
		}
	}
}
