/*
 * Runs an in-game pause screen that shows the six kinds of special ball, lets the player scroll
 * them and buy one. pause() stores its collaborators, builds the shared top/bottom UI and hides
 * the right-hand panel. Update then runs timed stages on real time, so they do not depend on
 * Time.timeScale: after short delays the panel appears and the ball cards and hole data are built.
 * Later touches go either to a horizontal swipe over the list, which scrolls it with a lerp, or to
 * taps on the three visible cards, which spend gold or money and save the new count. The swipe and
 * tap paths share pauseDisplayBallIndex, isSlip, the pressed flags and the lerp fields.
 */
using UnityEngine;

public class PauseControler : MonoBehaviour 
{
	public enum GameState
	{
		wait=0,
		display,
		prepare,
		pause,
		resume,
		result,
	};
	public enum ResultState
	{
		win,
		lose,
	};
	/// <summary>
	/// lerp while the ball list is moving, during which Update ignores touches; wait otherwise.
	/// </summary>
	public enum pauseState
	{
		lerp,
		wait,
	};
	/// <summary>
	/// Chooses whether inArea remaps a control's position before hit-testing it.
	/// </summary>
	public enum ballPauseMessgeState
	{
		inCamera,
		notInCamera,
	};
	public GameObject commonUIBackgrond=null;
	/// <summary>
	/// Swipe distance, as a fraction of screen width, needed for one scroll step; on a
	/// 1000-pixel-wide screen that is 50 pixels.
	/// </summary>
	private const float DISTANCE_MOVE=0.05f;
	/// <summary>
	/// Negative button indices kept apart from the card indices 0-5. The press handlers map
	/// PAUSE_BALL_TIPS_CHANGE to animation slot 6, and ButtonClick turns SHOP and PEOPLE into shop
	/// tabs 1 and 4.
	/// </summary>
	public const int PAUSE_BALL_TIPS_CHANGE=-7;
	public const int BUY=-8;
	public const int SHOP=-9;
	public const int PEOPLE=-10;
	public Texture[] commonNum=new Texture[10];
	public Texture[] specialNum=new Texture[10];
	public GameObject pause_tips_obj=null;
	public GameObject pause_tips_text1=null;
	public GameObject pause_tips_text2=null;
	public GameObject pause_ballMessagePrefab=null;
	public GameObject pause_ballAllMessageParent=null;
	public GameObject pause_ballMessageParent=null;
	public GameObject pause_ballMessageBackground=null;
	
	private float startPosition=0;
	/// <summary>
	/// Index of the leftmost visible card. Taps are tested on this card and the next two, and
	/// dragBall keeps the value within 0..3 so the three visible cards stay inside the six.
	/// </summary>
	private int pauseDisplayBallIndex=0;
	private GameObject lerpTips=null;
	private GameObject lerpBall=null;
	private Vector3 tipsLerpStart;
	private Vector3 tipsLerpEnd;
	private Vector3 ballLerpStart;
	private Vector3 ballLerpEnd;
	private float longLerpTime=0.2f;
	private float nowTime=0;
	/// <summary>
	/// A value of 1 marks a move that ends the lerp. A value of -1 marks the outward half of an
	/// edge bounce, after which lerpAnimation swaps the endpoints and plays the return with 1.
	/// </summary>
	private int lerpIndex=1;
	private bool displayBallFlag;
	/// <summary>
	/// Seven press-animation slots: 0-5 for the ball cards and 6 for the tips-change control. The
	/// flag is 0 when idle, 1 when pressed and 2 when released, each with its start time.
	/// </summary>
	private float[] startTime=new float[7];
	private int[] animationFlag=new int[7];
	private GameObject[] animationObj=new GameObject[7];
	private float maxTime=0.1f;
	
	//state
	public GameState g_gameState;
	public GameState g_resumeState;
	public ResultState g_rState=ResultState.win;
	public pauseState g_pauseState;
	public pauseState g_pauseResumeState;
	public ballPauseMessgeState g_ballPauseMessageState;
	
	//tmp var
	private int tmpPhase=0;
	public StateControler stateControler=null;
	public CommonFunc commonUI=null;
	/// <summary>
	/// Per-control pressed flags: entries 0-5 belong to the card buttons and entry 10 to the swipe
	/// area.
	/// </summary>
	private bool[] bannerButtonPressed=new bool[40];
	
	//UI object
	public AnimationCurve curvePress=null;
	public AnimationCurve curveUnPressed=null;
	public AnimationCurve rightAppear=null;
	public AnimationCurve rightDisAppear=null;
	public GameObject right=null;
	public Texture[] changePic=new Texture[2];
	/// <summary>
	/// Six card instances, created on the first display and reused on later pauses.
	/// </summary>
	private GameObject[] pause_ballMessage_obj=new GameObject[6];
	public GameObject ballAllObj=null;
	public GameObject tipAllObj=null;
	public GameObject tip1Parent=null;
	public GameObject tip2Parent=null;
	private Vector3[] pauseBallPosition=new Vector3[5];
	public Texture[] sellTypePic=new Texture[2];
	public GameObject loading=null;
	
	/// <summary>
	/// Two-stage appearance timing. 0.1 s after pause() the appearance stage starts, and 0.15 s
	/// after that the panel is shown. sum_animationFlag is 0 when idle, 1 while appearing and 2
	/// while disappearing.
	/// </summary>
	private bool animationAppearInvokeFlag=false;
	private float animationAppearInvokeStartTime=0;
	private float animationAppearInvokeTime=0.1f;
	private int sum_animationFlag=0;
	private float sum_animationStartTime=0;
	private float pause_animation_maxTime=0.15f;
	public float tmp1=0;
	public float tmp2=0;
	
	// sound
	public CT_Audio ct_audio = null;
	
	//static
	private int holeNum=0;
	private int yar=0;
	private int par=0;
	private int shot=0;
	public GameObject holeParent=null;
	public GameObject yarParent=null;
	public GameObject parParent=null;
	public GameObject[] shotMessage=new GameObject[2];
	/// <summary>
	/// Set once a swipe passes 2.5% of screen width so the same touch is not taken as a card tap.
	/// It is cleared on release, when the finger leaves the area, or when a scroll lerp finishes.
	/// </summary>
	private bool isSlip=false;
	
	
	public void start()
	{
		
	}
	
	public AnimationCurve getCurvePress()
	{
		return curvePress;
	}
	public AnimationCurve getCurveUnPressed()
	{
		return curveUnPressed;
	}
	
	public void setMessage( int holeNum,int yar,int par,int shot )
	{
		this.holeNum=holeNum;
		this.yar=yar;
		this.par=par;
		this.shot=shot;
	}
	
	/// <summary>
	/// Collaborators must be stored first, because displayCommonUI passes commonUI and ct_audio on
	/// to the new UI object.
	/// </summary>
	public void pause( StateControler stateControler,CommonFunc commonUI,CT_Audio ct_audio, GameObject loading )
	{
		this.stateControler=stateControler;
		this.commonUI=commonUI;
		this.ct_audio = ct_audio;
		this.loading=loading;
		
		for ( int I = 0; I < 7; ++I ) 
		{
			startTime[I]=Time.realtimeSinceStartup;
			animationFlag[I]=0;
		}
		
		g_pauseState=pauseState.wait;
		g_gameState=GameState.pause;
		
		pauseDisplayUI();
		
		// The right panel and cards are not shown here; Update shows them once the appearance
		// delays have passed.
		animationAppearInvokeFlag=true;
		animationAppearInvokeStartTime=Time.realtimeSinceStartup;
	}
	
	public void pauseDisplayUI()
	{
		displayCommonUI();
		// Kept hidden until Update's appearance timer turns it back on.
		right.SetActiveRecursively(false);
	}

	public void animationAppearInvoke()
	{
		sum_animationFlag=1;
		sum_animationStartTime=Time.realtimeSinceStartup;
	}
	
	public void animationDisAppear()
	{
		// Starts the disappearance stage, and Update hides the right panel 0.15 s later.
		Platform.hideFreatureView();
		sum_animationFlag=2;
		sum_animationStartTime=Time.realtimeSinceStartup;
		
		//load back common UI
		commonUIBackgrond.GetComponent<UpMessageDisplay>().pauseDisAppear();
	}
	// Update is called once per frame
	void Update () 
	{
		// Fires once, 0.1 s of real time after pause().
		if ( animationAppearInvokeFlag && Time.realtimeSinceStartup-animationAppearInvokeStartTime>animationAppearInvokeTime )
		{
			animationAppearInvokeFlag=false;
			animationAppearInvoke();
		}
		if ( sum_animationFlag == 1 )
		{
			// The cards are built only when the panel becomes visible. displayBallMessage also
			// resets the scroll to the first card.
			if ( Time.realtimeSinceStartup - sum_animationStartTime > pause_animation_maxTime )
			{
				sum_animationFlag=0;
				right.SetActiveRecursively(true);
				displayBallMessage();
			}
		}
		else if ( sum_animationFlag == 2 )
		{
			if ( Time.realtimeSinceStartup - sum_animationStartTime > pause_animation_maxTime )
			{
				sum_animationFlag=0;
				right.SetActiveRecursively(false);
			}
		}
		
		// Continues an active scroll each frame, with elapsed time measured from nowTime.
		if ( g_pauseState == pauseState.lerp )
		{
			lerpAnimation(ballLerpStart,ballLerpEnd,longLerpTime,Time.realtimeSinceStartup-nowTime,lerpBall,lerpIndex);
		}
		
		//touch behavious
		if ( commonUIBackgrond.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait ) return;
		
		// Reached only while the shared UI is idle. The phase is 0 on press, 2 on release and 1
		// while held, and a frame with no button activity does nothing more. Release is checked
		// before hold, so the release frame gets 2.
		if ( Input.GetMouseButtonDown(0) ) 
		{
			tmpPhase=0;	
		}
		else if ( Input.GetMouseButtonUp(0) )
		{
			tmpPhase=2;	
		}
	    else if ( Input.GetMouseButton(0) )
	    {
			tmpPhase=1;	
		}
		else
			return;
				
		//gamestate
		switch( g_gameState )
		{
		case GameState.pause:
			{
				switch ( g_pauseState )
				{
				case pauseState.wait:
					{
						// The swipe area is hit-tested at its own position; the card loop below
						// switches to inCamera so the card buttons get remapped.
						g_ballPauseMessageState=ballPauseMessgeState.notInCamera;
						// The release clears the slip flag, so the slip it ends is taken from before.
						bool wasSlip=isSlip;
						arrowDragBehaviour(Input.mousePosition,tmpPhase,
							pause_ballMessageBackground,
							ref bannerButtonPressed[10],
							new PressListMethod(ListPress),
							new DragMethod(ArrowDrag),
							new NormalMethod(bannerButtonUnpressed),
							Input.mousePosition.x,
							-2);
						// A swipe that is running or has just ended on this frame skips the card
						// taps, so a swipe released over a card does not buy it.
						if ( isSlip || wasSlip ) return;
						
						g_ballPauseMessageState=ballPauseMessgeState.inCamera;
						//ball change
						for ( int I = pauseDisplayBallIndex; I < pauseDisplayBallIndex+3; ++I )
						{
							// The pressed-flag slot equals the card index, 0-5.
							if ( pause_ballMessage_obj[I] != null )
							{
								buttonClickBehaviour(Input.mousePosition,tmpPhase,
							   		pause_ballMessage_obj[I].GetComponent<PauseBallMessagePrefab>().button,
							    	ref bannerButtonPressed[0+I],
							     	new PressMethod(bannerButtonPress),
							     	new NormalMethod(bannerButtonUnpressed),
							     	new ButtonClickMethod(ButtonClick),
									I);
							}
						}
						break;
					}
				// Touches during a scroll are ignored until lerpAnimation restores the saved
				// state.
				case pauseState.lerp:
					{
						
						break;
					}
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Records the starting x coordinate; Update passes mousePosition.x under the name newY. The
	/// return value is ignored.
	/// </summary>
	private bool ListPress( GameObject button,float newY,int index )
	{
		startPosition=newY;
		return false;
	}
	
	/// <summary>
	/// Example on a 1000-pixel screen with start 500: moving to 530 gives 0.03, which only marks a
	/// slip. Moving to 560 gives 0.06, which plays the sound, moves the start to 560 and calls
	/// dragBall(1). Clearing flag 10 stops further drag calls until a new press, so one gesture
	/// makes at most one step.
	/// </summary>
	private bool ArrowDrag( float newY,int index )
	{
		if ( Mathf.Abs((newY-startPosition)/Screen.width)>0.025f )
		{
			isSlip=true;	
		}
		//down
		if ( (newY-startPosition)/Screen.width>DISTANCE_MOVE )
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
			startPosition=newY;
			bannerButtonPressed[10]=false;
			dragBall(1);
		}
		if ( (-newY+startPosition)/Screen.width>DISTANCE_MOVE )
		{
			ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
			startPosition=newY;
			bannerButtonPressed[10]=false;
			dragBall(-1);
		}
		return false;
	}
	
	private delegate bool PressListMethod( GameObject button,float newY,int index );
	private delegate bool DragMethod( float newY,int index );
	private delegate bool PressMethod( GameObject button,int index );
	private delegate bool NormalMethod( GameObject button,int index );
	private delegate bool ButtonClickMethod( int index );
	
	/// <summary>
	/// Maps index to a slot: PAUSE_BALL_TIPS_CHANGE goes to 6, 0..5 to itself, and any other index
	/// except -1 to slot 0. The animation and sound start only from an idle slot, so holding or
	/// re-entering a button does not replay them.
	/// </summary>
	private bool bannerButtonPress( GameObject button,int index )
	{
		if ( index != -1 )
		{
			int flag=0;
			if ( index == PAUSE_BALL_TIPS_CHANGE ) flag=6;
			else if ( index >= 0 && index <= 5 ) flag=index;
			if ( animationFlag[flag] == 0 )
			{
				startTime[flag]=Time.realtimeSinceStartup;
				animationFlag[flag]=1;
				ct_audio.playGuiPressed(0);
			}
			else if ( animationFlag[flag] == 2 )
			{
			}
		}
		return false;
	}
	/// <summary>
	/// Marks the slot released with a fresh start time, whatever its previous state.
	/// </summary>
	private bool bannerButtonUnpressed( GameObject button,int index )
	{
		if ( index != -1 )
		{
			int flag=0;
			if ( index == PAUSE_BALL_TIPS_CHANGE ) flag=6;
			else if ( index >= 0 && index <= 5 ) flag=index;
			startTime[flag]=Time.realtimeSinceStartup;
			animationFlag[flag]=2;
		}
		return true;
	}
	/// <summary>
	/// Non-negative indices buy that ball. SHOP and PEOPLE pick a shop tab and leave the scene, and
	/// other negative indices do nothing.
	/// </summary>
	private bool ButtonClick( int index )
	{
		if ( index >= 0 )
		{
			buyBall(index);
		}
		else if ( index == SHOP )
		{
			GameData.shopSkillAchIndex=1;
			loadingStart();
		}
		else if ( index == PEOPLE )
		{
			GameData.shopSkillAchIndex=4;
			loadingStart();
		}
		return true;
	}
	
	/// <summary>
	/// Restores normal time scale before leaving. It records target scene 3 and the current level
	/// as the last scene, stops all sounds, shows the loading object and loads the middle scene.
	/// </summary>
	public void loadingStart()
	{
		Time.timeScale=1;
		Platform.hideFreatureView();
		GameData.mustToSceneIndex=3;
		GameData.lastSceneIndex=Application.loadedLevel;
		ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		loading.SetActiveRecursively(true);
		Application.LoadLevel( GameData.middelSceneIndex );
	}
	
	public void buyBall( int index )
	{
		// Nothing is charged once the count has reached the maximum.
		if ( getBallCount(index) >= BallInfo.MAX_BALL_COUNT ) return;
		
		int sellType=BallInfo.ballInfo[index].sellType;
		int money=BallInfo.ballInfo[index].money;
		
		// sellType 0 charges gold; any other value charges money. Example: with 100 gold and a
		// price of 30, the message shows -30 from 100, gold becomes 70 and is saved, and the count
		// rises by one. With 20 gold, the add-gold prompt opens instead.
		if ( sellType == 0 )
		{
			if ( AchievementName.nowGold-money >= 0 )
			{
				commonUIBackgrond.GetComponent<UpMessageDisplay>().changNumberMessage(-money,AchievementName.nowGold,
						"gold");
				AchievementName.nowGold-=money;
				FileStorage.setInt("nowGold",AchievementName.nowGold);
				addBallCount(index);
			}
			else
			{
				commonUIBackgrond.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDGOLD);
			}
		}
		else
		{
			if ( AchievementName.nowMoney-money >= 0 )
			{
				commonUIBackgrond.GetComponent<UpMessageDisplay>().changNumberMessage(-money,AchievementName.nowMoney,
						"money");
				AchievementName.nowMoney-=money;
				FileStorage.setInt("nowMoney",AchievementName.nowMoney);
				addBallCount(index);
			}
			else
			{
				commonUIBackgrond.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
			}
		}
	}
	
	/// <summary>
	/// Increments the stored count for the ball and saves it under its key. Index 5, or any index
	/// above 4, goes to the fairway ball, matching getBallCount. The card's digits are then
	/// refreshed.
	/// </summary>
	public void addBallCount(int ballIndex)
	{
		int addCount=1;
		
		if ( ballIndex == 0 )
		{
				AchievementName.frameBallNum+=addCount;
				FileStorage.setInt("frameBall",AchievementName.frameBallNum);
		}
		else if ( ballIndex == 1 )
		{
				AchievementName.jumpBallNum+=addCount;
				FileStorage.setInt("jumpBall",AchievementName.jumpBallNum);
		}
		else if ( ballIndex == 2 )
		{
				AchievementName.exactBallNum+=addCount;
				FileStorage.setInt("exactBall",AchievementName.exactBallNum);
		}
		else if ( ballIndex == 3 )
		{
				AchievementName.notJumpBallNum+=addCount;
				FileStorage.setInt("notJumpBall",AchievementName.notJumpBallNum);
		}
		else if ( ballIndex == 4 )
		{
				AchievementName.noWindBallNum+=addCount;
				FileStorage.setInt("noWindBall",AchievementName.noWindBallNum);
		}
		else
		{
				AchievementName.fairwayBallNum+=addCount;
				FileStorage.setInt("fairwayBall",AchievementName.fairwayBallNum);
		}
		
		displayBallCount(pause_ballMessage_obj[ballIndex],
			getBallCount(ballIndex));
	}
	
	/// <summary>
	/// Clears the field along with the object so a later displayCommonUI builds a fresh instance.
	/// </summary>
	public void destoryCommonUI()
	{
		DestroyImmediate(commonUIBackgrond);
		commonUIBackgrond=null;
		Resources.UnloadUnusedAssets();
	}
	
	public void displayCommonUI()
	{
		// The loaded prefab is replaced in the same field by its instance, so only the instance is
		// kept.
		commonUIBackgrond=Resources.Load("Gaming/Prefab/CommonUI") as GameObject;
		commonUIBackgrond=Instantiate(commonUIBackgrond) as GameObject;
		commonUIBackgrond.GetComponent<UpMessageDisplay>().setObj(commonUI);
		commonUIBackgrond.GetComponent<UpMessageDisplay>().setAudio(ct_audio);
		commonUIBackgrond.GetComponent<UpMessageDisplay>().setPauseControlerObj(this);
		commonUIBackgrond.GetComponent<UpMessageDisplay>().displayUpMessage();
		commonUIBackgrond.GetComponent<UpMessageDisplay>().pauseAppear();
		commonUIBackgrond.GetComponent<UpMessageDisplay>().up.transform.position=new Vector3(0,10,0);
		commonUIBackgrond.GetComponent<UpMessageDisplay>().down.transform.position=new Vector3(0,10,0);
	}
	
	//for drag ball
	public void dragBall(int index)
	{
		// A value of 1 shows earlier cards by lowering the index, and -1 shows later ones. At
		// either end the list instead bounces 0.1 units out and back, each leg taking 0.1 s, and
		// the index is unchanged.
		if ( (pauseDisplayBallIndex == 0 && index == 1) || (pauseDisplayBallIndex == 3 && index == -1) )
		{
			lerpIndex=-1;
			lerpBall=pause_ballMessageParent;
			ballLerpStart=lerpBall.transform.position;
			ballLerpEnd=lerpBall.transform.position+new Vector3(index*0.1f,0,0);
			nowTime=Time.realtimeSinceStartup;
			// Saves the current pause state so lerpAnimation can restore it when the move ends.
			g_pauseResumeState=g_pauseState;
			longLerpTime=0.1f;
			
			lerpAnimation(ballLerpStart,ballLerpEnd,longLerpTime,Time.realtimeSinceStartup-nowTime,
				lerpBall,lerpIndex);
			return;
		}
		lerpIndex=1;
		pauseDisplayBallIndex-=index;
		lerpBall=pause_ballMessageParent;
		ballLerpStart=lerpBall.transform.position;
		// 0.28 matches the card spacing set in displayBallMessage, so each step shifts the list by
		// exactly one card.
		ballLerpEnd=lerpBall.transform.position+new Vector3(index*0.28f,0,0);
		nowTime=Time.realtimeSinceStartup;
		g_pauseResumeState=g_pauseState;
		longLerpTime=0.2f;
		
		// The immediate call, with elapsed time near zero, switches the state to lerp so that
		// Update carries the move on.
		lerpAnimation(ballLerpStart,ballLerpEnd,longLerpTime,Time.realtimeSinceStartup-nowTime,
			lerpBall,lerpIndex);
	}
	
	public void displayOtherMessage()
	{
		string holeNumString=""+holeNum;
		Vector3 holeNumPosition=new Vector3(0.32f,0.672f,11);
		commonUI.wordDisplay(holeNumString,holeNumPosition,holeParent,"GUi",0.75f,1.0f);
		
		string yarNumString=""+yar;
		// Three-digit yardages sit 0.01 further left than shorter ones, leaving room for the extra
		// digit.
		if ( yar >= 100 )
			commonUI.wordDisplay(yarNumString,holeNumPosition+new Vector3(0.033f,0,0),yarParent,"GUi",0.75f,1.0f);
		else
			commonUI.wordDisplay(yarNumString,holeNumPosition+new Vector3(0.043f,0,0),yarParent,"GUi",0.75f,1.0f);
		
		string parNumString=""+par;
		commonUI.wordDisplay(parNumString,holeNumPosition+new Vector3(0.21f,0,0),parParent,"GUi",0.75f,1.0f);
		
		// Two-digit shots are split into digits, for example 12 gives specialNum[1] and
		// specialNum[2]. Below 10 only the first slot is used and the second is hidden.
		if ( shot >= 10 )
		{
			int shotA=shot/10;
			int shotB=shot%10;
			shotMessage[0].guiTexture.texture=specialNum[shotA];
			shotMessage[1].guiTexture.texture=specialNum[shotB];
		}
		else
		{
			int shotB=shot;
			shotMessage[0].guiTexture.texture=specialNum[shotB];
			shotMessage[1].active=false;
		}
	}
	
	//for display
	public void displayBallMessage()
	{
		//teatch ball
		pauseDisplayBallIndex=0;
		//ball image
		for( int I=0; I<6; ++I )
		{
			// Cards are created only when their slot is empty.
			if ( pause_ballMessage_obj[I] == null )
			{
				pause_ballMessage_obj[I]=Instantiate(pause_ballMessagePrefab) as GameObject;
				pause_ballMessage_obj[I].transform.parent=pause_ballMessageParent.transform;
			}
			animationObj[I]=pause_ballMessage_obj[I].GetComponent<PauseBallMessagePrefab>().back;
			displayBall(I);
			pause_ballMessage_obj[I].transform.position=new Vector3(0,0,0)+new Vector3(I*0.28f,0,0);
			pause_ballMessage_obj[I].GetComponent<PauseBallMessagePrefab>().sign.guiTexture.texture=
				stateControler.ballPic[I+1];
		}
		
		//hole data
		displayOtherMessage();
	}
	
	// display ball
	public void displayBall( int i )
	{
		// Shows the owned count and the price with its currency icon.
		int count=getBallCount(i);
		displayBallCount(pause_ballMessage_obj[i],count);
		displayBallSell(pause_ballMessage_obj[i],BallInfo.ballInfo[i].money,BallInfo.ballInfo[i].sellType);
	}
	
	//display ball and sell count
	private void displayBallSell( GameObject obj,int count,int type )
	{
		// sellType indexes sellTypePic, which has two entries.
		obj.GetComponent<PauseBallMessagePrefab>().sellType.guiTexture.texture=sellTypePic[type];
		string countString=""+count;
		commonUI.wordDisplay(countString,new Vector3(0.12f,0.215f,10),
			obj.GetComponent<PauseBallMessagePrefab>().sellParent,"Detail",0.7f,1.9417477f);
	}
	//display one obj
	private void displayBallCount( GameObject obj,int count )
	{
		// Example: 12 sets num[0] to 1 and num[1] to 2 and hides num[2]; 7 shows only num[2] with
		// 7.
		if ( count >= 10 )
		{
			int countFirst=count/10;
			int countSec=count%10;
			obj.GetComponent<PauseBallMessagePrefab>().num[1].active=true;
			obj.GetComponent<PauseBallMessagePrefab>().num[0].active=true;
			obj.GetComponent<PauseBallMessagePrefab>().num[0].guiTexture.texture=specialNum[countFirst];
			obj.GetComponent<PauseBallMessagePrefab>().num[1].guiTexture.texture=specialNum[countSec];
			obj.GetComponent<PauseBallMessagePrefab>().num[2].active=false;
		}
		else
		{
			obj.GetComponent<PauseBallMessagePrefab>().num[2].active=true;
			obj.GetComponent<PauseBallMessagePrefab>().num[2].guiTexture.texture=specialNum[count];
			obj.GetComponent<PauseBallMessagePrefab>().num[1].active=false;
			obj.GetComponent<PauseBallMessagePrefab>().num[0].active=false;
		}
	}
	
	
	// lerp animation
	public void lerpAnimation( Vector3 start, Vector3 end,float allTime,float nowTime,GameObject obj,
		int index )
	{
		// Position is start + (end-start) * elapsed/allTime, with elapsed clamped to allTime. For
		// example, 0.1 s into a 0.2 s step the card list is 0.14 of its 0.28 shift along.
		if ( allTime < nowTime)
		{
			nowTime=allTime;
			// A finished normal move restores the saved state and ends the slip.
			if ( index == 1 )
			{
				g_pauseState=g_pauseResumeState;
				isSlip=false;
			}
			else
			{
				// A finished bounce-out swaps its endpoints and restarts the timer, so the return
				// leg runs while the state stays lerp.
				lerpIndex=1;
				this.nowTime=Time.realtimeSinceStartup;
				Vector3 exc=ballLerpStart;
				ballLerpStart=ballLerpEnd;
				ballLerpEnd=exc;
			}
		}
		else
		{
			g_pauseState=pauseState.lerp;
		}
		
		obj.transform.position=(end-start)*(nowTime/allTime)+start;
	}
	
	// ball count
	public int getBallCount( int index )
	{
		// Any index outside 0-4 returns the fairway ball count.
		if ( index == 0 ) return AchievementName.frameBallNum;
		if ( index == 1 ) return AchievementName.jumpBallNum;
		if ( index == 2 ) return AchievementName.exactBallNum;
		if ( index == 3 ) return AchievementName.notJumpBallNum;
		if ( index == 4 ) return AchievementName.noWindBallNum;
		return AchievementName.fairwayBallNum;
	}

	/// <summary>
	/// Press arms the flag and records the start, drag events count only while it is armed, and
	/// release disarms it. The normal callback is not used. Leaving the area while armed disarms it
	/// but still sends the current position to drag once, which can make one last step.
	/// </summary>
	private void arrowDragBehaviour( Vector2 position,int phase,GameObject button,ref bool pressedFlag,
	                              PressListMethod press,DragMethod drag,NormalMethod normal,
			float newY,int index )
	{
		if ( inArea(position,button) )
		{
			switch( phase )
			{
			case 0: //down
				{
					if ( !pressedFlag )
					{
						pressedFlag=true;
						press(button,newY,index);
					}
					break;
				}	
			case 1: //drag
				{
					if ( pressedFlag )
					{
						pressedFlag=true;
						drag(newY,index);
					}
					break;
				}
			case 2: //up
				{
					if ( pressedFlag )
					{
						isSlip=false;
						pressedFlag=false;
					}
					break;
				}		
			}							
		}
		else
			if ( pressedFlag )
			{
				isSlip=false;
				pressedFlag=false;
				drag(newY,index);
			}			
	}
	
	/// <summary>
	/// Pressing, or sliding onto the button while held, arms it. Release inside it clicks. Leaving
	/// while armed cancels through normal, so no click follows.
	/// </summary>
	private void buttonClickBehaviour( Vector2 position,int phase,GameObject button,ref bool pressedFlag,
	                                  PressMethod press,NormalMethod normal,
	                                  ButtonClickMethod click,int index )
	{
		if ( inArea(position,button) )
		{
			switch( phase )
			{
			case 0: //down
				{
					if ( !pressedFlag )
					{
						pressedFlag=true;
						press(button,index);
					}
					break;
				}
			case 1: //drag
				{
					if ( !pressedFlag )
					{
						pressedFlag=true;
						press(button,index);
					}
					break;
				}
			case 2: //up
				{
					if ( pressedFlag  )
					{
						pressedFlag=false;
						click(index);
					}
					break;
				}		
			}							
		}
		else
			if ( pressedFlag )
			{
				pressedFlag=false;
				normal(button,index);
			}			
	}
	
	//View area
	public bool inArea( Vector2 position,GameObject mArea )
	{
		// The object is moved to the remapped spot only while its screen rect is measured, then
		// put back. Example: x 0.5 becomes 0.5*0.515+0.24 = 0.4975.
		Vector3 save=mArea.transform.position;
		if ( g_ballPauseMessageState == ballPauseMessgeState.inCamera )
			mArea.transform.position=new Vector3(save.x*0.515f+0.24f,save.y*0.295f+0.31f,0);
		bool res=position.x > mArea.guiTexture.GetScreenRect().xMin &&
			position.x < mArea.guiTexture.GetScreenRect().xMax &&
			position.y > mArea.guiTexture.GetScreenRect().yMin &&
			position.y < mArea.guiTexture.GetScreenRect().yMax;
		mArea.transform.position=save;
		return res;
	}
}
