/*
 * Drives the in-round HUD of a golf hole: it draws the hole, par, stroke count, distance, wind and
 * player level, and it runs the pause menu, the help overlay, the result screen and scene changes.
 * Update is the hub. It fires the delayed pause and resume steps from flags and real-time stamps
 * set by pause() and resume(). It also eases the panels and buttons along animation curves,
 * handles Escape, and turns the mouse state into phase 0, 1 or 2 for buttonClickBehaviour, which
 * calls the press, unpress and click delegates. g_gameState gates which buttons answer, and
 * g_resumeState holds the state to return to after a pause or a hit-camera view.
 */
using UnityEngine;

public class GUIControler : MonoBehaviour 
{
	public GameObject gaming_obj;
	public GameObject gamingAnimation_obj;
	public GameObject gaming_scale;
	public GameObject gaming_parParent;
	public GameObject gaming_holeMessageParent;
	public GameObject gaming_hitCountMessageParent;
	public GameObject gaming_ironHitCountmessageParent;
	public GameObject gaming_arrowMessageParent;
	public GameObject gaming_peopleHead;
	public GameObject gaming_iron_obj;
	public GameObject gaming_levelProgress;
	public GameObject gaming_cueParent;
	public GameObject gaming_wind;
	public GameObject gaming_windMessageParent;
	public GameObject gaming_juli;
	public GameObject gaming_distanceParent;
	public GameObject gaming_wenhao;
	
	public Texture[] peopleHeadPic=new Texture[4];
			
	public GUITexture[] gaming_levelMessage=new GUITexture[3];
	public GameObject[] gaming_iron_hit=new GameObject[2];
		
	public Texture[] commonNum=new Texture[10];
	public Texture[] specialNum=new Texture[10];
	public GameObject resultDown;
	
	public GameObject putHitCamera;
	
	public Texture[] changePic=new Texture[2];
	
	private int hole;
	private int standardCount;
	private int level;
	private bool isComplete;
	
	/// <summary>
	/// Writes the hole number into its parent object through commonUI.wordDisplay, at a fixed
	/// screen position and scale.
	/// </summary>
	private void holeMessageDisplay(int hole)
	{
		commonUI.wordDisplay(hole+"",new Vector3(0.41f,0.862f,10f),gaming_holeMessageParent,"GUi",0.84f,1f,true);
	}
	
	/// <summary>
	/// A two-digit count starts 0.008 further left than a single digit (0.294 against 0.302), so
	/// wider numbers do not run past the same right edge.
	/// </summary>
	private void hitCountMessageDisplay(int hitCount)
	{
		if(hitCount>=10)
		{
			commonUI.wordDisplay(hitCount+"",new Vector3(0.294f,0.862f,10f),gaming_hitCountMessageParent,"GUi",0.84f,1f,true);
		}
		else 
		{
			commonUI.wordDisplay(hitCount+"",new Vector3(0.302f,0.862f,10f),gaming_hitCountMessageParent,"GUi",0.84f,1f,true);
		}
	}
	private void ironHitCountMessageDisplay(int hitCount)
	{
		if(hitCount>=10)
		{
			commonUI.wordDisplay(hitCount+"",new Vector3(0.472f,0.866f,10f),gaming_ironHitCountmessageParent,"GUi",0.82f,1f,true);
		}
		else 
		{
			commonUI.wordDisplay(hitCount+"",new Vector3(0.475f,0.866f,10f),gaming_ironHitCountmessageParent,"GUi",0.82f,1f,true);
		}
	}
	private void parMessageDisplay(int par)
	{
		commonUI.wordDisplay(par+"",new Vector3(0.195f,0.862f,10f),gaming_parParent,"GUi",0.84f,1f,true);

	}
	/// <summary>
	/// Three start positions keep one-, two- and three-digit distances right-aligned: 5 starts at
	/// 0.74, 42 at 0.725 and 150 at 0.708.
	/// </summary>
	private void distanceMessageDisplay(int dis)
	{
		if(dis>=100)
		{
			commonUI.wordDisplay(dis+"",new Vector3(0.708f,0.83f,10f),gaming_distanceParent,"GUi",0.84f,1f,true);
		}	
		else if(dis>=10)
		{
			commonUI.wordDisplay(dis+"",new Vector3(0.725f,0.83f,10f),gaming_distanceParent,"GUi",0.84f,1f,true);	
		}
		else 
		{
			commonUI.wordDisplay(dis+"",new Vector3(0.74f,0.83f,10f),gaming_distanceParent,"GUi",0.84f,1f,true);	
		}
	}
	
	private void windMessageDisplay(int count)
	{
		
		if(count>=10)
		{
			commonUI.wordDisplay(count+"",new Vector3(0.54f,0.83f,10f),gaming_windMessageParent,"GUi",0.89f,1f,true);
		}
		else 
		{
			commonUI.wordDisplay(count+"",new Vector3(0.563f,0.83f,10f),gaming_windMessageParent,"GUi",0.89f,1f,true);
		}
	}
	
	/// <summary>
	/// Refreshes every HUD number from shared game data. It runs again from setDisplayHit and
	/// displayGamingUI, so anything it starts, such as the mode-4 timer, starts again on each call.
	/// </summary>
	private void initHoleMessage()
	{
		hole=SceneMessage.sceneSmallIndex;
		// Scene indices are 1-based, so hole 3 of course 2 reads sceneStandardBar[1,2].
		standardCount=SceneMessage.sceneStandardBar[SceneMessage.sceneBigIndex-1,SceneMessage.sceneSmallIndex-1];
			
		
		parMessageDisplay(standardCount);
		holeMessageDisplay(hole);

		level=AchievementName.nowLevel;
		// Level 23 splits into 23/10=2 and 23%10=3 for the two left digit slots, and the single
		// slot is hidden. Level 7 hides both left slots and shows specialNum[7] in slot 2.
		if(level>=10)
		{
			int index1=level/10;
			int index2=level%10;
			gaming_levelMessage[0].guiTexture.texture=specialNum[index1];
			gaming_levelMessage[1].guiTexture.texture=specialNum[index2];
			gaming_levelMessage[2].gameObject.active=false;
		}
		else 
		{
			gaming_levelMessage[0].gameObject.active=false;
			gaming_levelMessage[1].gameObject.active=false;
			gaming_levelMessage[2].guiTexture.texture=specialNum[level];
		}
		
		// commonUI.levelDisplay takes the progress object by ref, so it may replace the reference
		// stored in this field.
		commonUI.levelDisplay(ref gaming_levelProgress,238,14,2,AchievementName.nowExperience);
		// Mode 3 shows its own stroke and total counts and turns on the iron panel. Mode 4 starts
		// the countdown, whose digits reuse gaming_iron_hit. Every other mode hides the iron
		// panel.
		if(GameData.PLAY_MODE==3)
		{
			
			setHitCount(CT_Aerial.hitCount);
			setIronHitCount(CT_Aerial.allHitCount);
		}
		else if(GameData.PLAY_MODE==4)
		{
			setHitCount(ct_result.ct_score.hitCount);
			setTimeChanllge();
		}
		else 
		{
			setHitCount(ct_result.ct_score.hitCount);
			gaming_iron_obj.SetActiveRecursively(false);
		}
		
		// Straight-line distance from the start to the goal, divided by 0.915 and truncated: 91.5
		// units shows as 100.
		setDistanceGreen((int)(Vector3.Distance(ct_start.transform.position,ct_goal.goalTran.transform.position)/0.915f));
		
		windMessageDisplay(GameData.windCount);
		
		// Modes 5, 6 and 7 get no pause icon. Update also skips the pause button and the Escape
		// pause for these modes.
		if(GameData.PLAY_MODE==5||GameData.PLAY_MODE==6||GameData.PLAY_MODE==7)
		{
			u_gPause.active=false;
		}
	}

	
	private bool isStartTimeFlag;
	private float startTime;
	/// <summary>
	/// Stamps the countdown start with scaled Time.time and enables displayTimeLeft through
	/// isStartTimeFlag.
	/// </summary>
	public void setTimeChanllge()
	{
		isStartTimeFlag=true;
		startTime=Time.time;
	}
	
	public void setHitCount(int hitCount)
	{
		
		hitCountMessageDisplay(hitCount);
		
	}
	/// <summary>
	/// Besides the count, this re-enables the iron panel and overwrites the hole number with
	/// CT_Aerial's current hole.
	/// </summary>
	public void setIronHitCount(int hitCount)
	{
		gaming_iron_obj.SetActiveRecursively(true);
		ironHitCountMessageDisplay(hitCount);
		holeMessageDisplay(CT_Aerial.nowHoleIndex);
	}
	public void setDistanceGreen(int distance)
	{
		distanceMessageDisplay(distance);
	}
	
	/// <summary>
	/// Writes both fields, so a later restore from g_resumeState returns to this same state.
	/// </summary>
	public void setGameState(GameState state)
	{
		g_gameState=state;
		g_resumeState=state;
	}
	
	/// <summary>
	/// Pausing uses this tiny time scale instead of zero. Every pause-time timer in Update measures
	/// Time.realtimeSinceStartup, because scaled time barely advances.
	/// </summary>
	public const float PAUSE_TIME_SCALE_VALUE=0.000001f;
	public const float NORMAL_TIME_SCALE_VALUE=1;
	
	/// <summary>
	/// middle is the in-between state while the pause panel opens or closes, and teachMiddle blocks
	/// help input for one second. In both, Update's switch ignores clicks.
	/// </summary>
	public enum GameState
	{
		wait=0,
		display=1,
		prepare=2,
		pause=3,
		resume=4,
		result=5,
		middle=6,
		teach=7,
		teachMiddle=8,
	}
	
	public GameState g_gameState=GameState.wait;
	public GameState g_resumeState=GameState.wait;
	public ResultState g_rState=ResultState.win;
	public pauseState g_pauseState=pauseState.tips;
	public pauseState g_pauseResumeState=pauseState.tips;
	public ballPauseMessgeState g_ballPauseMessageState=ballPauseMessgeState.inCamera;

	public enum  pauseState 
	{
		tips=0,
		ball=1,
		lerp=2,
		ballMessage=3,
		ballLerp=4,
	};
	public enum  ballPauseMessgeState 
	{
		inCamera=0,
		notInCamera=1,
	};
		
	
	private const  float DISTANCE_MOVE=0.05f;
	
	public enum ResultState
	{
		win=0,
		lose=1,
	}
	
	private const int SCRIPT=4;
	
	/// <summary>
	/// enableScript toggles all SCRIPT (4) entries, so every slot must be assigned in the
	/// inspector.
	/// </summary>
	public MonoBehaviour[] script=new MonoBehaviour[SCRIPT];

	public GameObject pauseDown;
	
	public AnimationCurve pauseDownAppear;
	public AnimationCurve pauseDownDisAppear;
	public AnimationCurve pauseRightAppear;
	public AnimationCurve pauseRightDisAppear;
	public AnimationCurve pauseMiddleAppear;
	public AnimationCurve pauseMiddleDisAppear;
	/// <summary>
	/// These delays run in real time: the pause UI appears 0.1 s after pause(), the state becomes
	/// pause 0.4 s after it, and teardown follows 0.3 s after resume().
	/// </summary>
	private float pauseUIInvokeTime=0.1f;
	private float pauseStateInvokeTime=0.4f;
	private float resumInvokeTime=0.3f;
	private float pause_animation_maxTime=0.3f;
	private float sum_animationStartTime=0;
	/// <summary>
	/// 0 means idle, 1 means pauseDown easing in and 2 means easing out. Update resets it to 0 once
	/// pause_animation_maxTime has passed.
	/// </summary>
	private int sum_animationFlag=0;
	
	
	private float pauseUIInvokeStartTime=0;
	private bool pauseUIInvokeFlag=false;
	private float pauseStateInvokeStartTime=0;
	private bool pauseStateInvokeFlag=false;
	private float resumInvokeStartTime=0;
	private bool resumInvokeFlag=false;
	
	private GameObject commonUIBackgrond;
	
	public GameObject pauseBackground;
	
	public GameObject pause_camera;
	
	private float startPosition;
	private GameObject pauseObj;
	
	public GameObject u_gPause;
	public GameObject u_gPauseBackground;
	public GameObject u_wenhaoBackground;
	
	/// <summary>
	/// Hides the whole gaming HUD whatever flag is, and shows or hides only the wind and distance
	/// groups.
	/// </summary>
	public void setRedFlag(bool flag)
	{
		gaming_obj.SetActiveRecursively(false);
		gaming_wind.SetActiveRecursively(flag);
		gaming_juli.SetActiveRecursively(flag);
	}
	//击打动作进行时，隐藏的GUI
	public void putHitUnDisplay()
	{
		gaming_wind.SetActiveRecursively(false);
		gaming_juli.SetActiveRecursively(false);
		cameraGui.unDisplayPutHit();
	}
	//与击打镜头合作
	//击打镜头的文字摄像机的文字出现
	public void setUnDisplayHit()
	{
		u_gPause.active=false;
		gaming_wenhao.active=false;
		g_resumeState=g_gameState;
		g_gameState=GameState.wait;
		gaming_wind.SetActiveRecursively(true);
		gaming_juli.SetActiveRecursively(true);
		setDistanceGreen((int)(Vector3.Distance(ct_result.ct_game.ct_start.transform.position,ct_result.ct_game.ct_goal.goalTran.transform.position)/0.915f));
	}
	//当击打镜头文字摄像机消失，摄像机常规字出现
	public void setDisplayHit()
	{
		u_gPause.active=true;
		gaming_wenhao.active=true;
		g_gameState=g_resumeState;
		gaming_obj.SetActiveRecursively(true);
		initHoleMessage();
		setDistanceGreen((int)(Vector3.Distance(ct_result.ct_game.ct_start.transform.position,ct_result.ct_game.ct_goal.goalTran.transform.position)/0.915f));
	}
	
	
	/// <summary>
	/// Calling SetActiveRecursively(false) and then active=true leaves the pause background root
	/// active with all its children hidden. The same pair appears in setDisplayInit and
	/// resumInvoke.
	/// </summary>
	void Start () 
	{
		gaming_peopleHead.guiTexture.texture=peopleHeadPic[GameData.nowSexIndex];
		
		gaming_obj.SetActiveRecursively(false);
		gaming_scale.SetActiveRecursively(false);
		
		pauseBackground.SetActiveRecursively(false);
		
		pauseBackground.active=true;
		
		isStartTimeFlag=false;
	}
	
    
	
	/// <summary>
	/// Enters display state, shows the HUD and resets the four pause-button animation slots to
	/// idle, bound to u_gObj. The second setGameState after initHoleMessage sets display again,
	/// after initHoleMessage has run.
	/// </summary>
	public void setDisplayInit()
	{
		setGameState(GameState.display);
		
		gaming_obj.SetActiveRecursively(true);
		gaming_scale.SetActiveRecursively(false);
		
		pauseBackground.SetActiveRecursively(false);
		
		pauseBackground.active=true;
		
		initHoleMessage();
		setGameState(GameState.display);
		cameraGui.display();
		
		for(int i=0;i<4;i++)
		{
			animationFlag[i]=0;
			animationObj[i]=u_gObj[i];
		}
	}
	
	/// <summary>
	/// Negative ids passed to ButtonClick through buttonClickBehaviour. Escape also uses
	/// PAUSE_BUTTON and RESUME_BUTTON.
	/// </summary>
	public const int PAUSE_BUTTON=-1;
	public const int RESUME_BUTTON=-2;
	public const int HOLE_SECTION=-3;
	public const int RESTART=-4;
	public const int MENU=-5;
	public const int WENHAO_BUTTON=-6;

	public const int GIVE_UP=-12;
	
	public const int BACK_CUP_SECTION=-13;
	public const int BACK_TYPE_SECTION=-14;
	
	/// <summary>
	/// Loads and spawns the pause prefab and copies its press curves into curvePress and
	/// curveUnPressed, which Update's button animations read. It then hands the prefab hole,
	/// distance, par and stroke data chosen by play mode.
	/// </summary>
	public void pauseObjDisplay()
	{
		pauseObj=Resources.Load("Gaming/Prefab/Pause") as GameObject;
		pauseObj=Instantiate(pauseObj) as GameObject;
		
		curveUnPressed=pauseObj.GetComponent<PauseControler>().getCurveUnPressed();
		curvePress=pauseObj.GetComponent<PauseControler>().getCurvePress();
		
		int hole=0;
			int hitCount=0;
		if(GameData.PLAY_MODE==3)
		{
			hole=CT_Aerial.nowHoleIndex;
			hitCount=CT_Aerial.hitCount;	
		}
		else 
		{
			hole=SceneMessage.sceneSmallIndex;
			hitCount=ct_result.ct_score.hitCount;	
		}
		
		int distance=(int)(Vector3.Distance(ct_start.transform.position,ct_goal.goalTran.transform.position)/0.915f);
		int standard=standardCount;
		pauseObj.GetComponent<PauseControler>().setMessage(hole,distance,standard,hitCount);
		
		pauseObj.GetComponent<PauseControler>().pause(stateControler,commonUI,ct_audio,loading);	
	}
	
	public void destoryPauseObj()
	{
		// DestroyImmediate runs before UnloadUnusedAssets, so the prefab's assets are already
		// unreferenced when unloading runs.
		DestroyImmediate(pauseObj);
		pauseObj=null;
		Resources.UnloadUnusedAssets();
	}
	
	public void audioPause()
	{
		ct_audio.pauseSound(STATE_AUDIO_NAME.ENVIRONMENT);
	}
	
	public void audioResume()
	{
		// Environment sound resumes only when the music setting is 1. Otherwise it stays paused.
		if(AchievementName.music==1)
		{
			ct_audio.resumeSound(STATE_AUDIO_NAME.ENVIRONMENT);	
		}
	}
	
	/// <summary>
	/// The guard stops a second pause while already paused. A pause() during the middle state still
	/// runs and spawns a second pause object, because only pause is checked.
	/// </summary>
	public void pause()
	{
		if(g_gameState==GameState.pause)
		{
			return;	
		}
		audioPause();

		ct_lookAtMap.pauseStart();
		
		stateControler.pauseResume();
		
		Time.timeScale=PAUSE_TIME_SCALE_VALUE;
		Platform.showFreatureView(1);
		// The pre-pause state is saved so resumInvoke can restore it. The state stays middle until
		// pauseStateInvoke runs 0.4 s later.
		g_resumeState=g_gameState;
		g_gameState=GameState.middle;
		
		pauseObjDisplay();

		enableScript(false);
		
		pauseUIInvokeStartTime=Time.realtimeSinceStartup;
		pauseStateInvokeStartTime=Time.realtimeSinceStartup;
		pauseUIInvokeFlag=true;
		pauseStateInvokeFlag=true;
	}
	
	public void pauseUIInvoke()
	{
		pauseDisplayUI();
	}
	
	public void pauseStateInvoke()
	{
		g_gameState=GameState.pause;	
	}
	
	/// <summary>
	/// Does nothing unless the state is fully pause, so calls during the 0.4 s opening window are
	/// ignored. ButtonClick's scene changes call this first so that time scale and audio are
	/// restored.
	/// </summary>
	public void resume()
	{
		if(g_gameState==GameState.pause)
		{
			audioResume();
			
			Time.timeScale=1;
			g_gameState=GameState.middle;
			Platform.hideFreatureView();
			
			resumeDisplayUI();
		}
	}
	
	public void enableScript(bool flag)
	{
		for(int i=0;i<SCRIPT;i++)
		{
			script[i].enabled=flag;
		}
		
	}
	
	public CT_LookMap ct_lookAtMap;
	public CT_Goal ct_goal;
	public CT_Game ct_game;
	public CT_Start ct_start;
	public CT_Champion ct_champion;
	public CT_Aerial ct_aerial;
	public CT_AirDrop ct_airDrop;
	public CT_TargetPractice ct_target;
	public CT_ParabolaMaster ct_parabola;
	public StateControler stateControler;
	public Camera cameraUIModel;
	public Camera cameraLine;
	public Camera cameraUI;
	public CT_Result ct_result;
	public CommonFunc commonUI;
	public CameraGUI cameraGui;
	
	public AnimationCurve curvePress;
	public AnimationCurve curveUnPressed;
	
	private bool[] bannerButtonPressed=new bool[30];
	
	private int buttonIndex=0;
	
	/// <summary>
	/// Remaining seconds = sec − (Time.time − startTime), truncated toward zero. With sec 30, start
	/// 100 and now 112.4, that is 17.6 → 17, shown as digits 1 and 7. Because truncation turns −0.5
	/// into 0, the timeout fires only once more than sec+1 seconds have passed.
	/// </summary>
	public void displayTimeLeft()
	{
		
		int time=(int)(CT_TimeRush.sec-Time.time+startTime);
		
		if(time>=0)
		{
			if(time>=10)
			{
				int num1=time/10;
				int num2=time%10;
				
				gaming_iron_hit[0].active=true;
				gaming_iron_hit[1].active=true;
				gaming_iron_hit[0].guiTexture.texture=specialNum[num1];
				gaming_iron_hit[1].guiTexture.texture=specialNum[num2];
			}
			else 
			{
				gaming_iron_hit[0].active=true;
				gaming_iron_hit[1].active=false;
				gaming_iron_hit[0].guiTexture.texture=specialNum[time];
			}
		}
		else
		{
			// On timeout the stroke is played automatically with random power. The hitState 1
			// branch also ends direction change and map view, hides the aim path and puts the game
			// into ballFlying.
			if(GameData.hitState==1)
			{
				GameData.powerStandardData=ct_goal.getStandardPower();
				GameData.powerTrueData=Random.Range(0f,1f);
				GameData.accTrueData=Random.Range(0f,0.35f);
				
				ct_game.ct_player.changeDirection();
				ct_game.ct_camera.changeDirection();
				ct_game.ct_changeDirection.endChangeDirection(2);
				ct_game.ct_lookMap.endLookMap(2);
				
				
				
				stateControler.setDisplay(StateControler.GUIState.hit);
				stateControler.setUnDisplay(StateControler.GUIState.hit);
				ct_game.ct_hit.hideBallPath();
			
				ct_game.setGameState(CT_Game.GameState.ballFlying);
			}
			else 
			{
				GameData.powerStandardData=ct_goal.getStandardPower();
				GameData.powerTrueData=Random.Range(0f,1f);
				
				ct_game.ct_player.changeDirection();
				ct_game.ct_camera.changeDirection();
			}
			ct_goal.ct_ball.hitBall();
			// Clearing the flag makes the automatic hit fire once. Update calls this method only
			// while the flag is set.
			isStartTimeFlag=false;
		}
	}
	
	void Update()
	{
		// The one-second hold after opening or turning a help page matters, because a held press
		// (phase 1) advances pages in teach state. Without it, one press would skip through every
		// page.
		if(g_gameState==GameState.teachMiddle&&Time.realtimeSinceStartup-time>1)
		{
			g_gameState=GameState.teach;
		}
		if(pauseUIInvokeFlag&&Time.realtimeSinceStartup-pauseUIInvokeStartTime>pauseUIInvokeTime)
		{
			
			pauseUIInvokeFlag=false;
			pauseUIInvoke();
		}
		if(pauseStateInvokeFlag&&Time.realtimeSinceStartup-pauseStateInvokeStartTime>pauseStateInvokeTime)
		{
			
			pauseStateInvokeFlag=false;
			pauseStateInvoke();
		}
		if(resumInvokeFlag&&Time.realtimeSinceStartup-resumInvokeStartTime>resumInvokeTime)
		{
			resumInvokeFlag=false;
			resumInvoke();
		}
		if(sum_animationFlag==1)
		{
			
			if(Time.realtimeSinceStartup-sum_animationStartTime>pause_animation_maxTime)
			{
				sum_animationFlag=0;
				// The start is clamped so this frame's Evaluate reads the curve at exactly
				// pause_animation_maxTime, which leaves pauseDown at the curve's end pose.
				sum_animationStartTime=Time.realtimeSinceStartup-pause_animation_maxTime;
				
			}
			pauseDown.transform.position=new Vector3(pauseDown.transform.position.x,pauseDownAppear.Evaluate(Time.realtimeSinceStartup-sum_animationStartTime),pauseDown.transform.position.z);
			
		}
		else if(sum_animationFlag==2)
		{
			
			
			if(Time.realtimeSinceStartup-sum_animationStartTime>pause_animation_maxTime)
			{
				sum_animationFlag=0;
				sum_animationStartTime=Time.realtimeSinceStartup-pause_animation_maxTime;
				
			}
			pauseDown.transform.position=new Vector3(pauseDown.transform.position.x,pauseDownDisAppear.Evaluate(Time.realtimeSinceStartup-sum_animationStartTime),pauseDown.transform.position.z);
		}
		// Each of the four pause buttons scales along curvePress (flag 1) or curveUnPressed (flag
		// 2) for maxTime (0.1 s). The clamp on finish leaves it at the curve's last value.
		for(int i=0;i<4;i++)
		{
							
			if(animationFlag[i]==1)
			{
				
				if(Time.realtimeSinceStartup-animationStartTime[i]>=maxTime)
				{
					animationFlag[i]=0;
					animationStartTime[i]=Time.realtimeSinceStartup-maxTime;
					
				}
				
				animationObj[i].transform.localScale=new Vector3(curvePress.Evaluate(Time.realtimeSinceStartup-animationStartTime[i]),curvePress.Evaluate(Time.realtimeSinceStartup-animationStartTime[i]),0);		
			}
			else if(animationFlag[i]==2)
			{
				if(Time.realtimeSinceStartup-animationStartTime[i]>=maxTime)
				{
					animationFlag[i]=0;
					animationStartTime[i]=Time.realtimeSinceStartup-maxTime;
				}
				
				animationObj[i].transform.localScale=new Vector3(curveUnPressed.Evaluate(Time.realtimeSinceStartup-animationStartTime[i]),curveUnPressed.Evaluate(Time.realtimeSinceStartup-animationStartTime[i]),0);		
			}		
		}
		
		if(g_gameState==GameState.display&&isStartTimeFlag)
		{
			displayTimeLeft();	
		}
		
		// The pause and resume checks run in sequence, but ButtonClick(PAUSE_BUTTON) leaves the
		// state middle, so one Escape press cannot pause and resume in the same frame.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(g_gameState==GameState.display)
			{
				if(GameData.PLAY_MODE==1||GameData.PLAY_MODE==2||GameData.PLAY_MODE==3)
				{
					ButtonClick(PAUSE_BUTTON);
				}
			}
			if(g_gameState==GameState.pause)
			{
				// While the pause object's message panel has a nonzero state, Escape does nothing.
				if(pauseObj.GetComponent<PauseControler>().commonUIBackgrond.GetComponent<UpMessageDisplay>().g_state!=0)
				{
					return;	
				}
				if(GameData.PLAY_MODE==1||GameData.PLAY_MODE==2||GameData.PLAY_MODE==3)
				{
					ButtonClick(RESUME_BUTTON);
				}
			}
		}
		
		// Phase 0 is press, 1 is hold and 2 is release. With no mouse activity the frame ends
		// here.
		if(Input.GetMouseButtonDown(0))
		{
			tmpPhase=0;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			tmpPhase=2;
		}
		else if(Input.GetMouseButton(0))
		{
			tmpPhase=1;
		}
		else 
		{
			return;	
		}
		
		switch(g_gameState)
		{
			case GameState.display:
				if(GameData.PLAY_MODE!=5&&GameData.PLAY_MODE!=6&&GameData.PLAY_MODE!=7)
				{
					//游戏进行时的提示按钮
					buttonClickBehaviour(Input.mousePosition,tmpPhase,u_gPauseBackground,ref bannerButtonPressed[0],iconButtonPress,iconButtonUnpressed,ButtonClick,PAUSE_BUTTON); 	
				}
				buttonClickBehaviour(Input.mousePosition,tmpPhase,u_wenhaoBackground,ref bannerButtonPressed[1],iconButtonPress,iconButtonUnpressed,ButtonClick,WENHAO_BUTTON);
				break;
			case GameState.pause:
				if(pauseObj.GetComponent<PauseControler>().commonUIBackgrond.GetComponent<UpMessageDisplay>().g_state!=0)
				{
					//与动画播放完统一
					return;	
				}
				
				// Marking the ball message as not in camera turns off inArea's remapping for these
				// pause buttons.
				g_ballPauseMessageState=ballPauseMessgeState.notInCamera;
				// buttonIndex must be set before each call, because noAnimationButtonPress and
				// noAnimationButtonUnpressed read it to pick the animation slot.
				buttonIndex=1;
				buttonClickBehaviour(Input.mousePosition,tmpPhase,u_gObj[1],ref bannerButtonPressed[6],noAnimationButtonPress,noAnimationButtonUnpressed,ButtonClick,RESUME_BUTTON); 	
				
				if(GameData.PLAY_MODE==1)
				{
					//普通模式
					buttonIndex=0;
					buttonClickBehaviour(Input.mousePosition,tmpPhase,u_gObj[0],ref bannerButtonPressed[5],noAnimationButtonPress,noAnimationButtonUnpressed,ButtonClick,RESTART); 	
					
					buttonIndex=2;
					buttonClickBehaviour(Input.mousePosition,tmpPhase,u_gObj[2],ref bannerButtonPressed[7],noAnimationButtonPress,noAnimationButtonUnpressed,ButtonClick,HOLE_SECTION); 	
				}
				else if(GameData.PLAY_MODE==2)
				{
					//锦标赛
					buttonIndex=0;
					buttonClickBehaviour(Input.mousePosition,tmpPhase,u_gObj[0],ref bannerButtonPressed[5],noAnimationButtonPress,noAnimationButtonUnpressed,ButtonClick,GIVE_UP); 	
					
					buttonIndex=2;
					buttonClickBehaviour(Input.mousePosition,tmpPhase,u_gObj[2],ref bannerButtonPressed[10],noAnimationButtonPress,noAnimationButtonUnpressed,ButtonClick,BACK_CUP_SECTION); 	
					
				}
				else if(GameData.PLAY_MODE==3)
				{
					//空中挑战
					
					buttonIndex=2;
					// Mode 3 has no slot-0 button, since pauseDisplayUI hides u_gObj[0] in that
					// mode.
					buttonClickBehaviour(Input.mousePosition,tmpPhase,u_gObj[2],ref bannerButtonPressed[10],noAnimationButtonPress,noAnimationButtonUnpressed,ButtonClick,BACK_TYPE_SECTION); 	
					
				}
				
				
				buttonIndex=3;
				buttonClickBehaviour(Input.mousePosition,tmpPhase,u_gObj[3],ref bannerButtonPressed[8],noAnimationButtonPress,noAnimationButtonUnpressed,ButtonClick,MENU); 	
				break;
			case GameState.result:
				
				break;
				
			case GameState.teach:
				if(tmpPhase==1)
				{
					// Only pages 0 and 1 exist in this flow. A hold on page 1 ends the help.
					if(teachIndex<1)
					{
						teachIndex++;
						teachObj.guiTexture.texture=Resources.Load("Gaming/Texture/Teach/"+teachIndex) as Texture;
						g_gameState=GameState.teachMiddle;
						time=Time.realtimeSinceStartup;
					}
					else 
					{
						teachEnd();
					}
				}
				break;
		}
	}
	
	private delegate bool PressListMethod(GameObject button,float newY,int index);
	private delegate bool DragMethod(float newY,int index);
	
	private bool ListPress(GameObject button,float newY,int index)
	{
		startPosition=newY;
		return false;	
	}
	/// <summary>
	/// arrowDragBehaviour expects a DragMethod with this signature.
	/// </summary>
	private bool ArrowDrag(float newY,int index)
	{
		return false;	
	}
	
	private delegate bool PressMethod(GameObject button);
	private delegate bool NormalMethod(GameObject button);
	private delegate bool ButtonClickMethod(int index);
	
	/// <summary>
	/// Starts the press curve only when the slot is idle. A press during press or unpress leaves
	/// the running animation alone.
	/// </summary>
	private bool noAnimationButtonPress(GameObject button)
	{
		int index=buttonIndex;
		if(animationFlag[index]==0)
		{
			ct_audio.playGuiPressed(1);
			animationStartTime[index]=Time.realtimeSinceStartup;
			animationFlag[index]=1;
		}
		else if(animationFlag[index]==2)
		{
		}
		return false;
	}
	
	private bool bannerButtonPress(GameObject button)
	{
		if(!button.animation.IsPlaying("button_banner_unpressed"))
		{
			ct_audio.playGuiPressed(1);
			button.animation.Play("button_banner_pressed");
		}
		
		return false;
	}
	
	/// <summary>
	/// Touches land on the background hit areas, so those are mapped to the visible icon before
	/// animating. The press animation is skipped while the unpress animation still plays.
	/// </summary>
	private bool iconButtonPress(GameObject button)
	{
		if(u_gPauseBackground==button)
		{
			button=u_gPause;
		}
		if(u_wenhaoBackground==button)
		{
			button=gaming_wenhao;
		}
		if(!button.animation.IsPlaying("button_icon_unpressed"))
		{
			ct_audio.playGuiPressed(0);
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
		
		
		if(u_gPauseBackground==button)
		{
			button=u_gPause;
		}
		if(u_wenhaoBackground==button)
		{
			button=gaming_wenhao;
		}
		
		button.animation.Play("button_icon_unpressed");
		return true;
	}
	

	/// <summary>
	/// Always restarts the slot on the unpress curve, even in the middle of a press, and returns
	/// true.
	/// </summary>
	private bool noAnimationButtonUnpressed(GameObject button)
	{
		
		int index=buttonIndex;
		
		animationStartTime[index]=Time.realtimeSinceStartup;
		animationFlag[index]=2;
		
		return true;
	}
	
	
	/// <summary>
	/// Every scene change calls resume() first to restore time scale, then loads the level 0.5 s
	/// later through Invoke. Invoke follows scaled time, so this relies on resume having set the
	/// time scale back to 1.
	/// </summary>
	private bool ButtonClick(int index)
	{
		switch(index)
		{
		case PAUSE_BUTTON:
			u_gPause.animation.Play("button_icon_unpressed");
			if(!GameData.isTeachMode)//教学模式下不可暂停
			{
				pauseStart();
			}
			break;
		case WENHAO_BUTTON:
			// In teach mode the help button does nothing, and the icon does not spring back here.
			if(!GameData.isTeachMode)//教学模式下不可暂停
			{
				gaming_wenhao.animation.Play("button_icon_unpressed");
				g_gameState=GameState.teachMiddle;
				time=Time.realtimeSinceStartup;
				teachStart();
			}
			break;
		case RESUME_BUTTON:
			u_gPause.animation.Play("button_icon_unpressed");
			resumeStart();
			break;
		case RESTART:
			resume();
			// Restart reloads the current scene index. The section buttons target index 1 and the
			// menu targets index 0.
			applicationIndex=Application.loadedLevel;
			Invoke("applicationInvoke",0.5f);
			break;
		case HOLE_SECTION:
			resume();
			applicationIndex=1;
			GameData.chooseSmallHole=true;
			Invoke("applicationInvoke",0.5f);
			break;
		case MENU:
			resume();
			applicationIndex=0;
			Invoke("applicationInvoke",0.5f);
			break;
		case BACK_CUP_SECTION:
			resume();
			applicationIndex=1;
			Invoke("applicationInvoke",0.5f);
			break;
		case BACK_TYPE_SECTION:
			resume();
			applicationIndex=1;
			Invoke("applicationInvoke",0.5f);
			break;
		case GIVE_UP:
			// Giving up cancels the championship before the state reset and scene change.
			ct_champion.cancelChampionShip(GameData.championIndex,false);
			resume();
			applicationIndex=1;
			Invoke("applicationInvoke",0.5f);
			break;
		}
		
		return true;
	}
	
	
	/// <summary>
	/// The four pause-menu buttons: slot 0 is restart or give up, 1 is resume, 2 is a section
	/// screen and 3 is menu. The same array goes to the result screen.
	/// </summary>
	public GameObject[] u_gObj=new GameObject[4];
	public Texture[] u_gTexture=new Texture[12];
	private float[] animationStartTime=new float[4];
	private int[] animationFlag=new int[4];
	private GameObject[] animationObj=new GameObject[4];
		
	private float maxTime=0.1f;
	
	public CT_Audio ct_audio;
	
	public TeachGUI teachGui;
	
	public GameObject loading;
	
	private int applicationIndex;
	
	
	//教学模式下
	private float time=0;
	private int teachIndex=0;
	public GameObject teachObj;
	/// <summary>
	/// Shows help page 0 and freezes play the same way a pause does, with near-zero time scale,
	/// paused audio and disabled scripts. teachEnd undoes each of these.
	/// </summary>
	public void teachStart()
	{
		teachIndex=0;
		teachObj.active=true;
		teachObj.guiTexture.texture=Resources.Load("Gaming/Texture/Teach/"+teachIndex) as Texture;

		audioPause();
		Time.timeScale=PAUSE_TIME_SCALE_VALUE;
		
		enableScript(false);
	}
	
	public void teachEnd()
	{
		teachIndex=3;
		teachObj.active=false;
		
		audioResume();
		Time.timeScale=1;
		g_gameState=GameState.display;
		enableScript(true);
	}
	
	/// <summary>
	/// Stops all sound and goes through the intermediate scene. The real destination is stored in
	/// GameData.mustToSceneIndex.
	/// </summary>
	public void applicationInvoke()
	{
		ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		loading.SetActiveRecursively(true);
		GameData.mustToSceneIndex=applicationIndex;
		Application.LoadLevel(GameData.middelSceneIndex);
	}
	
	public void pauseStart()
	{
		pause();	
	}
	
	public void pauseAppearAnimation()
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		sum_animationFlag=1;
		sum_animationStartTime=Time.realtimeSinceStartup;		
	}
	
	public void pauseDisAppear()
	{
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		sum_animationFlag=2;	
		sum_animationStartTime=Time.realtimeSinceStartup;	
	}
	
	/// <summary>
	/// Each mode chooses its own u_gTexture entries for the four buttons. Mode 3 moves the resume
	/// button to x = 0.89 and hides slot 0.
	/// </summary>
	public void pauseDisplayUI()
	{
		hideGamingUI();
		pauseBackground.SetActiveRecursively(true);
		if(GameData.PLAY_MODE==1)
		{
			//普通模式
			u_gObj[0].guiTexture.texture=u_gTexture[1];
			u_gObj[1].guiTexture.texture=u_gTexture[0];
			u_gObj[2].guiTexture.texture=u_gTexture[3];
			u_gObj[3].guiTexture.texture=u_gTexture[4];
		}
		else if(GameData.PLAY_MODE==2)
		{
			u_gObj[0].guiTexture.texture=u_gTexture[6];
			u_gObj[1].guiTexture.texture=u_gTexture[0];
			u_gObj[2].guiTexture.texture=u_gTexture[7];
			u_gObj[3].guiTexture.texture=u_gTexture[4];
			
		}
		else if(GameData.PLAY_MODE==3)
		{
			float newY1=0.89f;
			u_gObj[1].transform.position=new Vector3(newY1,u_gObj[1].transform.position.y,u_gObj[1].transform.position.z);
			u_gObj[1].guiTexture.texture=u_gTexture[0];
			u_gObj[0].active=false;
			u_gObj[2].guiTexture.texture=u_gTexture[9];
			u_gObj[3].guiTexture.texture=u_gTexture[4];
		}
	
		pauseAppearAnimation();
	

	}
	
	public void resumeStart()
	{
		resume();	
	}
	
	/// <summary>
	/// Starts both closing animations. Update then calls resumInvoke 0.3 s later to tear the pause
	/// object down.
	/// </summary>
	public void resumeDisplayUI()
	{
		pauseObj.GetComponent<PauseControler>().animationDisAppear();
		pauseDisAppear();
		resumInvokeFlag=true;
		resumInvokeStartTime=Time.realtimeSinceStartup;
	}
	
	/// <summary>
	/// Destroys the pause UI, restores the HUD and scripts, and only then returns to the state
	/// saved by pause().
	/// </summary>
	public void resumInvoke()
	{
		pauseObj.GetComponent<PauseControler>().destoryCommonUI();	
		destoryPauseObj();
		displayGamingUI();
		pauseBackground.SetActiveRecursively(false);
		pauseBackground.active=true;
		
		ct_lookAtMap.pauseEnd();
		enableScript(true);
		g_gameState=g_resumeState;
	}
	
	private int tmpPhase;
	//持续的动作
	private void arrowDragBehaviour(Vector2 position,int phase,GameObject button,ref bool pressedFlag,PressListMethod press,DragMethod drag,NormalMethod normal,float newY,int index)
	{
		if(inArea(position,button))
		{
			switch(phase)
			{
			case 0:
				if(!pressedFlag)
				{
					pressedFlag=true;
					press(button,newY,index);
				}
				break;
			case 1:
				if(pressedFlag)
				{
					pressedFlag=true;
					drag(newY,index);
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
	
	//一次性的动作
	private void buttonClickBehaviour(Vector2 position,int phase,GameObject button,ref bool pressedFlag,PressMethod press,NormalMethod normal,ButtonClickMethod click,int index)
	{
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
	
	//判断鼠标是否在物体范围内
	public bool inArea(Vector2 position,GameObject mArea)
	{
		Vector3 pos=mArea.transform.position;
		if(g_gameState==GameState.pause&&g_pauseState==pauseState.ball&&g_ballPauseMessageState==ballPauseMessgeState.inCamera)
		{
			mArea.transform.position=new Vector3(pos.x*0.64f+0.03f,pos.y*0.495f+0.16f,0);	
		}
		bool isIn=position.x>mArea.guiTexture.GetScreenRect().xMin&&
			position.x<mArea.guiTexture.GetScreenRect().xMax&&
			position.y>mArea.guiTexture.GetScreenRect().yMin&&
			position.y<mArea.guiTexture.GetScreenRect().yMax;
		// The original position is put back, so the remap affects only this hit test.
		mArea.transform.position=pos;
		return isIn;
	}
	
	/// <summary>
	/// Outside teach mode this spawns the Over prefab and passes it the game controllers, par, hole
	/// and button objects. In teach mode the result goes to teachGui.
	/// </summary>
	public void result()
	{
		if(!GameData.isTeachMode)
		{
			g_gameState=GameState.result;
			resultDown.SetActiveRecursively(true);
			hideGamingUI();
			GameObject obj=Resources.Load("Gaming/Prefab/Over") as GameObject;
			obj=Instantiate(obj) as GameObject;
			obj.GetComponent<ResultControler>().setObj(ct_champion,ct_result,commonUI,ct_aerial,ct_airDrop,ct_target,ct_parabola,standardCount,hole);
			obj.GetComponent<ResultControler>().setButtonObj(u_gObj);
			obj.GetComponent<ResultControler>().setAudio(ct_audio);
			obj.GetComponent<ResultControler>().result();
			resultAppear();
		}
		else 
		{
			teachGui.resultStart();
		}
	}
	
	public void resultAppear()
	{
		resultDown.animation.Play("downAppear");
	}
	
	public void resultDisAppear()
	{
		resultDown.animation.Play("downDisAppear");
	}
	
	/// <summary>
	/// Swaps the HUD model camera for the pause camera and hides the HUD and the hit camera.
	/// displayGamingUI reverses this.
	/// </summary>
	public void hideGamingUI()
	{
		cameraUIModel.gameObject.active=false;
		pause_camera.active=true;
		cameraUI.gameObject.active=true;
		gamingAnimation_obj.SetActiveRecursively(false);
		gaming_obj.SetActiveRecursively(false);
		putHitCamera.active=false;
	}
	
	public void displayGamingUI()
	{
		
		cameraUIModel.gameObject.active=true;
		pause_camera.active=false;
		cameraUI.gameObject.active=true;
		
		gamingAnimation_obj.SetActiveRecursively(true);
		gaming_obj.SetActiveRecursively(true);
		// Redrawing the hole after a pause restarts no countdown: the timed stroke keeps its start.
		float countdownStart=startTime;
		initHoleMessage();
		startTime=countdownStart;
		setDistanceGreen((int)(Vector3.Distance(ct_result.ct_game.ct_start.transform.position,ct_result.ct_game.ct_goal.goalTran.transform.position)/0.915f));
		// After the HUD is rebuilt, a hitState of 2 brings back the hit camera and hides the wind,
		// distance and ball that initHoleMessage and setDistanceGreen showed.
		stateControler.pauseResume();
		//退出击打镜头之后
		if(GameData.hitState==2)
		{
			putHitCamera.active=true;
		}
		
		if(GameData.hitState==2)
		{
			gaming_wind.SetActiveRecursively(false);
			gaming_juli.SetActiveRecursively(false);
			stateControler.u_ball.SetActiveRecursively(false);
		}
		
	}
}
