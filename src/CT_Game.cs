/*
 * Runs one round of play as a per-frame state machine. Awake and Start set up the game data,
 * player and scene. The public gameStart then puts the game in its start state. Each frame, Update
 * reads n_gState and, during aiming, the sub-state n_pState or n_pPreState, then polls the active
 * controller's isEnd or checkIsEnd. A result of 1 switches within the aiming cycle and 2 moves on
 * to the hit or the ball flight. When the ball stops, the score decides between another prepare,
 * an automatic put near the hole, or the result screen. prepare resets the shared scene, goal,
 * ball and camera before each stroke and branches on GameData.hitState.
 */
using UnityEngine;

public class CT_Game : MonoBehaviour {
	/// <summary>
	/// Top-level state that Update switches on. Its default is wait, the first enum member, so
	/// nothing happens until gameStart runs. Other components can change it through setGameState.
	/// </summary>
	private GameState n_gState;
	/// <summary>
	/// Read only while n_gState is prepare; it alternates between changeDirection and lookMap.
	/// </summary>
	private PrepareState n_pState;
	/// <summary>
	/// Read only while n_gState is putPrepare, for the putting version of the same aiming loop.
	/// </summary>
	private PutPrepareState n_pPreState;

	public CT_ChangeDirection ct_changeDirection;
	public CT_LookMap ct_lookMap;
	public CT_ChangeCue ct_changeCue;
	public CT_Hit ct_hit;
	public CT_Ball ct_ball;
	public CT_Camera ct_camera;
	public CT_Score ct_score;
	public CT_Result ct_result;
	public CT_Player ct_player;
	public CT_Goal ct_goal;
	public CT_Start ct_start;
	public CT_Put ct_put;
	public CT_PutLookAtMap ct_putLookAtMap;
	public CT_PutHit ct_putHit;

	public CT_Audio ct_audio;

	public DeflectAngleInfo deflectAngleInfo;

	public SceneBuild sceneBuild;
	public StateControler stateControler;
	public GUIControler guiControler;

	public CommonFunc commonUI;

	public TeachGUI teachGui;
	public arrowUI arrowUi;

	public CameraGUI cameraGui;

	/// <summary>
	/// Goes up by one on every prepare call and is passed to sceneBuild.setVisible, so the calls
	/// receive 0, 1, 2 and so on.
	/// </summary>
	int count=0;

	public GameObject loading;

	/// <summary>
	/// Update has no work for wait, scoring, resulting or autoPutHit. The game stays in those
	/// states until a method here or setGameState changes n_gState.
	/// </summary>
	public enum GameState {
		//等待界面
		wait,
		//主界面
		start,
		//animaiton
		animaitonMap,
		enterCourt,
		//准备阶段
		prepare,
		//开球
		hit,
		//球飞
		ballFlying,
		//下一杆
		putPrepare,
		//进洞
		scoring,
		//结算
		resulting,
		//开球
		putHit,
		//开放练球
		sim,
		//自动开球
		autoPutHit,
	}

	enum PrepareState {
		//无操作
		wait,
		//切换图片
		lookMap,
		//改变球杆
		changeCue,
		//改变球的角度
		changeBallPitch,
		//改变方向
		changeDirection,
	}
	
	enum PutPrepareState {
		//无操作
		wait,
		//改变方向
		changeDirection,
		//观看洞口
		lookMap,
	}

	void Awake() {
		// Runs in Awake so GameData is ready before any Start on this object. The loading object
		// stays visible until hideLoading is called.
		GameData.init ();

		loading.SetActiveRecursively (true);

		ct_player.initPeople ();
	}

	// Use this for initialization
	void Start () {

		Platform.flurrySend ("PlayGameScene " + GameData.PLAY_MODE + "  sceneIndex " + SceneMessage.sceneBigIndex + "  " + SceneMessage.sceneSmallIndex);

		sceneBuild.loadData ();
	}

	public void hideLoading() {
		loading.SetActiveRecursively (false);
	}

	public void gameStart() {
		hideLoading ();

		n_gState = GameState.start;
		n_pState = PrepareState.changeDirection;

		ct_camera.startGame ();

		ct_audio.playEnvironment ();
	}
	
	// Update is called once per frame
	void Update () {
		switch (n_gState) {
		case GameState.start:
			if(checkTouchScreen()) {
				// The state moves to wait at once, so the press, which is still held on later
				// frames, does not start travelMap again. stateChange sets animaitonMap after 0.5
				// s.
				n_gState=GameState.wait;

				ct_camera.travelMap();

				gameEnter ();

				Invoke("stateChange",0.5f);
			}
			break;
		case GameState.animaitonMap:
			if(checkTouchScreen()) {
				// In PLAY_MODE 5 the player's walk onto the court is skipped, and airDrop goes
				// straight to prepare.
				if(GameData.PLAY_MODE!=5){
					enterCourt ();
				}else{
					airDrop();
				}
			}
			break;
		case GameState.enterCourt:
			// Stays in enterCourt until ct_player reports it is ready, then shows the GUI and
			// starts the first stroke.
			if(ct_player.isPrepare()) {
				displayInit();
				if(GameData.isTeachMode) {
					teachGui.init(commonUI);
				}
				prepare ();
			}
			break;
		case GameState.prepare:
			switch(n_pState){
			case PrepareState.changeDirection:
				// A result of 1 switches to the look-at-map view and 2 commits to the hit. Any
				// other value keeps polling on the next frame.
				if(ct_changeDirection.isEnd()==1) {
					n_pState=PrepareState.lookMap;

					ct_lookMap.startLookMap();
				}else if(ct_changeDirection.isEnd()==2) {
					n_gState=GameState.hit;
					
					ct_hit.startHit();
				}
				break;
			case PrepareState.lookMap:
				if(ct_lookMap.isEnd()==1) {
					n_pState=PrepareState.changeDirection;
					ct_changeDirection.startChangeDirection();
				}else if(ct_lookMap.isEnd()==2) {
					n_gState=GameState.hit;
					
					ct_hit.startHit();
				}
				break;
			}
			break;
		case GameState.putPrepare:
			// Mirrors the drive aiming loop, using the put controllers.
			switch(n_pPreState){
			case PutPrepareState.changeDirection:
				if(ct_put.checkIsEnd()==1) {
					n_pPreState=PutPrepareState.lookMap;
					ct_putLookAtMap.startLookMap();
				}
				else if(ct_put.checkIsEnd()==2) {
					n_gState=GameState.putHit;
					ct_putHit.startPutHit();
					
				}
				break;
			case PutPrepareState.lookMap:
				if(ct_putLookAtMap.checkIsEnd()==1) {
					n_pPreState=PutPrepareState.changeDirection;
					ct_put.startPut();
				}
				else if(ct_putLookAtMap.checkIsEnd()==2) {
					n_gState=GameState.putHit;
					ct_putHit.startPutHit();
					
				}
				break;
			}
			break;
		case GameState.putHit:
			// 1 cancels back to put aiming with the direction sub-state reset, and 2 launches the
			// ball.
			if(ct_putHit.checkIsEnd()==1) {
				n_gState=GameState.putPrepare;
				n_pPreState=PutPrepareState.changeDirection;
				ct_put.startPut();
			}
			else if(ct_putHit.checkIsEnd()==2) {
				n_gState=GameState.ballFlying;
				ct_ball.hitBall();
			}
			break;
		case GameState.hit:
			// 1 aborts the swing and restarts aiming from direction change, and 2 hits the ball.
			if(ct_hit.checkIsEnd()==1) {
				n_gState=GameState.prepare;
				n_pState=PrepareState.changeDirection;
				ct_changeDirection.startChangeDirection();
			}else if(ct_hit.checkIsEnd()==2) {
				n_gState=GameState.ballFlying;
				ct_ball.hitBall();
			}
			break;
		case GameState.ballFlying:
			if(ct_ball.checkIsEnd()==1) {
				// startScore returning false ends the round with the result screen. Otherwise
				// checkGoal decides what happens next. For example, a ball 0.6 units from the hole
				// gives autoPutHit, while at 3 units prepare sets up the next stroke, which
				// overrides the scoring state set here.
				if(ct_score.startScore(GameData.hitScore)){
					n_gState=GameState.scoring;
					if(!ct_goal.checkGoal()){
						prepare();

					}else{
						autoPutHit();
					}
				}else {
					n_gState=GameState.resulting;
					startResult();
				}
			}else if(ct_ball.checkIsEnd()==2) {
				n_gState=GameState.resulting;
				
				// Goes directly to ct_result.startResult and skips the player animation that
				// startResult in this class plays.
				ct_result.startResult();
			}
			break;
		case GameState.scoring:
			break;
		case GameState.resulting:
			break;
		case GameState.sim:
			//进行士练球的准备
			ct_put.startPut();
			n_pPreState=PutPrepareState.changeDirection;

			n_gState=GameState.putPrepare;
			break;
		}
	}

	public void startResult(){

		// Passes the stroke count to the achievement animation before showing the result UI.
		ct_result.ct_achievement.resultPlayerAnimation(ct_score.hitCount);

		ct_result.resultUI();

		
	}

	// 设置状态
	public void setGameState(GameState state){
		n_gState = state;
	}

	private void stateChange() {
		n_gState = GameState.animaitonMap;
	}

	public void airDrop() {
		// Sets wait so Update idles while the reset runs, and prepare then chooses the real state.
		n_gState = GameState.wait;

		init ();

		displayInit ();

		prepare ();
	}

	public void enterCourt() {
		n_gState = GameState.enterCourt;

		init ();

		ct_camera.cameraPrepare ();

		ct_player.enterCourt ();
	}

	private void gameEnter() {
		// hitState 1 makes prepare take the drive branch and ct_goal.choiceGoal use reference
		// points instead of the hole.
		GameData.hitState = 1;

		ct_player.gameEnter ();
	}

	/// <summary>
	/// Resets the ball, start point, goal marker, player and deflection data, in that order, before
	/// a court entry or airDrop.
	/// </summary>
	private void init() {
		ct_ball.init ();
		ct_start.init ();
		ct_goal.init ();
		ct_player.init ();
		deflectAngleInfo.init ();
	}

	private void displayInit() {

		sceneBuild.cameraGuiSet ();
		guiControler.setDisplayInit ();
		if (GameData.isTeachMode) {
			teachGui.startTeach();
		}
	}


	private void autoPutHit() {

		// hitState 3 makes ct_goal.choiceGoal aim straight at the hole on later calls, and hongqi
		// is hidden for the automatic put.
		n_gState = GameState.autoPutHit;

		GameData.hitState = 3;

		ct_putHit.autoPutHit ();

		sceneBuild.hongqi.SetActiveRecursively (false);
	}

	private void prepare() {

		// Sets up every stroke. The player is moved to ct_start before the visibility pass, and
		// the branch at the end picks drive or put aiming.
		System.GC.Collect();

				stateControler.resumePrepare ();

				cameraGui.circle_flag=true;
				ct_goal.choiceGoal ();

				ct_ball.setBallTexture (0);

				deflectAngleInfo.setK ();

				ct_player.player.transform.position = ct_start.transform.position;

				ct_player.displayInvisible ();

		sceneBuild.setUnVisible();

				sceneBuild.setVisible (ct_player.player, false,count++);


				// In teach mode, the second-stroke hint appears when hitCount is exactly 2.
				if (teachGui.isInTeach () && ct_score.hitCount == 2) {
						teachGui.secondHitStart ();
				}
		

				if (GameData.hitState == 1) {
						sceneBuild.hongqi.SetActiveRecursively (true);
						ct_changeDirection.startChangeDirection ();
						n_pState = PrepareState.changeDirection;
						n_gState = GameState.prepare;
				} else {
						// When putting, hongqi is hidden if the start is within 8 units of the
						// goal: at 6.5 units it is hidden and at 9 units it is shown. The sim
						// state then starts put aiming on the next frame.
						if (Vector3.Distance (ct_start.transform.position, ct_goal.transform.position) <= 8f) {
							sceneBuild.hongqi.SetActiveRecursively (false);
						} else {
							sceneBuild.hongqi.SetActiveRecursively (true);
						}
			
						ct_ball.freshBall ();
			n_gState = GameState.sim;

						if (teachGui.isInTeach ()) {
				teachGui.gestureDisplay ();
			}
			
		}
	}

	private bool checkTouchScreen() {
		// True while any of the three mouse buttons is held, not only on the frame it is pressed.
		if(Input.GetMouseButton(0)||Input.GetMouseButton(1)||Input.GetMouseButton(2)) {
			return	true;
		}
		return false;
	}

	public void restartGame() {
		// Re-enters the start state without calling init, so ball, goal and player positions stay
		// as they are.
		gameStart ();
	}

}
