/*
 * Runs a purchase screen of six offer tiles, which can be switched between three offer kinds using
 * the MONEY, GOLD and EXP tab codes. init builds the tiles from a prefab once, writing their
 * amounts from PurchaseInfo as per-character textures, and on every call retextures them for the
 * chosen kind. Each frame Update polls the left mouse button, and buttonBehaviour turns a press,
 * drag or release over a GUITexture into press animations and a UI_Click call. UI_Click starts
 * billing through BillingManager, or opens a confirmation panel for the EXP kind, or on OK spends
 * AchievementName.nowMoney and saves the new totals through FileStorage. setObj must be called
 * before any input arrives, because every press plays a sound through upMessage.
 */
using UnityEngine;

public class Purchase : MonoBehaviour 
{	
	void Start () 
	{
	}
	
	/// <summary>
	/// Negative codes for the tab, back and dialog buttons, so they never collide with the tile
	/// indices 0 to 5 that UI_Click also receives; UI_Click tests index&gt;-1 to tell them apart.
	/// </summary>
	const int MONEY = -1;
	const int GOLD = -2;
	const int EXP = -3;
	const int BACK = -4;
	const int CANCEL = -5;
	const int OK = -6;
	
	public int purchaseIndex;
	
	public GameObject money;
	public GameObject gold;
	public GameObject exp;
	public GameObject back;
	
	/// <summary>
	/// The six offer tiles, created in init only while a slot is null and kept until
	/// destoryPurchase.
	/// </summary>
	GameObject[] purchaseUint = new GameObject[6];
	
	/// <summary>
	/// Pointer phase set by Update: 0 when the button goes down, 1 while it is held, 2 when it is
	/// released; buttonBehaviour compares it with the CLICK_PHASE constants.
	/// </summary>
	int tmpPhase;
	
	public Texture[] backgroundPic = new Texture[2];
	
	public Texture[] getCrashTypePic = new Texture[6];
	public Texture[] getGoldTypePic = new Texture[6];
	public Texture[] getExpTypePic = new Texture[6];
	public Texture[] payTypePic = new Texture[2];
	public Texture[] paMoneyPic = new Texture[10];
	public Texture[] getMoneyPic = new Texture[10];
	
	public Texture[] buttonPic = new Texture[6];
	public Texture[] signPic = new Texture[3];
	/// <summary>
	/// Shown only when AchievementName.addFree is 0 and the MONEY or GOLD kind is selected; the EXP
	/// kind always hides them.
	/// </summary>
	public GameObject[] adFree = new GameObject[5];
	
	/// <summary>
	/// wait accepts tile and tab taps, confirm accepts only the dialog, and middle ignores input
	/// until the half-second timeout in Update sets wait again.
	/// </summary>
	public enum state
	{
		wait,
		middle,
		confirm
	};
	
	state g_state;
	UpMessageDisplay upMessage;
	
	PauseControler pauseObj;
	public void setPauseObj(PauseControler pauseObj)
	{
		this.pauseObj = pauseObj;
	}
	
	public void setObj(UpMessageDisplay upMessage)
	{
		this.upMessage = upMessage;
	}
	
	delegate bool NormalMethod(GameObject button);
	
	delegate bool PressMethod(GameObject button, int index);
	/// <summary>
	/// Lays out s as one child GameObject per character under parent, starting at start and
	/// stepping right. Each character's texture is loaded from Resources by its numeric char code
	/// and sized from 800x480 design pixels to the current screen. Returns the x just past the last
	/// character; init uses it to place the sign. For "50 ", '5' loads code 53, '0' loads 48, and
	/// the space (32) loads nothing and advances 2/800.
	/// </summary>
	public float wordDisplay(string s, GameObject parent, Vector3 start)		
	{
		float tmpstart=start.x;
        int getnumber = 32;
        for (int i = 0; i < s.Length; i++)
        {
            GameObject uintx = new GameObject();
			uintx.layer = LayerMask.NameToLayer("Setting");
            // With zero scale, the GUITexture's on-screen size comes from pixelInset alone.
            uintx.transform.localScale = new Vector3(0, 0, 0);
            uintx.AddComponent<GUITexture>();
            uintx.transform.position = new Vector3(tmpstart, start.y, start.z);
            int number = s[i];
            Texture mTmp=null;
            if (number != getnumber)
            {
                mTmp = Resources.Load("Gaming/Texture/Purchase/" + number) as Texture;
            }
            // The default advance of 2 design pixels covers spaces and characters with no texture.
            float add=2;
            if(mTmp!=null)
            {
                uintx.guiTexture.pixelInset = new Rect(0, 0, mTmp.width*Screen.width/800f, mTmp.height*Screen.height / 480f);
                add = mTmp.width;
                uintx.guiTexture.texture=mTmp;
            }
            uintx.transform.parent=parent.transform;
            // The advance is in viewport units, design pixels divided by the 800-wide reference: a
            // 20-pixel glyph moves x by 0.025.
            tmpstart += ((float)add/800);
        }
		return tmpstart;
    }
    /// <summary>
    /// Destroys all six tiles and nulls their slots so the next init rebuilds them.
    /// UnloadUnusedAssets then lets Unity release textures that are no longer referenced, such as
    /// glyphs from wordDisplay.
    /// </summary>
    public void destoryPurchase()
    {
        for (int i = 0; i < 6; i++)
        {
            DestroyImmediate(purchaseUint[i]);
            purchaseUint[i] = null;
        }
        Resources.UnloadUnusedAssets();
    }
	
	/// <summary>
	/// Prepares the screen for offer kind index, where MONEY and GOLD have their own branches and
	/// any other value is treated as EXP. It hides the confirm panel, builds any missing tiles,
	/// resets each tile's background, records chooseIndex, sets clickIndex to -1, and then sets the
	/// tab textures, price digits and visible amount labels for that kind. It also clears
	/// startInvoke but leaves g_state as it was.
	/// </summary>
	public void init(int index)
	{
		confirmAll.SetActiveRecursively(false);
        GameObject mPrefab=Resources.Load("Gaming/Prefab/PurchaseUnit") as GameObject;
		for(int i = 0;i < 6;i ++)
		{
			// Amount labels and their sign positions do not depend on the kind, so they are built
			// only once per tile; later calls only retexture.
			if(purchaseUint[i]==null)
			{
				purchaseUint[i]=Instantiate(mPrefab) as GameObject;
				Vector3 start=new Vector3(0.285f,0.73f,10);
				// The trailing space adds 2/800 to the returned end, so the sign sits slightly
				// after the digits.
				float end=wordDisplay(PurchaseInfo.getCrash[i]+" ",purchaseUint[i].GetComponent<PurchasePrefab>().crashParent,start);
				purchaseUint[i].GetComponent<PurchasePrefab>().crashSign.guiTexture.texture=signPic[0];
				purchaseUint[i].GetComponent<PurchasePrefab>().crashSign.transform.position=new Vector3(end,0.722f,10);
				start=new Vector3(0.270f,0.73f,10);
				end=wordDisplay(PurchaseInfo.getGold[i]+" ",purchaseUint[i].GetComponent<PurchasePrefab>().goldParent,start);
				purchaseUint[i].GetComponent<PurchasePrefab>().goldSign.guiTexture.texture=signPic[1];
				purchaseUint[i].GetComponent<PurchasePrefab>().goldSign.transform.position=new Vector3(end,0.722f,10);
				start=new Vector3(0.285f,0.73f,10);
				end=wordDisplay(PurchaseInfo.getExp[i]+" ",purchaseUint[i].GetComponent<PurchasePrefab>().expParent,start);
				purchaseUint[i].GetComponent<PurchasePrefab>().expSign.guiTexture.texture=signPic[2];
				purchaseUint[i].GetComponent<PurchasePrefab>().expSign.transform.position=new Vector3(end,0.722f,10);
				// Tiles 0 to 2 fill the first column and 3 to 5 the second, one row per i%3; e.g.
				// i=4 goes to (0.298, -0.165).
				purchaseUint[i].transform.position = new Vector3(0.298f * (i / 3), -0.165f * (i % 3), 0);
			}
			purchaseUint[i].GetComponent<PurchasePrefab>().back.guiTexture.texture = backgroundPic[0];
			chooseIndex=index;
			clickIndex=-1;
			if(index==MONEY)
			{
				purchaseUint[i].GetComponent<PurchasePrefab>().getType.guiTexture.texture = getCrashTypePic[i];
				purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyType.active=true;
				purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyType2.active=false;
				// With type 1, displayNumber writes four price digits using the paMoneyPic
				// textures.
				displayNumber(PurchaseInfo.payMoney[i],purchaseUint[i].GetComponent<PurchasePrefab>().payMoney,1);
				// Only slots 2 and 3 swap between the payMoney and payCrash object sets; slots 0
				// and 1 are not toggled here.
				for(int j=2;j<4;j++)
				{
					purchaseUint[i].GetComponent<PurchasePrefab>().payCrash[j].active=false;
					purchaseUint[i].GetComponent<PurchasePrefab>().payCrashBack[j].active=false;
					purchaseUint[i].GetComponent<PurchasePrefab>().payMoney[j].active=true;
					purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyBack[j].active=true;
				}
				// buttonPic holds one pair per tab, with the higher index as the selected look:
				// money uses 2/3, gold 0/1 and exp 4/5.
				money.guiTexture.texture = buttonPic[3];
				gold.guiTexture.texture = buttonPic[0];
				exp.guiTexture.texture = buttonPic[4];
				for(int j=0;j<5;j++)
				{
					if(AchievementName.addFree==0)
					{
						adFree[j].active=true;
					}
					else
					{
						adFree[j].active=false;
					}
				}
				purchaseUint[i].GetComponent<PurchasePrefab>().crashParent.SetActiveRecursively(true);
				purchaseUint[i].GetComponent<PurchasePrefab>().expParent.SetActiveRecursively(false);
				purchaseUint[i].GetComponent<PurchasePrefab>().goldParent.SetActiveRecursively(false);
			}
			else if(index==GOLD)
			{
				purchaseUint[i].GetComponent<PurchasePrefab>().getType.guiTexture.texture = getGoldTypePic[i];
				purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyType.active=true;
				purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyType2.active=false;
				displayNumber(PurchaseInfo.payMoney[i],purchaseUint[i].GetComponent<PurchasePrefab>().payMoney,1);
				for(int j=2;j<4;j++)
				{
					purchaseUint[i].GetComponent<PurchasePrefab>().payCrash[j].active=false;
					purchaseUint[i].GetComponent<PurchasePrefab>().payCrashBack[j].active=false;
					purchaseUint[i].GetComponent<PurchasePrefab>().payMoney[j].active=true;
					purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyBack[j].active=true;
				}
				money.guiTexture.texture = buttonPic[2];
				gold.guiTexture.texture = buttonPic[1];
				exp.guiTexture.texture = buttonPic[4];
				for(int j=0;j<5;j++)
				{
					if(AchievementName.addFree==0)
					{
						adFree[j].active=true;
					}
					else
					{
						adFree[j].active=false;
					}
				}
				purchaseUint[i].GetComponent<PurchasePrefab>().crashParent.SetActiveRecursively(false);
				purchaseUint[i].GetComponent<PurchasePrefab>().expParent.SetActiveRecursively(false);
				purchaseUint[i].GetComponent<PurchasePrefab>().goldParent.SetActiveRecursively(true);
			}
			else
			{
				// The price here comes from PurchaseInfo.payCrash instead of payMoney, and the
				// payCrash digit slots are made visible.
				purchaseUint[i].GetComponent<PurchasePrefab>().getType.guiTexture.texture = getExpTypePic[i];
				purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyType.active=false;
				purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyType2.active=true;
				displayNumber(PurchaseInfo.payCrash[i],purchaseUint[i].GetComponent<PurchasePrefab>().payCrash,1);
				for(int j=2;j<4;j++)
				{
					purchaseUint[i].GetComponent<PurchasePrefab>().payCrash[j].active=true;
					purchaseUint[i].GetComponent<PurchasePrefab>().payCrashBack[j].active=true;
					purchaseUint[i].GetComponent<PurchasePrefab>().payMoney[j].active=false;
					purchaseUint[i].GetComponent<PurchasePrefab>().payMoneyBack[j].active=false;
				}
				for(int j=0;j<5;j++)
				{
					adFree[j].active=false;
				}
					
				money.guiTexture.texture = buttonPic[2];
				gold.guiTexture.texture = buttonPic[0];
				exp.guiTexture.texture = buttonPic[5];
				purchaseUint[i].GetComponent<PurchasePrefab>().crashParent.SetActiveRecursively(false);
				purchaseUint[i].GetComponent<PurchasePrefab>().expParent.SetActiveRecursively(true);
				purchaseUint[i].GetComponent<PurchasePrefab>().goldParent.SetActiveRecursively(false);
			}
		}
		// Cancelling the pending timeout keeps an earlier half-second delay from resetting g_state
		// after this call.
		startInvoke=false;
	}
	
	/// <summary>
	/// Writes sum into four digit objects, most significant first, using integer division and
	/// modulo. Type 1 uses paMoneyPic and needs 0 to 9999 so that each digit indexes the ten-entry
	/// array; 250 gives 0,2,5,0. Other types use getMoneyPic, and from 10000 up only the thousands
	/// through units digits are written, so 12345 shows 2,3,4,5.
	/// </summary>
	public void displayNumber(int sum,GameObject[] obj,int type)
	{
		if(type==1)
		{
			int a=sum/1000;
			int b=(sum%1000)/100;
			int c=(sum%100)/10;
			int d=(sum%10)/1;
			obj[0].guiTexture.texture=paMoneyPic[a];
			obj[1].guiTexture.texture=paMoneyPic[b];
			obj[2].guiTexture.texture=paMoneyPic[c];
			obj[3].guiTexture.texture=paMoneyPic[d];
		}
		else
		{
			if(sum >=10000)
			{
				int a=sum/10000;
				int b=(sum%10000)/1000;
				int c=(sum%1000)/100;
				int d=(sum%100)/10;
				int e=(sum%10)/1;
				obj[0].guiTexture.texture=getMoneyPic[b];
				obj[1].guiTexture.texture=getMoneyPic[c];
				obj[2].guiTexture.texture=getMoneyPic[d];
				obj[3].guiTexture.texture=getMoneyPic[e];
			}
			else
			{
				int a=sum/1000;
				int b=(sum%1000)/100;
				int c=(sum%100)/10;
				int d=(sum%10)/1;
				obj[0].guiTexture.texture=getMoneyPic[a];
				obj[1].guiTexture.texture=getMoneyPic[b];
				obj[2].guiTexture.texture=getMoneyPic[c];
				obj[3].guiTexture.texture=getMoneyPic[d];	
			}
		}
	}
	
	public GameObject confirmBackground;
	public GameObject ok;
	public GameObject cancel;
	public GameObject confirmAll;
	public GameObject destribeParent;
	public GameObject gray;
	
	/// <summary>
	/// Pressed flags: 0 is back, 1 to 3 are the tabs and 4 to 9 are the tiles in the wait state; in
	/// the confirm state, 4 and 5 are reused for cancel and OK.
	/// </summary>
	bool[] bannerButtonPressed = new bool[11];
	/// <summary>
	/// Set by cancel and OK together with startTime, so that Update can leave the middle state
	/// after 0.5 seconds.
	/// </summary>
	bool startInvoke=false;
	float startTime;
	public GameObject backButtonBackground;
	void Update ()
	{
		if(startInvoke)
		{
			// Uses real time so the delay still runs when Time.timeScale is 0.
			if(Time.realtimeSinceStartup-startTime>0.5f)
			{
				startInvoke=false;
				g_state=state.wait;
			}
		}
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
		{
			// Neither down, held nor released this frame, so there is nothing to route.
			return;
		}
		// middle has no case, so input is ignored while the delay runs.
		switch(g_state)
		{
		case state.wait:
			for(int i=0;i<6;i++)
			{
				// Tiles pass -1 as the sound index, and -1 equals MONEY, so pressing a tile plays
				// the purchase sound; the tabs and back pass 1.
				buttonBehaviour(Input.mousePosition,tmpPhase,purchaseUint[i].GetComponent<PurchasePrefab>().back, 
	                ref bannerButtonPressed[4+i], bannerButtonPress, bannerButtonUnpressed, UI_Click,i,-1);
			}
			buttonBehaviour(Input.mousePosition,tmpPhase,money, 
	                ref bannerButtonPressed[1], iconButtonPress, iconButtonUnpressed, UI_Click,MONEY,1);
			buttonBehaviour(Input.mousePosition,tmpPhase,gold,
	                ref bannerButtonPressed[2], iconButtonPress, iconButtonUnpressed, UI_Click,GOLD,1);
			buttonBehaviour(Input.mousePosition,tmpPhase,exp, 
	                ref bannerButtonPressed[3], iconButtonPress, iconButtonUnpressed, UI_Click,EXP,1);
			// The hit test uses backButtonBackground, while the press handlers redirect the
			// animation to back.
			buttonBehaviour(Input.mousePosition,tmpPhase,backButtonBackground, 
	                ref bannerButtonPressed[0], iconButtonPress, iconButtonUnpressed, UI_Click, BACK,1);
			break;
			
		case state.confirm:
			buttonBehaviour(Input.mousePosition,tmpPhase,cancel,
	                ref bannerButtonPressed[4], bannerButtonPress, bannerButtonUnpressed, UI_Click, CANCEL,1);
			buttonBehaviour(Input.mousePosition,tmpPhase,ok,
	                ref bannerButtonPressed[5], bannerButtonPress, bannerButtonUnpressed, UI_Click, OK,1);
			// Releasing anywhere outside the dialog background counts as a cancel.
			if(!inArea(Input.mousePosition,confirmBackground,1))
			{
				if(tmpPhase==CLICK_PHASE.TOUCH_PHASE_UP)
                    UI_Click(CANCEL);
			}
			break;
			
		}
	}
	/// <summary>
	/// The tile last clicked, or -1 after init; OK reads it to choose the offer.
	/// </summary>
	int clickIndex;
	/// <summary>
	/// Tracks one button: a down or drag over it sets pressedFlag and calls press once; a release
	/// over it clears the flag and calls click with index; leaving it while pressed clears the flag
	/// and calls normal, so a later release elsewhere is never a click.
	/// </summary>
	private void buttonBehaviour(Vector2 position, int phase, GameObject button,
                                 ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click,int index,int buttonIndex)
    {
        if (inArea(position, button,index))
        {
            switch (phase)
            {
                case CLICK_PHASE.TOUCH_PHASE_DOWN:
                    if (pressedFlag == false)
                    {
                        pressedFlag = true;
                        press(button,buttonIndex);
                    }
                    break;

                case CLICK_PHASE.TOUCH_PHASE_MOVE:
                    if (pressedFlag == false)
                    {
                        pressedFlag = true;
                        press(button,buttonIndex);
                    }
                    break;

                case CLICK_PHASE.TOUCH_PHASE_UP:
                    if (pressedFlag == true)
                    {
                        pressedFlag = false;
                        click(index);
                    }
                    break;
            }
        }
        else
        {
            if (pressedFlag == true)
            {
                pressedFlag = false;
                normal(button);
            }
        }
    }
	bool noAnimationButtonPress(GameObject button,int index)
	{
		return false;
	}
	
	/// <summary>
	/// Plays the sound for index and then, unless pauseObj is set, starts the pressed animation if
	/// the unpressed one is not still running. The back button is hit-tested through
	/// backButtonBackground, but its animation lives on back.
	/// </summary>
	private bool iconButtonPress(GameObject button,int index)
	{
		if(index==MONEY)
		{
			upMessage.ct_audio.playSound(STATE_AUDIO_NAME.GUI_PURCHASE);
		}
		else
		{
			upMessage.ct_audio.playGuiPressed(index);
		}
		if(pauseObj != null)
		{
			return false;
		}
		if(button==backButtonBackground)
			button=back;
		if(!button.animation.IsPlaying("button_icon_unpressed"))
		{
			button.animation.Play("button_icon_pressed");
		}
		return false;
	}
	
	/// <summary>
	/// Same as iconButtonPress but uses the banner animations; the sound still plays when pauseObj
	/// is set.
	/// </summary>
	bool bannerButtonPress(GameObject button,int index)
	{
		if(index==MONEY)
		{
			upMessage.ct_audio.playSound(STATE_AUDIO_NAME.GUI_PURCHASE);
		}
		else
		{
			upMessage.ct_audio.playGuiPressed(index);
		}
		if(pauseObj != null)
		{
			return false;
		}
		if(!button.animation.IsPlaying("button_banner_unpressed"))
			{
				button.animation.Play("button_banner_pressed");
			}
		return false;
	}
	
	/// <summary>
	/// Returns true only when the unpressed animation was started.
	/// </summary>
	bool bannerButtonUnpressed(GameObject button)
	{
		if(pauseObj != null)
		{
			return false;
		}
		button.animation.Play("button_banner_unpressed");
		return true;
	}
	
	bool iconButtonUnpressed(GameObject button)
	{
		if(pauseObj != null)
		{
			return false;
		}
		if(button==backButtonBackground)
			button=back;
		button.animation.Play("button_icon_unpressed");
		return true;
	}

	bool noAnimationButtonUnPressed(GameObject button)
	{
		return false;
	}
	
	delegate bool ClickMethod(int index); 
	
	/// <summary>
	/// The offer kind recorded by init: MONEY, GOLD, or any other value handled as EXP.
	/// </summary>
	int chooseIndex;
	
	/// <summary>
	/// Dispatches on index: 0 to 5 are tiles, and the negative constants are tabs, back, cancel and
	/// OK. A negative value that matches none of them reaches the last branch and is passed to
	/// init. Returns false only when OK arrives with no tile chosen.
	/// </summary>
	bool UI_Click(int index)
	{	
		if(index>-1)
		{
			if(pauseObj == null)
			{
				purchaseUint[index].GetComponent<PurchasePrefab>().back.animation.Play("button_banner_unpressed");
			}
			clickIndex=index;
			// Only the EXP kind asks for confirmation: the chosen tile gets backgroundPic[1] and
			// the others are reset.
			if(chooseIndex==EXP)
			{
				for(int i=0;i<6;i++)
				{
					if(i==index)
					{
						purchaseUint[i].GetComponent<PurchasePrefab>().back.guiTexture.texture=backgroundPic[1];
					}
					else
					{
						purchaseUint[i].GetComponent<PurchasePrefab>().back.guiTexture.texture=backgroundPic[0];
					}
				}
				g_state=state.confirm;
				upMessage.ct_audio.playSound(STATE_AUDIO_NAME.GUI_DIOLOG);
				confirmAll.SetActiveRecursively(true);
				upMessage.commonFunc.wordDisplay("Are you sure to purchase?".ToUpper(),
	                            new Vector3(0.34f,0.55f,22f),destribeParent,"Setting",0.75f,1f,true);

				// Moves the gray overlay to z 20, and cancel or OK moves it back to -0.5; the z
				// value sets where it draws relative to the dialog.
				gray.transform.position=new Vector3(0,0,20);
			}
			else if(chooseIndex==GOLD)
			{
				g_state=state.wait;
				// Gold offers are billed with ids 6 to 11 and money offers with 0 to 5: the third
				// gold tile, index 2, bills id 8.
				BillingManager.instance.callBilling(clickIndex+6,upMessage);		
				init(GOLD);
			}
			else
			{
				g_state=state.wait;
				BillingManager.instance.callBilling(clickIndex,upMessage);				
				init(MONEY);
			}
		}
		else if(index==CANCEL)
		{
			if(pauseObj == null)
			{
				cancel.animation.Play("button_banner_unpressed");
			}
			// Goes to middle instead of wait so the release that closed the dialog is not taken by
			// the tiles too; Update returns to wait after 0.5 s.
			g_state=state.middle;
			startInvoke=true;
			startTime=Time.realtimeSinceStartup;
			gray.transform.position=new Vector3(0,0,-0.5f);
			confirmAll.SetActiveRecursively(false);
		}
		else if(index==OK)
		{
			g_state=state.middle;
			startInvoke=true;
			startTime=Time.realtimeSinceStartup;
			gray.transform.position=new Vector3(0,0,-0.5f);
			
			// With no tile chosen nothing is bought, and the dialog stays active because this
			// returns before hiding it.
			if(clickIndex<0)
			return false;
			if(chooseIndex==MONEY)
			{
				BillingManager.instance.callBilling(clickIndex,upMessage);		
			}
			else if(chooseIndex==GOLD)
			{
				// Both kinds take their price from PurchaseInfo.payCrash: with nowMoney 500 and a
				// price of 200, 300 remains, and the tile's amount is added.
				if(AchievementName.nowMoney>=PurchaseInfo.payCrash[clickIndex])
				{
					startTime=Time.realtimeSinceStartup;
					AchievementName.nowMoney-=PurchaseInfo.payCrash[clickIndex];
					// changNumberMessage receives the amount and the total from before the
					// purchase, so it must run before nowGold is increased.
					upMessage.changNumberMessage(PurchaseInfo.getGold[clickIndex],AchievementName.nowGold,"gold");
					upMessage.setNumberMessage("money");
					AchievementName.nowGold+=PurchaseInfo.getGold[clickIndex];
					GameData.checkGold();
					// Writing both totals through FileStorage keeps the purchase after a restart.
					FileStorage.setInt("nowMoney",AchievementName.nowMoney);
					FileStorage.setInt("nowGold",AchievementName.nowGold);						
				}
				else
				{
					// Not enough money, so the screen switches to the MONEY kind.
					g_state=state.wait;
					init(MONEY);
				}
			}
			else
			{
				if(AchievementName.nowMoney>=PurchaseInfo.payCrash[clickIndex])
				{
					startTime=Time.realtimeSinceStartup;
					AchievementName.nowMoney-=PurchaseInfo.payCrash[clickIndex];
					upMessage.changNumberMessage(PurchaseInfo.getExp[clickIndex],AchievementName.nowExperience,"level");
					upMessage.setNumberMessage("money");
					// Skill points are granted for the range from the old to the new experience,
					// so this must run before nowExperience is raised.
					GameData.getSkillPoint(AchievementName.nowExperience,AchievementName.nowExperience+PurchaseInfo.getExp[clickIndex]);
					AchievementName.nowExperience+=PurchaseInfo.getExp[clickIndex];
					FileStorage.setInt("nowMoney",AchievementName.nowMoney);
					FileStorage.setInt("nowExperience",AchievementName.nowExperience);
				}
				else
				{
					g_state=state.wait;
					init(MONEY);
				}
			}
			confirmAll.SetActiveRecursively(false);
		}
		else if(index==BACK)
		{
			// Back hands control to upMessage.getCrashEnd.
			upMessage.getCrashEnd();
		}
		else
		{
			if(pauseObj == null)
			{
				if(index==MONEY)
				{
					money.animation.Play("button_icon_unpressed");
				}
				else if(index==GOLD)
				{
					gold.animation.Play("button_icon_unpressed");
				}
				else 
				{
					exp.animation.Play("button_icon_unpressed");
				}
			}
			// A tab click restores that tab's look, then init retextures the tiles for the new
			// kind.
			init(index);
		}
		return true;
	}
	
    
	
	/// <summary>
	/// True when position lies strictly inside the GUITexture's screen rectangle; both are in
	/// screen pixels with y up, matching Input.mousePosition. The position read at the start is
	/// written back as it was.
	/// </summary>
	public bool inArea(Vector2 position, GameObject mArea,int index)
    {
        Vector3 temp_pos = mArea.transform.position;
        bool flag = false;
        if (position.x > mArea.guiTexture.GetScreenRect().xMin && position.x < mArea.guiTexture.GetScreenRect().xMax
                        && position.y > mArea.guiTexture.GetScreenRect().yMin && position.y < mArea.guiTexture.GetScreenRect().yMax)
        {
            flag = true;
        }
        mArea.transform.position = temp_pos;
        return flag;
    }
	
	/// <summary>
	/// Sets the wait state directly, without clearing the startInvoke timer.
	/// </summary>
	public void stateInvoke()
	{
		g_state=state.wait;
	}
}
