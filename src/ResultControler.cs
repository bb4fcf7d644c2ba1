/*
 * Builds the end-of-round result screen for the current play mode, then turns taps on its buttons
 * into scene loads or mode restarts. A caller first supplies collaborators through setObj,
 * setAudio and setButtonObj, then calls result. result resets the UI tree, fills the panel for
 * GameData.PLAY_MODE and calls Appear. Appear schedules resultAnimationInvoke, and from then on
 * Update runs a timed sequence of stars, record badge, gold count and experience count, ending in
 * resultStateInvoke, which moves g_gameState to result or rate. Only in those two states does
 * Update route mouse phases through buttonClickBehaviour into ButtonClick and then buttonClick.
 */
using UnityEngine;
using System.Collections;

public class ResultControler : MonoBehaviour {

	/// <summary>
	/// Callback shapes for the generic press, drag, release and click handlers. Each returns a
	/// bool, but the two behaviour methods that call them ignore it.
	/// </summary>
	private delegate bool PressListMethod(GameObject button, float newY, int index);
	private delegate bool DragMethod(float newY, int index);
	private delegate bool PressMethod(GameObject button);
	private delegate bool NormalMethod(GameObject button);
	private delegate bool ButtonClickMethod(int index);
	
	/// <summary>
	/// Outcome of a normal round, set from the achievement result in normal_play_result.
	/// resultStateInvoke checks it to decide whether the rate prompt may open.
	/// </summary>
	public enum ResultState {
		win,
		lose,
	};
	
	/// <summary>
	/// Only wait, result and rate are assigned in this class. Update handles input only in rate and
	/// result.
	/// </summary>
	public enum GameState {
		wait,
		display,
		prepare,
		pause,
		resume,
		result,
		middle,
		rate
	};
	
	/// <summary>
	/// Click codes that buttonClickBehaviour receives as its index and that buttonClick dispatches
	/// on. Each must be distinct, because the switch matches on value alone.
	/// </summary>
	public const int HOLE_SECTION = -3;
	
	public const int RESTART = -4;
	
	public const int MENU = -5;
	
	public const int NEXT = -6;
	
	public const int CHAMPION_NEXT = -11;
	
	public const int GIVE_UP = -12;
	
	public const int BACK_CUP_SECTION = -13;
	
	public const int BACK_TYPE_SECTION = -14;
	
	public const int IRON_NEXT = -15;
	
	public const int IRON_RESTART = -16;
	
	public const int AIR_RESTART = -17;
	
	public const int TARGET_RESTART = -18;
	
	public const int PARA_RESTART = -19;
	
	public const int TIME_RESTART = -20;
	
	public const int SHOP = -24;
	
	public const int PEOPLE = -25;
	
	
	/// <summary>
	/// The two rate-prompt codes are the only ones ButtonClick handles at once, without sliding the
	/// result screen away.
	/// </summary>
	public const int RATE_BUTTON = -21;
	
	public const int LATER_BUTTON = -22;
	
	
	/// <summary>
	/// Root of the result UI. setUI deactivates its whole tree, then reactivates the root and
	/// whatever ALlActiveChildObj lists.
	/// </summary>
	public GameObject resultAll;
	public GameObject resultAirLuck;
	
	public GameObject resultParaName;
	
	public GameObject resultTargetName;
	
	public GameObject resultTargetScore;
	
	public GameObject resultTargetScoreNum;
	
	public GameObject resultChanllgeSuccessBack1;

	public GameObject resultChanllgeSuccessBack2;
	
	public GameObject resultChanllgeFaliedBack1;
	
	public GameObject resultChanllgeFaliedBack2;
	
	
	/// <summary>
	/// Digit textures indexed by digit value, used by displayNumMessage and by the championship
	/// hole titles.
	/// </summary>
	public Texture[] commonNum = new Texture[10];

	/// <summary>
	/// Larger digit textures indexed by digit value. Every score drawn through it is looked up
	/// directly by that value, so it must stay within the array's range.
	/// </summary>
	public Texture[] specialNum = new Texture[10];
	
	public GameObject resultIronName;

	
	public GameObject resultChampionCommon;
	
	public GameObject resultChampionWin;
	
	public GameObject resultChampionFaild;

	/// <summary>
	/// Column titles for up to seven championship holes. Titles past the number of completed holes
	/// are hidden.
	/// </summary>
	public GameObject[] resultChampionHoleSumTiTle = new GameObject[7];
	
	/// <summary>
	/// Three standings rows of 17 slots each. Slots 0-13 hold a sign and a digit for each of seven
	/// holes (2i and 2i+1), slot 14 holds the total's sign, and slots 15 and 16 hold the total's
	/// tens and units.
	/// </summary>
	public GameObject[] resultChampionHoleSum1 = new GameObject[17];
	public GameObject[] resultChampionHoleSum2 = new GameObject[17];
	public GameObject[] resultChampionHoleSum3 = new GameObject[17];
	
	/// <summary>
	/// Points at whichever of the three row arrays championDetailDisplay is filling. The array it
	/// starts with is replaced on the first pass.
	/// </summary>
	private GameObject[] resultChampionHoleSum = new GameObject[17];
	
	public GameObject[] peopleName = new GameObject[3];
	
	public GameObject[] resultChampionCupName = new GameObject[3];

	
	public GameObject resultWin;

	
	public GameObject resultFaild;
	
	public GameObject res_normal_success_gold_parent;
	
	public GameObject res_normal_filed_gold_parent;
	
	public GameObject res_normal_success_exp_parent;

	public GameObject res_normal_filed_exp_parent;

	public GameObject res_normal_success_par_parent;

	public GameObject res_normal_filed_par_parent;

	public GameObject res_normal_success_hole_parent;

	public GameObject res_normal_filed_hole_parent;

	public GameObject res_faild_sign;
	
	public GameObject res_success_sign;

	/// <summary>
	/// Nine star objects in three groups of three. normal_play_result shows 3-5 and hides 0-2 and
	/// 6-8, and starAnimation then reveals entries from the first group.
	/// </summary>
	public GameObject[] res_star = new GameObject[9];
	
	public Texture[] starTexture = new Texture[2];

	/// <summary>
	/// Sign textures: index 0 marks negative or under-par values and index 1 marks positive or
	/// over-par values, both in the championship rows and in the normal par difference.
	/// </summary>
	public Texture[] fuhaoTexture = new Texture[2];



	/// <summary>
	/// Sign and digit slots for the par difference on the win panel. normal_play_result aliases
	/// res_fuhao to this array or to its lose-panel twin.
	/// </summary>
	public GameObject[] res_normal_success_fuhao_parent = new GameObject[2];

	public GameObject[] res_normal_filed_fuhao_parent = new GameObject[2];
	
	/// <summary>
	/// The private targets below are chosen per mode. Each *_play_result path points them at its
	/// own panel before drawing, and Update later redraws gold and experience into the same
	/// parents.
	/// </summary>
	private GameObject res_parNum;
	
	private GameObject res_gold_parent;
	
	private GameObject[] res_fuhao = new GameObject[2];

	private GameObject res_hole_parent;
	
	private GameObject res_exp_parent;
	
	public GameObject[] res_sign = new GameObject[4];
	
	public Texture[] signPic = new Texture[4];
	
	/// <summary>
	/// Position used for the animated gold count in Update. It is set together with res_gold_parent
	/// so the counted number lands where the initial zero was drawn.
	/// </summary>
	private Vector3 goldVec;
	
	private Vector3 expVec;
	
	public GameObject championWin;
	
	public GameObject championFaild;
	
	public GameObject championBackground;
	
	public GameObject res_champion_gold_parent;
	
	public GameObject res_champion_exp_parent;

	public Texture[] championBackgroundPic = new Texture[2];
	
	public GameObject[] championCup = new GameObject[3];
	
	public Texture[] championCupPic = new Texture[3];


	public GameObject res_record;

	public GameObject res_record_copy;

	public GameObject resBackground;

	private GameObject commonUIBackgrond;

	private float startPosition;
	
	public GameObject chanllgeAllObj;
	
	public GameObject ironObj;
	
	public GameObject otherObj;
	
	public GameObject res_chanllge_gold_parent;

	public GameObject res_chanllge_exp_parent;

	public GameObject iron_score_sign;
	
	public GameObject other_score_sign;
	
	public GameObject totalShotObj;
	
	public GameObject chanllgeBackground;
	
	public GameObject chanllgeSuccessSign;

	public GameObject chanllgeFildSign;
	
	public GameObject chanllge_iron_scoreObj;
	
	public GameObject[] chanllge_star = new GameObject[3];
	
	public GameObject chanllgeSign;
	
	/// <summary>
	/// Start positions handed to wordDisplay for the challenge panel's gold and experience numbers.
	/// </summary>
	private Vector3 chanllge_gold_vec = new Vector3 (0.362f, 0.385f, 7f);
	
	private Vector3 chanllge_exp_vec = new Vector3 (0.65f, 0.385f, 7f);
	
	/// <summary>
	/// Delay after resultAnimationInvoke before the record badge appears. setStar and
	/// normal_play_result rescale it to 0.35 s per star, so three stars give 1.05 s, and gold then
	/// starts after a further recordAnimationTime.
	/// </summary>
	private float starAnimationTime = 0.35f;
	
	private float recordAnimationTime = 0.35f;
	
	public GameState g_gameState;
	
	public ResultState g_rState;
	
	/// <summary>
	/// Holds the code from ButtonClick until buttonClick runs, which can be 0.51 s later through
	/// Invoke. Invoke cannot pass arguments, so the code travels in this field.
	/// </summary>
	private int clickIndex;
	
	/// <summary>
	/// The four bottom-row buttons copied in by setButtonObj. Each mode reassigns their textures
	/// and visibility, and Update binds slots 0-3 to different click codes per mode.
	/// </summary>
	private GameObject[] u_gObj = new GameObject[4];
	
	public Texture[] u_gTexture = new Texture[12];
	
	/// <summary>
	/// Frame-count state for Update's gold-then-experience count-up. fpsSum is the length returned
	/// by changNumberMessage; fpsCount counts frames of the gold phase and is set to -1 to mark the
	/// experience phase; fpsOverCount counts frames of that second phase.
	/// </summary>
	private int fpsSum;
	
	private int fpsCount;
	
	private int fpsOverCount;
	
	/// <summary>
	/// True while that count-up sequence is running. Update clears it after resultStateInvoke runs.
	/// </summary>
	private bool fpsStart;
	
	/// <summary>
	/// Mouse phase for the current frame: 0 down, 1 held, 2 up, matching the cases in
	/// buttonClickBehaviour.
	/// </summary>
	private int tmpPhase;
	
	/// <summary>
	/// Hole number and par handed in by setObj and shown on the normal panels. standardCount also
	/// drives the par-difference sign and the sign badge.
	/// </summary>
	private int hole;
	
	private int standardCount;
	
	private Vector3 normal_success_par_vec = new Vector3(0.43f, 0.472f, 7f);
	
	private Vector3 normal_success_hole_vec = new Vector3(0.32f, 0.472f, 7f);

	private Vector3 normal_success_gold_vec = new Vector3 (0.35f, 0.315f, 7f);
	
	private Vector3 normal_success_exp_vec = new Vector3 (0.63f, 0.315f, 7f);
	
	private Vector3 normal_faild_par_vec = new Vector3(0.442f, 0.506f, 7f);
	
	private Vector3 normal_faild_hole_vec = new Vector3(0.332f, 0.504f, 7f);
	
	private Vector3 normal_faild_gold_vec = new Vector3 (0.352f, 0.318f, 7f);
	
	private Vector3 normal_faild_exp_vec = new Vector3 (0.62f, 0.315f, 7f);
	
	private Vector3 champion_gold_vec = new Vector3 (0.352f, 0.318f, 7f);
	
	private Vector3 champion_exp_vec = new Vector3 (0.62f, 0.315f, 7f);
	
	/// <summary>
	/// Set by championDetailDisplay when the championship has played its last hole.
	/// champion_play_result and Update use it to drop the next and give-up buttons.
	/// </summary>
	private bool isComplete;
	
	/// <summary>
	/// Three standings entries, with index 0 for the player and 1 and 2 for the AI opponents. They
	/// are reordered by ct_champion.sortPlaceMessage before drawing.
	/// </summary>
	private CT_Champion.place[] placeMessage = new CT_Champion.place[3];

	public CT_Champion ct_champion;
	
	public CT_Aerial ct_aerial;
	
	public CT_AirDrop ct_airDrop;
	
	public CT_TargetPractice ct_target;
	
	public CT_ParabolaMaster ct_parabola;

	public CT_Result ct_result;
	
	public CommonFunc commonUI;

	public GameObject right;
	
	private float startAnimationTime;
	
	/// <summary>
	/// Set by resultAnimationInvoke. It gates the whole timed sequence in Update and is not cleared
	/// in this class.
	/// </summary>
	private bool result_ani_start;
	
	/// <summary>
	/// One-shot flag for the star coroutine. Update clears it after StartCoroutine, so the
	/// coroutine starts only once per arming.
	/// </summary>
	private bool hasStar;
	
	private int hasStarCount;
	
	/// <summary>
	/// One-shot flag for the record badge. Update clears it as soon as the badge animation starts.
	/// </summary>
	private bool hasNewRecord;
	
	/// <summary>
	/// One-shot flag armed by getGoldAndExp. Update clears it when the gold count starts.
	/// </summary>
	private bool hasGold;
	
	private CT_Audio ct_audio;

	public GameObject loading;
	
	
	
	public GameObject rateObj;
	
	public GameObject rateButton;
	
	public GameObject laterButton;
	
	public GameObject rateDesParent;

	
	/// <summary>
	/// Per-button pressed flags passed by ref to buttonClickBehaviour. Each button needs its own
	/// slot, otherwise a press on one could complete as a release on another. Slots 19 and 20 serve
	/// several modes, but only the branch for the current PLAY_MODE reads them.
	/// </summary>
	private bool[] bannerButtonPressed = new bool[40];
	
	/// <summary>
	/// Set by championDetailDisplay for championships 5 and 6. It switches the displayed reward
	/// from gold to money in Appear and Update.
	/// </summary>
	private bool rewardCrash;
	
	public GameObject rewardGold;
	
	public GameObject shop;
	
	public GameObject peopleBackground;
	
	public GameObject people;
	
	public Texture[] rewardPic = new Texture[2];
	
	public Texture[] peoplePic = new Texture[4];

	/// <summary>
	/// Objects that ResetActiveObj re-enables after setUI deactivates the result tree.
	/// CalActiveChildObj fills this list.
	/// </summary>
	public System.Collections.Generic.List<GameObject> ALlActiveChildObj = new System.Collections.Generic.List<GameObject>();

	/// <summary>
	/// Two x positions for button slot 0. downButtonX1 is used when a next button sits beside it,
	/// and downButtonX2 when slot 0 stands alone, which also covers iron mode's next button.
	/// </summary>
	private float downButtonX1 = 0.78f;
	
	private float downButtonX2 = 0.89f;

	public ResultControler ()
	{
		
	}
	
	/// <summary>
	/// Depth-first walk that records every active descendant. activeInHierarchy is false below any
	/// inactive ancestor, so an inactive child ends the walk down that branch.
	/// </summary>
	private void CalActiveChildObj(Transform parentTra)
	{
		for (int i = 0; i < parentTra.childCount; i++) {
			Transform childTra = parentTra.GetChild (i);
			if (childTra.gameObject.activeInHierarchy) {
				ALlActiveChildObj.Add (childTra.gameObject);
				CalActiveChildObj (childTra);
			}
		}
	}
	
	/// <summary>
	/// Skips null entries. Unity's overloaded null check is also true for objects destroyed by
	/// DestroyImmediate, such as the panels the mode paths delete.
	/// </summary>
	private void ResetActiveObj()
	{
		for (int i = 0; i < ALlActiveChildObj.Count; i++) {
			if (ALlActiveChildObj [i] != null) {
				ALlActiveChildObj [i].active = true;
			}
		}
	}
	
	/// <summary>
	/// Converts the number to text by concatenating it with string.Empty. These overloads draw at
	/// fixed positions with z 15; the Vector3 overloads below take panel-specific positions
	/// instead.
	/// </summary>
	private void goldDisplay(int gold)
	{
		commonUI.wordDisplay (gold + string.Empty, new Vector3 (0.235f, 0.29f, 15), res_gold_parent, "GUi", 1f, 1f, true);
	}
	
	private void expDisplay(int gold)
	{
		commonUI.wordDisplay (gold + string.Empty, new Vector3 (0.515f, 0.29f, 15), res_exp_parent, "GUi", 1f, 1f, true);
	}
	
	private void holeDisplay(int gold)
	{
		commonUI.wordDisplay (gold + string.Empty, new Vector3 (0.186f, 0.484f, 15), res_hole_parent, "GUi", 1f, 1f, true);
	}
	
	private void parDisplay(int gold)
	{
		commonUI.wordDisplay (gold + string.Empty, new Vector3 (0.315f, 0.484f, 15), res_parNum, "GUi", 1f, 1f, true);
	}

	private void goldDisplay(int gold, Vector3 start)
	{
		commonUI.wordDisplay (gold + string.Empty, start, res_gold_parent, "GUi", 1f, 1f, true);
	}
	
	private void expDisplay(int gold, Vector3 start)
	{
		commonUI.wordDisplay (gold + string.Empty, start, res_exp_parent, "GUi", 1f, 1f, true);
	}
	
	/// <summary>
	/// Hole and par are drawn with a 0.82 first scale argument, where gold and experience use 1.
	/// </summary>
	private void holeDisplay(int gold, Vector3 start)
	{
		commonUI.wordDisplay (gold + string.Empty, start, res_hole_parent, "GUi", 0.82f, 1f, true);
	}
	
	private void parDisplay(int gold, Vector3 start)
	{
		commonUI.wordDisplay (gold + string.Empty, start, res_parNum, "GUi", 0.82f, 1f, true);
	}
	
	/// <summary>
	/// Draws the iron challenge's total shot count. iron_play_result calls it before adding one to
	/// hitCount, so it shows the value before that increment.
	/// </summary>
	private void allShotCountDisplay(int shotCount)
	{
		commonUI.wordDisplay (shotCount + string.Empty, new Vector3 (0.454f, 0.532f, 15), totalShotObj, "GUi", 1f, 1f, true);
	}
	
	/// <summary>
	/// Must be called before any result is shown, because star sounds, button presses and
	/// displayCommonUI all use ct_audio.
	/// </summary>
	public void setAudio (CT_Audio ct_audio)
	{
		this.ct_audio = ct_audio;
	}

	/// <summary>
	/// Injects collaborators together with the hole number and par. result relies on ct_result and
	/// commonUI being set, and championship results also rely on ct_champion.
	/// </summary>
	public void setObj(CT_Champion ct_champion, CT_Result ct_result, CommonFunc commonUI, CT_Aerial ct_aerial, CT_AirDrop ct_airDrop, CT_TargetPractice ct_targetPractice, CT_ParabolaMaster ct_parabola, int standardCount, int hole)
	{
		this.ct_champion = ct_champion;
		this.ct_result = ct_result;
		this.commonUI = commonUI;
		this.ct_aerial = ct_aerial;
		this.ct_airDrop = ct_airDrop;
		this.ct_target = ct_targetPractice;
		this.ct_parabola = ct_parabola;
		this.standardCount = standardCount;
		this.hole = hole;
	}
	
	/// <summary>
	/// Copies the first four entries. A shorter array throws IndexOutOfRangeException.
	/// </summary>
	public void setButtonObj (GameObject[] obj)
	{
		for (int i = 0; i < 4; i ++) {
			u_gObj [i] = obj [i];
		}
	}
	
	/// <summary>
	/// Runs once, when the experience count-up ends. After a win in normal mode, the rate prompt
	/// opens when isRate is 0 and remider is 2 or 15. Otherwise remider still advances, but it is
	/// saved only while the game is unrated. Example: with remider 2 and isRate 0 the prompt shows
	/// and remider becomes 3, so later wins skip the prompt until remider reaches 15.
	/// </summary>
	public void resultStateInvoke ()
	{
		if (GameData.PLAY_MODE == 1 && g_rState == ResultState.win) {
			if ((AchievementName.isRate == 0 && AchievementName.remider == 2) || (AchievementName.remider == 15 && AchievementName.isRate == 0)) {
				g_gameState = GameState.rate;
				AchievementName.remider += 1;
				FileStorage.setInt("remider", AchievementName.remider);
				rateObj.SetActiveRecursively(true);
				// Splits the prompt text on '|' and draws each part 0.05 lower than the previous
				// one, so the two parts of s land at y 0.55 and 0.50.
				char[] splitDetail = {'|'};
				string[] cupStr = s.Split (splitDetail); 
				for (int i = 0; i < cupStr.Length; i++) {
					commonUI.wordDisplay (cupStr [i], new Vector3 (0.35f, 0.55f - i * 0.05f, 30f), rateDesParent, "Setting", 0.8f, 1f);
				}
			} else {
				AchievementName.remider += 1;
				if (AchievementName.isRate == 0)
					FileStorage.setInt("remider", AchievementName.remider);
				g_gameState = GameState.result;
			}
		} else {
			// Every other mode, and any loss in normal mode, goes straight to the button-handling
			// state.
			g_gameState = GameState.result;
		}
	}
	
	/// <summary>
	/// Entry point for showing a result. g_gameState is set to wait first, so Update ignores clicks
	/// while the panel is built. commonResultInit must run before the mode method, because it
	/// creates commonUIBackgrond and resets the tree the mode methods then reveal. A PLAY_MODE
	/// value outside 1, 2, 3, 5, 6 and 7 gets only the common UI.
	/// </summary>
	public void result ()
	{
		g_gameState = GameState.wait;
		commonResultInit ();
		if (GameData.PLAY_MODE == 1) {
			normal_play_result ();
		} else if (GameData.PLAY_MODE == 2) {
			champion_play_result ();
		} else if (GameData.PLAY_MODE == 3) {
			iron_play_result ();
		} else if (GameData.PLAY_MODE == 7) {
			target_play_result ();
		} else if (GameData.PLAY_MODE == 5) {
			air_play_result ();
		} else if (GameData.PLAY_MODE == 6) {
			para_play_result ();
		}
		Appear ();
	}
	
	/// <summary>
	/// Runs 0.7 s after Appear through Invoke. The startAnimationTime stamped here is the zero
	/// point for every delay Update measures.
	/// </summary>
	public void resultAnimationInvoke ()
	{
		Platform.showFreatureView (1);
		startAnimationTime = Time.time;
		result_ani_start = true;
		getGoldAndExp ();
	}
	
	/// <summary>
	/// Shows the header with current totals minus this round's earnings, so Update's count-up adds
	/// them back on screen. Example: nowGold 500 with getGold 40 shows 460 first. Championships
	/// with rewardCrash subtract the money earned instead and show full gold.
	/// </summary>
	public void Appear ()
	{
		if (GameData.PLAY_MODE == 2) {
			if(!rewardCrash) {
				commonUIBackgrond.GetComponent <UpMessageDisplay> ().displayUpMessage (AchievementName.nowGold - GameData.getGold, AchievementName.nowMoney, AchievementName.starCount, AchievementName.nowExperience - GameData.getExp);
				rewardGold.guiTexture.texture = rewardPic[0];
			} else {
				commonUIBackgrond.GetComponent <UpMessageDisplay> ().displayUpMessage (AchievementName.nowGold, AchievementName.nowMoney - GameData.getMoney, AchievementName.starCount, AchievementName.nowExperience - GameData.getExp);
				rewardGold.guiTexture.texture = rewardPic[1];
			}
		} else {
			commonUIBackgrond.GetComponent <UpMessageDisplay> ().displayUpMessage (AchievementName.nowGold - GameData.getGold, AchievementName.nowMoney, AchievementName.starCount, AchievementName.nowExperience - GameData.getExp);
		}
		
		right.active = true;
		
		right.animation.Play ("overRightAppear");
		
		commonUIBackgrond.GetComponent <UpMessageDisplay> ().appear ();
		
		Invoke ("resultAnimationInvoke", 0.7f);
	}
	
	/// <summary>
	/// Reverse of Appear: plays the slide-out and hides the header. ButtonClick calls it just
	/// before the delayed buttonClick.
	/// </summary>
	public void disAppear ()
	{
		right.animation.Play ("overRightDisAppear");
		
		commonUIBackgrond.GetComponent <UpMessageDisplay> ().disAppear ();
		
		Platform.hideFreatureView ();

	}
	
	void Start ()
	{
		
	}
	
	/// <summary>
	/// Loads a fresh CommonUI header and resets the result tree. loading and rateObj end active at
	/// their roots with all children hidden, so a later SetActiveRecursively(true) shows them
	/// whole. The people icon texture is chosen by GameData.nowSexIndex.
	/// </summary>
	public void commonResultInit()
	{
		displayCommonUI();
		setUI();
		loading.SetActiveRecursively(false);
		loading.active = true;
		rateObj.SetActiveRecursively(false);
		rateObj.active = true;
		shop.active = true;
		peopleBackground.active = true;
		people.active = true;
		people.guiTexture.texture = peoplePic [GameData.nowSexIndex];
	}
	
	/// <summary>
	/// Deactivating the whole tree and then reactivating only the root and the recorded list gives
	/// each result the same starting visibility.
	/// </summary>
	public void setUI()
	{
		resultAll.SetActiveRecursively(false);
		resultAll.active = true;
		ResetActiveObj ();
	}
	
	
	public void starAppearVoice()
	{
		ct_audio.playSound(STATE_AUDIO_NAME.STAR_APPEAR);
	}
	/// <summary>
	/// Coroutine started once by Update. Each reveal activates a star, plays its appear clip,
	/// schedules the star sound 0.1 s later and waits 0.35 s. Normal mode reveals slots 0 to
	/// hasStarCount - 1 in order.
	/// </summary>
	public IEnumerator starAnimation ()
	{
		float invokeStarTime = 0.1f;
		if (GameData.PLAY_MODE == 1) {
			for (int i = 0; i < hasStarCount; i++) {
				res_star [i].active = true;
				res_star [i].animation.Play ("starAppear" + (i + 1));
				Invoke("starAppearVoice", invokeStarTime);
				yield return new WaitForSeconds (0.35f);
			} 
		} else {
			// Other modes map the count onto slots: one star uses slot 1 with clip 2, two stars
			// use slot 0 and then slot 2 with clip 3, and any other count uses slots from 0
			// upward.
			if(hasStarCount == 1) {
				
				res_star [hasStarCount].active = true;
				res_star [hasStarCount].animation.Play ("starAppear" + (hasStarCount + 1));
				Invoke("starAppearVoice", invokeStarTime);
				yield return new WaitForSeconds (0.35f);
				
			} else if(hasStarCount == 2) {
				
				for (int i = 0; i < hasStarCount; i ++) {
					if (i == 0) {
						res_star [i].active = true;
						res_star [i].animation.Play ("starAppear" + (i + 1));
						Invoke("starAppearVoice", invokeStarTime);
						yield return new WaitForSeconds (0.35f);
					} else {
						res_star [i + 1].active = true;
						res_star [i + 1].animation.Play ("starAppear" + (i + 2));
						Invoke("starAppearVoice", invokeStarTime);
					}
				}
				
			} else {
				
				for (int i = 0; i < hasStarCount; i++) {
					res_star [i].active = true;
					res_star [i].animation.Play ("starAppear" + (i + 1));		
					Invoke("starAppearVoice", invokeStarTime);
					yield return new WaitForSeconds (0.35f);
				} 
				
			}
		}
	}
	
	/// <summary>
	/// Called once by Update after the star window has passed.
	/// </summary>
	public void recordAnimation ()
	{
		res_record.active = true;
		res_record.animation.Play ("recordAppear");
	}
	
	/// <summary>
	/// Has two halves: the timed result sequence, then input handling. Input handling is skipped
	/// while the header is not waiting, or when the mouse shows no activity this frame.
	/// </summary>
	void Update ()
	{
		if (result_ani_start) {
			if (hasStar) {
				StartCoroutine ("starAnimation");
				hasStar = false;
			}
			
			if (hasNewRecord && (Time.time - startAnimationTime) > starAnimationTime) {
				hasNewRecord = false;
				recordAnimation ();
			}
			
			// The gold count starts only after both the star and record windows; with two stars
			// that is after 0.7 + 0.35 = 1.05 s.
			if (hasGold && ((Time.time - startAnimationTime) > (starAnimationTime + recordAnimationTime))) {
				if(!rewardCrash) {
					// The return value of changNumberMessage is treated as the number of frames
					// the count takes. rewardCrash championships count money instead of gold, into
					// the same parent and position.
					fpsSum = commonUIBackgrond.GetComponent <UpMessageDisplay> ().changNumberMessage (GameData.getGold, AchievementName.nowGold - GameData.getGold, "gold", res_gold_parent, goldVec);
				} else {
					fpsSum = commonUIBackgrond.GetComponent <UpMessageDisplay> ().changNumberMessage (GameData.getMoney, AchievementName.nowMoney - GameData.getMoney, "money", res_gold_parent, goldVec);
				}
				hasGold = false;
				fpsCount = 0;
				fpsStart = true;
			}
			
			// Phase one: fpsCount climbs from 0 to fpsSum + 1, then the experience count starts,
			// fpsCount becomes -1 and fpsOverCount climbs to the new fpsSum before
			// resultStateInvoke runs. Example: if gold returns 30, fpsCount counts 1 to 31 over 31
			// frames, and the experience count starts on the next frame.
			if (fpsStart) {
				if (fpsCount == -1) {
					if (fpsOverCount == fpsSum) {
						resultStateInvoke ();
						fpsStart = false;
					}
					fpsOverCount ++;
				} else if (fpsCount < (fpsSum + 1)) {
					fpsCount ++;
				} else {
					fpsSum = commonUIBackgrond.GetComponent <UpMessageDisplay> ().changNumberMessage (GameData.getExp, AchievementName.nowExperience - GameData.getExp, "exp", res_exp_parent, expVec);
					fpsCount = -1;
					fpsOverCount = 0;
				}
				
				
			}
		}
		
		// Update reads commonUIBackgrond every frame, so it relies on displayCommonUI having run.
		// Clicks wait until the header's own animation is back in its wait state.
		if (commonUIBackgrond.GetComponent <UpMessageDisplay> ().g_state != UpMessageDisplay.State.wait) {
			return;
		}
		
		
		// Down is checked before up and held, so a frame with a fresh press reports phase 0. A
		// frame with no mouse activity returns early and leaves every pressed flag as it was.
		if (Input.GetMouseButtonDown (0)) {
			tmpPhase = 0;
		} else if (Input.GetMouseButtonUp (0)) {
			tmpPhase = 2; 
		} else if (Input.GetMouseButton (0)) {
			tmpPhase = 1; 
		} else {
			return;
		}
		switch (g_gameState) {
			case GameState.rate:
				buttonClickBehaviour (Input.mousePosition, tmpPhase, rateButton, ref bannerButtonPressed [25], bannerButtonPress, bannerButtonUnpressed, ButtonClick, RATE_BUTTON);
				buttonClickBehaviour (Input.mousePosition, tmpPhase, laterButton, ref bannerButtonPressed [26], bannerButtonPress, bannerButtonUnpressed, ButtonClick, LATER_BUTTON);
				break;
			// The mode branches bind the same slots to different codes. Slot 1 is NEXT in normal
			// mode, CHAMPION_NEXT in championships and a restart code in the challenge modes.
			// MENU, SHOP and PEOPLE are bound in every mode.
			case GameState.result:
                 if (GameData.PLAY_MODE == 1) {
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[0], ref bannerButtonPressed[1], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.RESTART);
                        // NEXT can be clicked only when checkCanNext agrees; normal_play_result
                        // hides slot 1 under the same test.
                        if (checkCanNext())
                        {
                            buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[1], ref bannerButtonPressed[2], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.NEXT);
                        }
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[2], ref bannerButtonPressed[3], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.HOLE_SECTION);
                    } else if (GameData.PLAY_MODE == 2) {
                        if (!isComplete) {
                            buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[1], ref bannerButtonPressed[15], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.CHAMPION_NEXT);
                            buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[0], ref bannerButtonPressed[16], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.GIVE_UP);
                        }
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[2], ref bannerButtonPressed[17], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.BACK_CUP_SECTION);
                    } else if (GameData.PLAY_MODE == 3) {
                        // Mirrors iron_play_result: next is offered while both holes and shots are
                        // within their limits, and restart once either limit is passed. Both tests
                        // read the counters already incremented there.
                        if (CT_Aerial.nowHoleIndex <= CT_Aerial.allHoleIndex && CT_Aerial.hitCount <= CT_Aerial.allHitCount) {
                            buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[0], ref bannerButtonPressed[18], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.IRON_NEXT);
                        }

                        if (CT_Aerial.nowHoleIndex > CT_Aerial.allHoleIndex) {
                            buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[1], ref bannerButtonPressed[20], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.IRON_RESTART);
                        } else if (CT_Aerial.hitCount > CT_Aerial.allHitCount) {
                            buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[1], ref bannerButtonPressed[20], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.IRON_RESTART);
                        }

                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[2], ref bannerButtonPressed[19], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.BACK_TYPE_SECTION);
                    } else if (GameData.PLAY_MODE == 7) {
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[2], ref bannerButtonPressed[19], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.BACK_TYPE_SECTION);
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[1], ref bannerButtonPressed[20], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.TARGET_RESTART);
                    } else if (GameData.PLAY_MODE == 6) {
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[2], ref bannerButtonPressed[19], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.BACK_TYPE_SECTION);
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[1], ref bannerButtonPressed[20], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.PARA_RESTART);
                    } else if (GameData.PLAY_MODE == 5) {
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[2], ref bannerButtonPressed[19], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.BACK_TYPE_SECTION);
                        buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[1], ref bannerButtonPressed[20], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.AIR_RESTART);
                    }
                 buttonClickBehaviour(Input.mousePosition, tmpPhase, u_gObj[3], ref bannerButtonPressed[4], bannerButtonPress, bannerButtonUnpressed, ButtonClick, ResultControler.MENU);
                 buttonClickBehaviour(Input.mousePosition, tmpPhase, shop, ref bannerButtonPressed[31], iconButtonPress, iconButtonUnpressed, ButtonClick, ResultControler.SHOP);
                 buttonClickBehaviour(Input.mousePosition, tmpPhase, peopleBackground, ref bannerButtonPressed[32], iconButtonPress, iconButtonUnpressed, ButtonClick, ResultControler.PEOPLE);
			    break;
		}
		
	}
	
	private bool ListPress (GameObject button, float newY, int index)
	{
		startPosition = newY;
		return false;
	}
	
	private bool ArrowDrag (float newY, int index)
	{
		return false;
	}
	
	private bool noAnimationButtonPress (GameObject button)
	{
		return false;
	}
	
	/// <summary>
	/// Plays the pressed clip and press sound unless the release clip is still playing. A re-press
	/// during the release gets neither.
	/// </summary>
	private bool bannerButtonPress (GameObject button)
	{
		if (!button.animation.IsPlaying ("button_banner_unpressed")) {
			button.animation.Play ("button_banner_pressed");
			ct_audio.playGuiPressed(1);
		}
		return false;
	}
	
	/// <summary>
	/// Icon version of the press handler, with its own clips and press sound 0.
	/// </summary>
	private bool iconButtonPress (GameObject button)
	{
		if (!button.animation.IsPlaying ("button_icon_unpressed")) {
			button.animation.Play ("button_icon_pressed");
			ct_audio.playGuiPressed(0);
		}
		return false;
	}
	
	/// <summary>
	/// Release handlers play the unpressed clip. buttonClickBehaviour calls them only when the
	/// pointer leaves a pressed button, not on a completed click.
	/// </summary>
	private bool bannerButtonUnpressed (GameObject button)
	{
		button.animation.Play ("button_banner_unpressed");
		return true;
	}
	
	private bool iconButtonUnpressed (GameObject button)
	{
		button.animation.Play ("button_icon_unpressed");
		return true;
	}
	
	private bool noAnimationButtonUnpressed (GameObject button)
	{
		return true;
	}
	
	/// <summary>
	/// The rate-prompt codes act at once and leave the result panel up. Any other code slides out
	/// the panel and header and runs buttonClick 0.51 s later.
	/// </summary>
	private bool ButtonClick(int index)
	{
		clickIndex = index;
		if(index == LATER_BUTTON || index == RATE_BUTTON) {
			buttonClick();
		} else {
			Invoke ("buttonClick", 0.51f);
			disAppear ();
			ct_result.guiControler.resultDisAppear();
		}
		return true;
	}
	
	/// <summary>
	/// Stops all sound and shows the loading overlay that commonResultInit left hidden, before a
	/// scene load.
	/// </summary>
	public void loadingStart()
	{
		ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
		loading.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Scene changes go through the middle scene: mustToSceneIndex records the destination, then
	/// GameData.middelSceneIndex is loaded. The challenge restart codes instead re-run the mode's
	/// init with its stored difficulty and load nothing. The rate codes close the prompt and return
	/// to the result state.
	/// </summary>
	public void buttonClick()
	{
		int index = clickIndex;
		switch (index) {
			case ResultControler.RESTART:
				// restart
				loadingStart();
				GameData.mustToSceneIndex = Application.loadedLevel;
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			// After hole 18 the player goes back to hole choice in scene 1. Otherwise
			// sceneSmallIndex grows by one and the current scene reloads through the middle scene.
			case ResultControler.NEXT:
				loadingStart();
				if(SceneMessage.sceneSmallIndex == 18) {
					GameData.chooseSmallHole = true;
					GameData.mustToSceneIndex = 1;
					Application.LoadLevel (GameData.middelSceneIndex);
				} else {
					SceneMessage.sceneSmallIndex += 1;
					GameData.mustToSceneIndex = Application.loadedLevel;
					Application.LoadLevel (GameData.middelSceneIndex);
				}
				break;
			case ResultControler.HOLE_SECTION:
				// hole section
				loadingStart();
				if(GameData.PLAY_MODE == 1) {
					GameData.chooseSmallHole = true;
				}
				GameData.mustToSceneIndex = 1;
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			case ResultControler.MENU:
				// menu
				loadingStart();
				GameData.mustToSceneIndex = 0;
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			case ResultControler.BACK_CUP_SECTION:
				loadingStart();
				GameData.mustToSceneIndex = 1;
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			case ResultControler.GIVE_UP:
				loadingStart();
				ct_champion.cancelChampionShip (GameData.championIndex, false);
				GameData.mustToSceneIndex = 1;
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			case ResultControler.CHAMPION_NEXT:
				loadingStart();
				ct_champion.getNextHole (GameData.championIndex, GameData.chamionMessage [GameData.championIndex].complete);
				GameData.mustToSceneIndex = 2;
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			// Reads the hole list at nowHoleIndex - 1, after iron_play_result has already added
			// one to nowHoleIndex. Both the big and small values get + 1 when stored in
			// SceneMessage.
			case ResultControler.IRON_NEXT:
				loadingStart();
				SceneMessage.sceneBigIndex = CT_Aerial.holeIndex + 1;
				SceneMessage.sceneSmallIndex = CT_Aerial.hole [CT_Aerial.nowHoleIndex - 1] + 1;
				GameData.mustToSceneIndex = 2;
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			case ResultControler.BACK_TYPE_SECTION:
				loadingStart();
				GameData.mustToSceneIndex = 1;
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			case ResultControler.IRON_RESTART:
				ct_aerial.init (CT_Aerial.difficulty);
				break;
			case ResultControler.AIR_RESTART:
				ct_airDrop.init (CT_AirDrop.difficulty);
				break;
			case ResultControler.TARGET_RESTART:
				ct_target.init (CT_TargetPractice.difficulty);
				break;
			case ResultControler.PARA_RESTART:
				ct_parabola.init (CT_ParabolaMaster.difficulty);
				break;
			// Marks the game as rated and saves that, so resultStateInvoke's prompt conditions
			// fail from then on.
			case ResultControler.RATE_BUTTON:
				rateObj.SetActiveRecursively(false);
				AchievementName.isRate = 1;
				FileStorage.setInt("isRate", AchievementName.isRate);
				g_gameState = GameState.result;
				Platform.rate();
				break;
			case ResultControler.LATER_BUTTON:
				rateObj.SetActiveRecursively(false);
				g_gameState = GameState.result;
				break;
			// SHOP and PEOPLE both open scene 3 with lastSceneIndex 1. Only shopSkillAchIndex
			// differs: 1 for the shop and 4 for people.
			case ResultControler.SHOP:
				GameData.chooseSmallHole = true;
				GameData.lastSceneIndex = 1;
				GameData.mustToSceneIndex = 3;
				GameData.shopSkillAchIndex = 1;
				loadingStart();
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
			case ResultControler.PEOPLE:
				GameData.chooseSmallHole = true;
				GameData.lastSceneIndex = 1;
				GameData.mustToSceneIndex = 3;
				GameData.shopSkillAchIndex = 4;
				loadingStart();
				Application.LoadLevel (GameData.middelSceneIndex);
				break;
		
		}
	}
	
	/// <summary>
	/// Extracts one 4-bit field from a packed int. The field number is smallIndex mod 6, so each
	/// int holds six holes. Example: smallIndex 7 gives shift 4, and with bestBarCount 0x530 the
	/// mask 0xF0 keeps 0x30, which shifts down to 3. A negative remainder is clamped to shift 0.
	/// </summary>
	private int parseBestBarCount (int bestBarCount, int smallIndex)
	{
		int dealIndex = 0xf;
		int dealNum = 4 * (smallIndex % 6);
		if (dealNum < 0) {
			dealNum = 0;
		}
		dealIndex <<= dealNum;
		dealIndex &= bestBarCount;
		dealIndex >>= dealNum;
		return dealIndex;
	}
	
	/// <summary>
	/// Holes 1 and 2 can always be followed. For other holes the best stroke count is read: holes
	/// 1-6, 7-12 and 13 onward map to the course's first, second and third packed int. A stored 0
	/// counts as never finished; otherwise next opens when the best is at or under the hole's par.
	/// Example: course 2, hole 9 reads bestBarInt[4], field 2.
	/// </summary>
	public bool checkCanNext ()
	{
		if(SceneMessage.sceneSmallIndex == 1 || SceneMessage.sceneSmallIndex == 2) {
			return true;
		}
		
		int index = 0;
		int holeIndex = SceneMessage.sceneSmallIndex - 1;
		if (holeIndex < 6) {
			index = 0;
		} else if (holeIndex < 12) {
			index = 1;
		} else {
			index = 2;
		}
	
		int bigIndex = SceneMessage.sceneBigIndex - 1;
		int realIndex = AchievementName.bestBarInt [bigIndex * 3 + index];
		int barNum = parseBestBarCount (realIndex, holeIndex);
		
		if (barNum == 0) {
			return false;
		} 

		if (barNum <= SceneMessage.sceneStandardBar [SceneMessage.sceneBigIndex - 1,SceneMessage.sceneSmallIndex - 1]) {
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Destroys the header made by displayCommonUI and asks Unity to free assets nothing references
	/// any more.
	/// </summary>
	public void destoryCommonUI()
	{
		DestroyImmediate (commonUIBackgrond);
		commonUIBackgrond = null;
		Resources.UnloadUnusedAssets ();
	}
	
	/// <summary>
	/// Loads the prefab, replaces the reference with a clone of it, and wires audio and commonUI
	/// into the clone's UpMessageDisplay. Each call makes a new clone.
	/// </summary>
	public void displayCommonUI()
	{
		commonUIBackgrond = Resources.Load( "Gaming/Prefab/CommonUI") as GameObject;
		commonUIBackgrond = Instantiate(commonUIBackgrond) as GameObject;
		commonUIBackgrond.GetComponent <UpMessageDisplay> ().setAudio (ct_audio);
		commonUIBackgrond.GetComponent <UpMessageDisplay> ().setObj (commonUI);
	}
	
	/// <summary>
	/// Arms the gold step of Update's sequence. The experience step follows from the gold step.
	/// </summary>
	public void getGoldAndExp()
	{
		hasGold	= true;
	}
	
	/// <summary>
	/// Press-drag-release tracker. The press handler runs on the first down inside the area, and
	/// the drag handler runs while the button is held inside. Release only clears the flag, and
	/// leaving the area clears it and calls the normal handler.
	/// </summary>
	private void arrowDragBehaviour (Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressListMethod press, DragMethod drag, NormalMethod normal, float newY, int index)
	{
		if (inArea (position, button)) {
			switch (phase) {
			case 0:
				if (!pressedFlag) {
					pressedFlag = true;
					press (button, newY, index);
				}
				break;
			case 1:
				if (pressedFlag) {
					pressedFlag = true;
					drag (newY, index);
				}
				break;
			case 2:
				if (pressedFlag) {
					pressedFlag = false;
				}
				break;
			}
		} else {
			if (pressedFlag) {
				pressedFlag = false;
				normal (button);
			}
		}
	}
	
	/// <summary>
	/// A click needs a press or hold inside the button followed by a release inside it. Moving out
	/// while pressed resets the flag and plays the release clip, which cancels the click. A hold
	/// also counts as a press, so sliding onto a button and releasing clicks it.
	/// </summary>
	private void buttonClickBehaviour (Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ButtonClickMethod click, int index)
	{
		if (inArea (position, button)) {
			switch (phase) {
			case 0:
				if (!pressedFlag) {
					pressedFlag = true;
					press (button);
				}
				break;
			case 1:
				if (!pressedFlag) {
					pressedFlag = true;
					press (button);
				}
				break;
			case 2:
				if (pressedFlag) {
					pressedFlag = false;
					click (index);
				}
				break;
			}
		} else {
			if (pressedFlag) {
				pressedFlag = false;
				normal (button);
			}
		}
	}
	
	/// <summary>
	/// Uses strict comparisons against the GUITexture's screen rectangle, so a point exactly on an
	/// edge counts as outside. The transform position is saved and restored around the test.
	/// </summary>
	public bool inArea (Vector2 position, GameObject mArea)
	{
		Vector3 temp = mArea.transform.position;
		bool flag = position.x > mArea.guiTexture.GetScreenRect ().xMin && position.x < mArea.guiTexture.GetScreenRect ().xMax && position.y > mArea.guiTexture.GetScreenRect ().yMin && position.y < mArea.guiTexture.GetScreenRect ().yMax;
		mArea.transform.position = temp;

		return flag;
	}
	
	/// <summary>
	/// Fills the three standings rows. cupName and AIName are split with
	/// ChampionshipInfo.splitDetail and parsed as ints, so each needs at least two numeric parts or
	/// int.Parse throws. Totals are tagged 0 for the player and 1-2 for the AIs before sorting, so
	/// each sorted row can still fetch its owner's per-hole list.
	/// </summary>
	public void championDetailDisplay ()
	{
		string[] splitStr = GameData.chamionMessage [GameData.championIndex].cupName.Split (ChampionshipInfo.splitDetail);
		
		ct_champion.initStr ();
		ct_champion.displayName (resultChampionCupName, int.Parse (splitStr[0]), int.Parse (splitStr[1]), 0, 0.235f, true);
		int[] tmpArray = ct_champion.getAllHoleMessage (GameData.championIndex);
		for (int i = 0; i < 3; i ++) {
			placeMessage [i].holeSum = tmpArray [i];
			placeMessage [i].index = i;
		}
		// The player's name index is fixed at 42 into ct_champion.peopleNameStr; the AI name
		// indexes come from the stored AIName.
		placeMessage [0].nameIndex = 42;
		string aiHoleName = GameData.chamionMessage [GameData.championIndex].AIName;
		splitStr = aiHoleName.Split (ChampionshipInfo.splitDetail);
		placeMessage [1].nameIndex = int.Parse (splitStr [0]);
		placeMessage [2].nameIndex = int.Parse (splitStr [1]);
		ct_champion.sortPlaceMessage (placeMessage);
		for (int i = 0; i < 3; i ++) {
			peopleName [i].guiTexture.texture = Resources.Load ("Gaming/Texture/ChampionName/" + ct_champion.peopleNameStr [placeMessage [i].nameIndex])as Texture;
		}
		// Each pass points resultChampionHoleSum at the row for place j and draws one sign and
		// digit per completed hole. The digit is looked up in specialNum by the absolute value,
		// and a zero hides the sign.
		for (int j = 0; j < 3; j ++) {
			if (j == 0) {
				resultChampionHoleSum = resultChampionHoleSum1;
			} else if (j == 1) {
				resultChampionHoleSum = resultChampionHoleSum2;
			} else {
				resultChampionHoleSum = resultChampionHoleSum3;
			}
			tmpArray = new int[GameData.chamionMessage [GameData.championIndex].complete];
			if (placeMessage [j].index == 0) {
				tmpArray = ct_champion.getOwnAllHoleMessage (GameData.championIndex);
			} else if (placeMessage [j].index == 1) {
				tmpArray = ct_champion.getAI1AllHoleMessage (GameData.championIndex);
			} else {
				tmpArray = ct_champion.getAI2AllHoleMessage (GameData.championIndex);
			}
			for (int i = 0; i < GameData.chamionMessage [GameData.championIndex].complete; i ++) {
				if (tmpArray [i] < 0) {
					resultChampionHoleSum [i * 2].guiTexture.texture = fuhaoTexture [0];
				} else if (tmpArray [i] > 0) {
					resultChampionHoleSum [i * 2].guiTexture.texture = fuhaoTexture [1];
				} else {
					resultChampionHoleSum [i * 2].active = false;
				}
				
				tmpArray[i] = Mathf.Abs(tmpArray [i]);
				
				resultChampionHoleSum [i * 2 + 1].guiTexture.texture = specialNum [tmpArray [i]];
				// Title textures are scaled to 90% of their pixel size times
				// GlobalDefine.ScreenScale. Title i shows digit i + 1, so seven holes use
				// commonNum 1-7.
				resultChampionHoleSumTiTle [i].guiTexture.pixelInset = new Rect (0, 0, commonNum [i+1].width * GlobalDefine.ScreenScale.x * 0.9f, commonNum [i+1].height * GlobalDefine.ScreenScale.y * 0.9f);
				resultChampionHoleSumTiTle [i].guiTexture.texture = commonNum [i + 1];
			}
			// Titles and slots for unplayed holes are hidden. With complete 3, titles 3-6 and
			// slots 6-13 are hidden.
			for (int i = GameData.chamionMessage [GameData.championIndex].complete; i < 7; i ++) {
				resultChampionHoleSumTiTle [i].active = false;
			}
			for (int i = (GameData.chamionMessage [GameData.championIndex].complete * 2); i < 14; i ++) {
				resultChampionHoleSum [i].active = false;
			}
			if (placeMessage [j].holeSum < 0) {
				resultChampionHoleSum [14].guiTexture.texture = fuhaoTexture [0];
			} else if (placeMessage [j].holeSum > 0) {
				resultChampionHoleSum [14].guiTexture.texture = fuhaoTexture [1];
			} else {
				resultChampionHoleSum [14].active = false;
			}
			placeMessage [j].holeSum = Mathf.Abs(placeMessage [j].holeSum);
			// Totals of 10 or more split into tens and units, so 13 shows 1 in slot 15 and 3 in
			// slot 16. Single digits use slot 15 and hide slot 16.
			if (placeMessage [j].holeSum >= 10) {
				int num1 = placeMessage [j].holeSum / 10;
				int num2 = placeMessage [j].holeSum % 10;
				resultChampionHoleSum [15].guiTexture.texture = specialNum [num1];
				resultChampionHoleSum [16].guiTexture.texture = specialNum [num2];
			} else {
				resultChampionHoleSum [16].active = false;
				resultChampionHoleSum [15].guiTexture.texture = specialNum [placeMessage [j].holeSum];
			}
		}
		// Championships 0-1 finish after 3 holes, 2-3 after 5, and all others after 7. isComplete
		// decides the buttons in Update and the cup in champion_play_result.
		isComplete = false;
		if (GameData.championIndex >= 0 && GameData.championIndex <= 1) {
			if (GameData.chamionMessage [GameData.championIndex].complete == 3) {
				isComplete = true;
			}
		} else if (GameData.championIndex >= 2 && GameData.championIndex <= 3) {
			if (GameData.chamionMessage [GameData.championIndex].complete == 5) {
				isComplete = true;
			}
		} else {
			if (GameData.chamionMessage [GameData.championIndex].complete == 7) {
				isComplete = true;
			}
		}
		// Only championships 5 and 6 switch the reward display to money.
		if(GameData.championIndex >= 5 && GameData.championIndex <= 6) {
			rewardCrash = true;
		}
	}
	
	
	/// <summary>
	/// Points gold and experience drawing at the championship panel and draws both as 0, so Update
	/// can count them up in place. It also hides the win and fail markers and uses background 0.
	/// </summary>
	public void setChampionDetail ()
	{
		int ai1Hit = GameData.ai1;
		int ai2Hit = GameData.ai2;

		if(ct_result.ct_score.hitCount <= ai1Hit && ct_result.ct_score.hitCount <= ai2Hit) {
			championFaild.active = false;
			championWin.active = false;
			championBackground.guiTexture.texture = championBackgroundPic[0];
		} else {
			championWin.active = false;
			championFaild.active = false;
			championBackground.guiTexture.texture = championBackgroundPic[0];
		}
		res_gold_parent = res_champion_gold_parent;
		res_exp_parent = res_champion_exp_parent;
		goldVec = champion_gold_vec;
		expVec = champion_exp_vec;
		goldDisplay(0, champion_gold_vec);
		expDisplay(0, champion_exp_vec);
		
	}
	
	/// <summary>
	/// Shared tail of the four challenge results. It retargets gold and experience to the challenge
	/// panel, draws both as 0, and sets the course badge from sceneBigIndex - 1. It then destroys
	/// the championship and normal win and lose panels, which these results do not show.
	/// </summary>
	public void chanllgeCommonInit()
	{
		res_gold_parent = res_chanllge_gold_parent;
		res_exp_parent = res_chanllge_exp_parent;
		goldVec = chanllge_gold_vec;
		expVec = chanllge_exp_vec;
		goldDisplay(0, chanllge_gold_vec);
		expDisplay(0, chanllge_exp_vec);
		chanllgeSign.guiTexture.texture = signPic[SceneMessage.sceneBigIndex - 1];
		DestroyImmediate(resultChampionCommon);
		resultChampionCommon = null;
		DestroyImmediate(resultWin);
		resultWin = null;
		DestroyImmediate(resultFaild);
		resultFaild = null;
	}
	
	/// <summary>
	/// Shows the challenge panel without its iron part and draws the star count as one digit. Zero
	/// stars selects the fail look. Stars past the earned count are hidden, so 2 stars hides slot
	/// 2. Slot 0 is hidden and slot 1 carries the restart face that Update binds to PARA_RESTART.
	/// </summary>
	public void para_play_result () 
	{
		chanllgeAllObj.SetActiveRecursively(true);
		ironObj.SetActiveRecursively(false);
		
		other_score_sign.guiTexture.texture = specialNum[CT_ParabolaMaster.getStar];
		
		
		if(CT_ParabolaMaster.getStar == 0) {
			chanllgeSuccessSign.active = false;
			chanllgeBackground.guiTexture.texture = championBackgroundPic[1];
		} else {
			chanllgeFildSign.active = false;
			chanllgeBackground.guiTexture.texture = championBackgroundPic[0];
		}
		for(int i = CT_ParabolaMaster.getStar; i < 3; i ++) {
			chanllge_star[i].active = false;
		}
		chanllgeCommonInit ();
		u_gObj [0].active = false;
		u_gObj [1].active = true;
		u_gObj [1].guiTexture.texture = u_gTexture [1];
		u_gObj [2].guiTexture.texture = u_gTexture [9];
		u_gObj [3].guiTexture.texture = u_gTexture [4];
	}
	
	public void air_play_result () 
	{
		chanllgeAllObj.SetActiveRecursively(true);
		ironObj.SetActiveRecursively(false);
		
		other_score_sign.guiTexture.texture = specialNum[CT_AirDrop.getStar];
		
		// Unlike para and target, success here follows CT_AirDrop.isReach, not a zero star count.
		// A reached drop with 0 stars still gets the success look.
		if(!CT_AirDrop.isReach) {
			chanllgeSuccessSign.active = false;
			chanllgeBackground.guiTexture.texture = championBackgroundPic[1];
		} else {
			chanllgeFildSign.active = false;
			chanllgeBackground.guiTexture.texture = championBackgroundPic[0];
		}
		
		for(int i = CT_AirDrop.getStar; i < 3; i ++) {
			chanllge_star[i].active = false;
		}
		
		chanllgeCommonInit ();
		u_gObj [0].active = false;
		u_gObj [1].active = true;
		u_gObj [1].guiTexture.texture = u_gTexture [1];
		u_gObj [2].guiTexture.texture = u_gTexture [9];
		u_gObj [3].guiTexture.texture = u_gTexture [4];
		
	}
	
	/// <summary>
	/// Same flow as para_play_result, reading CT_TargetPractice's star count. Update binds slot 1
	/// to TARGET_RESTART.
	/// </summary>
	public void target_play_result () 
	{
		chanllgeAllObj.SetActiveRecursively(true);
		ironObj.SetActiveRecursively(false);
		
		other_score_sign.guiTexture.texture = specialNum[CT_TargetPractice.getStar];
		
		if(CT_TargetPractice.getStar == 0) {
			chanllgeSuccessSign.active = false;
			chanllgeBackground.guiTexture.texture = championBackgroundPic[1];
		} else {
			chanllgeFildSign.active = false;
			chanllgeBackground.guiTexture.texture = championBackgroundPic[0];
		}
		
		
		for(int i = CT_TargetPractice.getStar; i < 3; i ++) {
			chanllge_star[i].active = false;
		}
		
		chanllgeCommonInit ();
		u_gObj [0].active = false;
		u_gObj [1].active = true;
		u_gObj [1].guiTexture.texture = u_gTexture [1];
		u_gObj [2].guiTexture.texture = u_gTexture [9];
		u_gObj [3].guiTexture.texture = u_gTexture [4];
	}
	
	/// <summary>
	/// Shows the shot total, then adds one to nowHoleIndex and hitCount before deciding. The run
	/// continues while both stay within their limits. Example: with allHoleIndex 3, nowHoleIndex
	/// going to 3 continues if shots allow, and going to 4 ends the run. Update and buttonClick
	/// read these incremented values.
	/// </summary>
	public void iron_play_result ()
	{
		chanllgeAllObj.SetActiveRecursively(true);
		otherObj.SetActiveRecursively(false);
		allShotCountDisplay(CT_Aerial.hitCount);
		CT_Aerial.nowHoleIndex += 1;
		CT_Aerial.hitCount += 1;
		bool flag = false;
		
		if (CT_Aerial.nowHoleIndex <= CT_Aerial.allHoleIndex) {
			if (CT_Aerial.hitCount <= CT_Aerial.allHitCount) {
				flag = true;
			} else {
				flag = false;
			}
		} else {
			flag = false;
		}
		
		// Mid-run holes hide the score, pass and fail signs and all stars; only the end of the run
		// shows them.
		if (flag) {
			chanllge_iron_scoreObj.SetActiveRecursively(false);
			chanllgeSuccessSign.active = false;

			chanllgeFildSign.active = false;
			for(int i = 0; i < 3; i ++) {
				chanllge_star[i].active = false;
			}
		} else {
			for(int i = CT_Aerial.getStar; i < 3; i ++) {
				chanllge_star[i].active = false;
			}
			iron_score_sign.guiTexture.texture = specialNum[CT_Aerial.getStar];
			if(CT_Aerial.getStar == 0) {
				chanllgeSuccessSign.active = false;
				chanllgeBackground.guiTexture.texture = championBackgroundPic[1];
			} else {
				chanllgeFildSign.active = false;
			}
		}
		chanllgeCommonInit ();
		// While the run continues, slot 0 becomes the next button at downButtonX2 and slot 1 is
		// hidden. At the end, slot 0 is hidden and slot 1 shows the restart face.
		if (CT_Aerial.nowHoleIndex <= CT_Aerial.allHoleIndex) {
			if (CT_Aerial.hitCount <= CT_Aerial.allHitCount) {
				u_gObj [0].active = true;
				u_gObj [0].transform.position = new Vector3 (downButtonX2, u_gObj [0].transform.position.y, u_gObj [0].transform.position.z);
				u_gObj [0].guiTexture.texture = u_gTexture [2];
				u_gObj [1].active = false;
			} else {
				u_gObj [0].active = false;
				u_gObj [1].active = true;
				u_gObj [1].guiTexture.texture = u_gTexture [1];
			}
		} else {
			u_gObj [0].active = false;	
			u_gObj [1].active = true;
			u_gObj [1].guiTexture.texture = u_gTexture [1];
		}
		
		u_gObj [2].guiTexture.texture = u_gTexture [9];
		u_gObj [3].guiTexture.texture = u_gTexture [4];
	}
	
	public void time_play_result()
	{

	}
	
	/// <summary>
	/// Arms the star animation; zero stars return early and nothing animates. starAnimationTime
	/// becomes 0.35 s per star, so 2 stars delay the record badge to 0.7 s. Visibility among the
	/// first six star slots is swapped to match the slots starAnimation reveals.
	/// </summary>
	public void setStar (int starCount)
	{
		if (starCount == 0) {
			return;
		}
		hasStar = true;
		hasStarCount = starCount;
		starAnimationTime = 0.35f * hasStarCount;
		if (starCount == 1) {
			res_star [1].active = false;
			res_star [4].active = true;
		} else if (starCount == 2) {
			res_star [0].active = false;
			res_star [2].active = false;
			res_star [3].active = true;
			res_star [5].active = true;
		} else if (starCount == 3) {
			res_star [0].active = false;
			res_star [3].active = true;
			res_star [1].active = false;
			res_star [4].active = true;
			res_star [2].active = false;
			res_star [5].active = true;
		}
	}
	/// <summary>
	/// Order matters. setChampionDetail and championDetailDisplay run before the unused panels are
	/// destroyed, and isComplete, which championDetailDisplay sets, decides the buttons and the
	/// cup.
	/// </summary>
	public void champion_play_result ()
	{
		resultChampionCommon.SetActiveRecursively(true);
		
		setChampionDetail ();
		championDetailDisplay ();
		DestroyImmediate(resultWin);
		resultWin = null;
		DestroyImmediate(resultFaild);
		resultFaild = null;
		DestroyImmediate(chanllgeAllObj);
		chanllgeAllObj = null;
		
		if (isComplete) {
			u_gObj [0].active = false;
			u_gObj [1].active = false;
			int cupIndex = 0;
			// Cup texture by championship tier: 0-1 use cup picture 2, 2-3 use picture 1, and the
			// rest use picture 0.
			if (GameData.championIndex >= 0 && GameData.championIndex <= 1) {
				cupIndex = 2;
			} else if (GameData.championIndex >= 2 && GameData.championIndex <= 3) {
				cupIndex = 1;
			} else {
				cupIndex = 0;
			}
			
			
			// The cup slot follows the player's total. Lowest or tied for lowest gives slot 0,
			// strictly highest gives slot 1, and anything else gives slot 2; totals 5, 3, 7 give
			// slot 2. The finished championship is then cancelled through ct_champion.
			int[] tmpArray = ct_champion.getAllHoleMessage (GameData.championIndex);
			if (tmpArray [0] <= tmpArray [1] && tmpArray [0] <= tmpArray [2]) {
				championCup [0].guiTexture.texture = championCupPic [cupIndex];
				championCup [1].active = false;
				championCup [2].active = false;
			} else if (tmpArray [0] > tmpArray [1] && tmpArray [0] > tmpArray [2]) {
				championCup [1].guiTexture.texture = championCupPic [cupIndex];
				championCup [0].active = false;
				championCup [2].active = false;
			} else {
				championCup [2].guiTexture.texture = championCupPic [cupIndex];
				championCup [0].active = false;
				championCup [1].active = false;
			}
			ct_champion.cancelChampionShip(GameData.championIndex, false);
			
		} else {
			for(int i = 0; i < 3; i ++) {
				championCup [i].active = false;
			}
			u_gObj [0].active = true;
			u_gObj [1].active = true;
			u_gObj [0].guiTexture.texture = u_gTexture [6];
			u_gObj [1].guiTexture.texture = u_gTexture [2];
		}
		u_gObj [2].guiTexture.texture = u_gTexture [7];
		u_gObj [3].guiTexture.texture = u_gTexture [4];
	}
	/// <summary>
	/// Reads the win or loss from ct_result's achievement and aliases the panel-specific parents
	/// and positions. It then destroys the championship and challenge panels and fills the chosen
	/// panel.
	/// </summary>
	public void normal_play_result ()
	{
		if (ct_result.ct_achievement.g_rState == CT_Achievement.ResultState.lose) {
			g_rState = ResultState.lose;
		} else {
			g_rState = ResultState.win;
		}
		
		if (g_rState == ResultState.win) {
			res_fuhao = res_normal_success_fuhao_parent;
			res_hole_parent = res_normal_success_hole_parent;
			res_parNum = res_normal_success_par_parent;
			res_gold_parent = res_normal_success_gold_parent;
			res_exp_parent = res_normal_success_exp_parent;
			goldVec = normal_success_gold_vec;			
			expVec = normal_success_exp_vec;
		} else {
			res_fuhao = res_normal_filed_fuhao_parent;
			res_hole_parent = res_normal_filed_hole_parent;
			res_parNum = res_normal_filed_par_parent;
			res_gold_parent = res_normal_filed_gold_parent;
			res_exp_parent = res_normal_filed_exp_parent;
			goldVec = normal_faild_gold_vec;			
			expVec = normal_faild_exp_vec;
		}
		commonNormalResultInit ();
		
		if (g_rState == ResultState.win) {
			resultWin.SetActiveRecursively(true);
			res_success_sign.guiTexture.texture = signPic[SceneMessage.sceneBigIndex - 1];
			holeDisplay(hole, normal_success_hole_vec);
			parDisplay(standardCount, normal_success_par_vec);
			goldDisplay(0, normal_success_gold_vec);
			expDisplay(0, normal_success_exp_vec);
			for (int i = 0; i < 3; i ++) {
				res_star [i + 3].active = true;
				res_star [i].active = false;
				res_star [i + 6].active = false;
			}
			
			hasStar = true;
			hasStarCount = ct_result.ct_achievement.newStarCount;
			starAnimationTime = 0.35f * hasStarCount;
			if (ct_result.ct_achievement.oldStarCount < ct_result.ct_achievement.newStarCount) {
				res_record.active = false;
				hasNewRecord = true;
				res_record_copy.active = false;
			} else {
				res_record.active = false;
				hasNewRecord = false;
				res_record_copy.active = false;
			}

			// Sign badge from strokes relative to par: par gives 0, one under gives 1, two under
			// gives 2, and anything else, including over par, gives 3.
			int starTmpCount;
			if (ct_result.ct_score.hitCount == standardCount) {
				starTmpCount = 0;
			} else if (ct_result.ct_score.hitCount == (standardCount - 1)) {
				starTmpCount = 1;
			} else if (ct_result.ct_score.hitCount == (standardCount - 2)) {
				starTmpCount = 2;
			} else {
				starTmpCount = 3;
			}

			for (int signIndex = 0; signIndex < 4; signIndex ++) {
				res_sign [signIndex].active = false;
				if (signIndex == starTmpCount) {
					res_sign [signIndex].active = true;
				}
			}
			
		} else {
			resultFaild.SetActiveRecursively(true);
			res_faild_sign.guiTexture.texture = signPic[SceneMessage.sceneBigIndex - 1];
			holeDisplay(hole, normal_faild_hole_vec);
			parDisplay(standardCount, normal_faild_par_vec);
			goldDisplay(0, normal_faild_gold_vec);
			expDisplay(0, normal_faild_exp_vec);
			
			u_gObj [0].guiTexture.texture = u_gTexture [5];
			u_gObj [1].guiTexture.texture = u_gTexture [1];
			u_gObj [2].guiTexture.texture = u_gTexture [3];
			u_gObj [3].guiTexture.texture = u_gTexture [4];
			
		}
		
		// Par difference. Under par uses sign 0 with the difference as a digit, and over par uses
		// sign 1. Even par hides the sign and shows 0. Example: par 4 in 6 strokes shows sign 1
		// and digit 2.
		if (ct_result.ct_score.hitCount < standardCount) {
			res_fuhao [0].guiTexture.texture = fuhaoTexture [0];
			res_fuhao [1].guiTexture.texture = specialNum [standardCount - ct_result.ct_score.hitCount];
		} else if (ct_result.ct_score.hitCount > standardCount) {
			res_fuhao [0].guiTexture.texture = fuhaoTexture [1];
			res_fuhao [1].guiTexture.texture = specialNum [- standardCount + ct_result .ct_score.hitCount];
		} else {
			res_fuhao [0].active = false;
			res_fuhao [1].guiTexture.texture = specialNum [0];
		}
		
		// With next allowed, restart in slot 0 moves to downButtonX1 beside next. Otherwise slot 1
		// is hidden and slot 0 moves to downButtonX2. Either way these textures replace the ones
		// set in the lose branch.
		if (checkCanNext ()) {
			u_gObj [0].active = true;
			u_gObj [0].transform.position = new Vector3 (downButtonX1, u_gObj [0].transform.position.y, u_gObj [0].transform.position.z);
			u_gObj [1].active = true;
			u_gObj [0].guiTexture.texture = u_gTexture [1];
			u_gObj [1].guiTexture.texture = u_gTexture [2];
			u_gObj [2].guiTexture.texture = u_gTexture [3];
			u_gObj [3].guiTexture.texture = u_gTexture [4];
		} else {
			u_gObj [1].active = false;
			u_gObj [0].active = true;
			u_gObj [0].transform.position = new Vector3 (downButtonX2, u_gObj [0].transform.position.y, u_gObj [0].transform.position.z);
			u_gObj [0].guiTexture.texture = u_gTexture [1];
			u_gObj [1].guiTexture.texture = u_gTexture [2];
			u_gObj [2].guiTexture.texture = u_gTexture [3];
			u_gObj [3].guiTexture.texture = u_gTexture [4];
		}
		
		
		
	}
	
	/// <summary>
	/// Writes count into up to four digit slots, left-aligned, and hides the unused slots. Example:
	/// 305 shows 3, 0, 5 in slots 0-2 and hides slot 3. Digits are looked up directly in commonNum,
	/// so the layout covers counts from 0 to 9999.
	/// </summary>
	public void displayNumMessage (GameObject[] display, int count)
	{
		int display1 = count / 1000;
		int display2 = (count % 1000) / 100;
		int display3 = (count % 100) / 10;
		int display4 = count % 10;
		if (count >= 1000) {
			display [0].guiTexture.texture = commonNum [display1];
			display [1].guiTexture.texture = commonNum [display2];
			display [2].guiTexture.texture = commonNum [display3];
			display [3].guiTexture.texture = commonNum [display4];
		} else if (count >= 100) {
			display [0].guiTexture.texture = commonNum [display2];
			display [1].guiTexture.texture = commonNum [display3];
			display [2].guiTexture.texture = commonNum [display4];
			display [3].active = false;
		} else if (count >= 10) {
			display [0].guiTexture.texture = commonNum [display3];
			display [1].guiTexture.texture = commonNum [display4];
			display [2].active = false;
			display [3].active = false;
		} else {
			display [0].guiTexture.texture = commonNum [display4];
			display [1].active = false;
			display [2].active = false;
			display [3].active = false;
		}
	}
	
	/// <summary>
	/// Destroys the challenge and championship panels and nulls the fields, leaving only the normal
	/// win and lose panels.
	/// </summary>
	public void commonNormalResultInit ()
	{
		DestroyImmediate(chanllgeAllObj);
		chanllgeAllObj = null;
		DestroyImmediate(resultChampionCommon);
		resultChampionCommon = null;
	}

	/// <summary>
	/// Rate prompt text. resultStateInvoke splits it on '|' and draws one line per part.
	/// </summary>
	private string s = "like golf champion?|rate 5 stars for us!";
}
