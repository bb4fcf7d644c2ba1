/*
 * Runs a shop screen where the player switches between four tabs (cloth, glove, cue, ball), swipes
 * through a row of item cards three at a time, previews an item and buys it for gold or money.
 * Each frame Update turns the mouse state into a phase and, depending on n_shopState, sends it
 * through buttonBehaviour or arrowDragBehaviour, whose callbacks play press animations and end in
 * UI_Click, which dispatches on ButtonState. The display methods rebuild one tab's cards from the
 * ClothInfo, GloveInfo, CueInfo and BallInfo tables and destroy the other tabs' cards, while
 * startLerp and lerpAnimation slide the card row. The two buy dialogs share buyIndex, change the
 * AchievementName balances, save them through FileStorage and record ownership through
 * CT_Achievement. ct_ach, commonFunc and ct_audio must be assigned before init runs, because init
 * already builds the cloth tab; Update also reads master and chestListen.
 */
using System;
using UnityEngine;

public class ShopUI : MonoBehaviour
{
	/// <summary>
	/// Chooses the handler UI_Click calls for a click. The buy value also makes inArea hit-test
	/// through the card coordinate mapping, and Update resets it every frame before each group of
	/// buttons it tests.
	/// </summary>
	public enum ButtonState
	{
		choose,
		buy,
		function,
		commonBuy,
		ballBuy
	}

	/// <summary>
	/// These delegate types let buttonBehaviour and arrowDragBehaviour run one hit-test and phase
	/// routine while the caller chooses which press, unpress, drag and click methods it triggers.
	/// </summary>
	private delegate bool PressMethod(GameObject button, int index);

	private delegate bool NormalMethod(GameObject button);

	private delegate bool ClickMethod(int index, ShopUI.ButtonState state);

	private delegate bool PressListMethod(GameObject button, float newX);

	private delegate bool DragMethod(float newX, int index);

	/// <summary>
	/// Which tab's cards are showing; glass is the glove tab. Update, buyButtonClick and
	/// commonBuyClick branch on it and handle no case for wait.
	/// </summary>
	public enum DisplayState
	{
		wait,
		cloth,
		glass,
		cue,
		ball
	}

	/// <summary>
	/// wait lets Update read the tabs, swipes and cards; commonBuy and ballBuy let it read only
	/// their dialog's buttons. lerp and middle have no case in Update's switch, so input is ignored
	/// while the row slides and for 0.4 seconds after a dialog closes, until toWaitState runs.
	/// </summary>
	public enum ShopState
	{
		wait,
		lerp,
		commonBuy,
		middle,
		ballBuy
	}

	/// <summary>
	/// init sets shop, and isCanChest reports true only for shop together with ShopState.wait.
	/// </summary>
	public enum GameState
	{
		shop,
		skill,
		choose,
		achievement
	}

	/// <summary>
	/// The dialog button codes are negative, so they never equal a tab or card index, which are 0
	/// or more, even though both travel through UI_Click's index argument.
	/// </summary>
	public const int BUY_YES_BUTTON = -7;

	public const int BUY_NO_BUTTON = -6;

	public const int BUY_ADD_BUTTON = -5;

	public const int BUY_GLUS_BUTTON = -4;

	public const int BUY_OK_BUTTON = -3;

	/// <summary>
	/// The four tab buttons. Update tests them with pressed flags 0 to 3, and chooseButtonClick
	/// maps index 0 to cloth, 1 to glove, 2 to cue and any other to ball.
	/// </summary>
	public GameObject[] chooseButton = new GameObject[4];

	public GameObject[] chooseButtonSign = new GameObject[4];

	/// <summary>
	/// Entry 0 draws the selected tab and entry 1 the others; chooseButtonSignTexture holds two per
	/// tab, the selected look at i*2 and the unselected one at i*2+1.
	/// </summary>
	public Texture[] chooseButtonTexture = new Texture[2];

	public Texture[] chooseButtonSignTexture = new Texture[8];

	public Texture[] commonNum = new Texture[10];

	/// <summary>
	/// Card backgrounds: 0 for an item that can be bought now or is owned but not in use, 1 for one
	/// whose level is above AchievementName.nowLevel, 2 for the item in use.
	/// </summary>
	public Texture[] messageBackground = new Texture[3];

	/// <summary>
	/// The first 11 entries serve nowSex 0 and 1, entries 11 to 21 serve nowSex 2 and 3, and
	/// entries 22 and 23 replace card 0 for nowSex 1 and 3. The block offset is nowSex / 2 * 11 in
	/// integer division.
	/// </summary>
	public Texture[] clothPic = new Texture[24];

	public Texture[] glovePic = new Texture[11];

	public Texture[] cuePic = new Texture[5];

	public Texture[] ballPic = new Texture[6];

	/// <summary>
	/// Indexed by an item's sellType; the purchase code pays sellType 0 from
	/// AchievementName.nowGold and any other value from AchievementName.nowMoney.
	/// </summary>
	public Texture[] sellTypePic = new Texture[2];

	public GameObject shopObjParent;

	public GameObject clothDetailParent;

	public GameObject cueDetailParent;

	public GameObject ballDetailParent;

	public GameObject gloveDetailParent;

	public GameObject allBackground;

	public GameObject commonBuyObj;

	public GameObject commonBuyText;

	/// <summary>
	/// Set by commonBuyDisplay to the smallDisplaPic entry for the current tab before its texture
	/// is changed; it stays null until the first cloth, cue or glove dialog opens.
	/// </summary>
	private GameObject commonBuyPic;

	public GameObject commonBuyType;

	public GameObject commonBuyExtraType;

	public GameObject commonBuyYes;

	public GameObject commonBuyNo;

	/// <summary>
	/// The item index the open dialog is about; commonBuyDisplay and ballBuyDisplay set it and
	/// commonBuyClick and ballBuyClick read it. For cloth it is the card index within the 11 cards,
	/// not the ClothInfo index.
	/// </summary>
	private int buyIndex;

	public GameObject commonBuyBackground;

	public GameObject buyBallObj;

	public GameObject buyBallType;

	public GameObject buyBallText1;

	public GameObject buyBallText2;

	public GameObject buyBallPic;

	public GameObject buyBallAdd;

	public GameObject buyBallGlus;

	public GameObject buyBallOk;

	public GameObject ballHasParent;

	public GameObject ballBuyAddParent;

	public GameObject buyBallBackground;

	/// <summary>
	/// How many of the chosen ball the player owns, read by ballBuyDisplay when the dialog opens;
	/// ballBuyClick compares ballCount plus buyBallCount with BallInfo.MAX_BALL_COUNT.
	/// </summary>
	private int ballCount;

	public CommonFunc commonFunc;

	public CT_Achievement ct_ach;

	public ChestListen chestListen;

	public CommonMaster master;

	/// <summary>
	/// Read from GameData in init. Values 0 and 1 use smallBoyPic and the first block of cloth
	/// entries, 2 and 3 use smallGirlPic and the second block.
	/// </summary>
	private int nowSex;

	/// <summary>
	/// Mouse phase for the current frame: 0 on press, 1 while held, 2 on release, set by Update
	/// before any hit test.
	/// </summary>
	private int tmpPhase;

	/// <summary>
	/// Card objects of each tab, null until a display method instantiates them; showing another tab
	/// destroys them and sets the slots back to null.
	/// </summary>
	private GameObject[] clothDetail = new GameObject[11];

	private GameObject[] cueDetail = new GameObject[5];

	private GameObject[] ballDetail = new GameObject[BallInfo.BALL_NUM];

	private GameObject[] gloveDetail = new GameObject[GloveInfo.GLOVE_COUNT];

	/// <summary>
	/// Starting text in commonBuyDisplay; each handled tab overwrites it before anything is drawn.
	/// </summary>
	private string commonStr = "Do you want to buy?";

	/// <summary>
	/// Item pictures in the common buy dialog: 0 for cloth of nowSex 0 or 1, 1 for cloth of nowSex
	/// 2 or 3, 2 for a cue, 3 for a glove. commonBuyDisplay turns off the ones not needed.
	/// </summary>
	public GameObject[] smallDisplaPic = new GameObject[4];

	private string ballDestribeStr = string.Empty;

	/// <summary>
	/// For each of the ball dialog's add, minus and OK buttons, entry 0 is shown when that step is
	/// possible and entry 1 when it is not.
	/// </summary>
	public Texture[] addPic = new Texture[2];

	public Texture[] glusPic = new Texture[2];

	public Texture[] okPic = new Texture[2];

	/// <summary>
	/// Number of balls chosen in the ball dialog; ballBuyDisplay starts it at 0 and the add and
	/// minus buttons change it one at a time.
	/// </summary>
	private int buyBallCount = 1;

	/// <summary>
	/// Screen x, in pixels, that the current swipe is measured from; ListPress sets it on press and
	/// ArrowDrag moves it to the finger after each step.
	/// </summary>
	private float startPos;

	/// <summary>
	/// Index of the leftmost of the three cards in view. The visible cards are startIndex to
	/// startIndex + 2, and the display methods place card i at x (i - startIndex) * 0.32.
	/// </summary>
	private int startIndex;

	/// <summary>
	/// Largest startIndex for the tab: 8 for cloth and glove, 2 for cue and 3 for ball. With three
	/// cards in view, 2 on the cue tab shows cards 2 to 4, the last of its five.
	/// </summary>
	private int maxIndex;

	/// <summary>
	/// Pressed flags, one per button, so a release is matched with its own press: 0 to 3 for tabs,
	/// 4 for the swipe area, 9 plus card index for cloth, 20 plus for cue, 26 plus for ball, 60
	/// plus for glove, 40 and 41 for the common dialog, 42 to 44 for the ball dialog.
	/// </summary>
	private bool[] bannerButtonPressed = new bool[80];

	/// <summary>
	/// 1 for a plain slide that ends the animation, -1 for the first leg of an edge bounce that
	/// still has to run back.
	/// </summary>
	private int lerpIndex;

	/// <summary>
	/// Duration in seconds of the current slide leg: 0.2 for a full card step and 0.1 for each leg
	/// of a bounce.
	/// </summary>
	private float lerpTime = 0.2f;

	private Vector3 start;

	private Vector3 end;

	private float startTime;

	private GameObject lerpObj;

	/// <summary>
	/// Decides which input Update handles; startLerp, lerpAnimation, the buy handlers and
	/// toWaitState change it.
	/// </summary>
	public ShopUI.ShopState n_shopState;

	private ShopUI.DisplayState n_disState;

	/// <summary>
	/// State to return to when a slide finishes, captured by startLerp; since swipes are read only
	/// in wait, it is normally wait.
	/// </summary>
	private ShopUI.ShopState n_ResumeState;

	/// <summary>
	/// Button state read by inArea and used as UI_Click's dispatch key; Update overwrites it before
	/// each group of buttons it tests.
	/// </summary>
	private ShopUI.ButtonState n_buttonState;

	private const float MOVE_DIS = 0.01f;

	/// <summary>
	/// Start positions of a price by its size, filled by vecInit: 0 for 10000 and over, 1 for 1000
	/// to 9999, 2 below 1000. Longer strings start further left, at x 0.12, 0.125 and 0.13.
	/// </summary>
	private Vector3[] startVec = new Vector3[3];

	/// <summary>
	/// Position of the level number drawn on a card that is above the player's level.
	/// </summary>
	private Vector3 levelVec = new Vector3(0.22f, 0.305f, 8f);

	/// <summary>
	/// accVec and powVec are the positions chooseCloth, chooseGlove and chooseCue pass to
	/// wordDisplay for the item's power and accuracy figures.
	/// </summary>
	private Vector3 accVec = new Vector3(0.52f, 0.258f, 17f);

	private Vector3 powVec = new Vector3(0.635f, 0.258f, 17f);

	/// <summary>
	/// Short ball effect texts by ball index, filled by ballStrInit and shown by chooseBall.
	/// </summary>
	private string[] ballDes = new string[6];

	/// <summary>
	/// Equals the card spacing of 0.32 written out in the display methods and startLerp, one card
	/// per swipe step.
	/// </summary>
	private const float MOVE_X = 0.32f;

	public ShopUI.GameState n_gameState;

	public GameObject right;

	public GameObject shopMessage;

	/// <summary>
	/// Dimming layer behind a dialog; the dialog display methods switch it on and every dialog exit
	/// switches it off.
	/// </summary>
	public GameObject gray;

	public CT_Audio ct_audio;

	public GameObject smallBoyPic;

	public GameObject smallGirlPic;

	public GameObject smallCuePic;

	public GameObject smallGlovePic;

	public GameObject smallBallPic;

	public GameObject powerParent;

	public GameObject accParent;

	public GameObject ballParent;

	private const float MOVE_Y = -0.465f;

	/// <summary>
	/// True once a swipe has moved beyond its small threshold. While it, or its value from before
	/// this frame, is set, Update skips the tab and card buttons so a swipe does not also open a
	/// card. It is cleared on release, on leaving the swipe area and when a slide ends.
	/// </summary>
	private bool isSlip;

	/// <summary>
	/// Stores the collaborators the purchase, preview and ownership code calls; they are needed
	/// before init.
	/// </summary>
	public void setObj(CommonFunc func, ChestListen chestListen, CommonMaster master, CT_Achievement ct_ach)
	{
		this.commonFunc = func;
		this.chestListen = chestListen;
		this.master = master;
		this.ct_ach = ct_ach;
	}

	public void setAudio(CT_Audio ct_audio)
	{
		this.ct_audio = ct_audio;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Price positions used by sellNumDisplay, set by init before any card is built.
	/// </summary>
	private void vecInit()
	{
		this.startVec[0] = new Vector3(0.12f, 0.085f, 8f);
		this.startVec[1] = new Vector3(0.125f, 0.085f, 8f);
		this.startVec[2] = new Vector3(0.13f, 0.085f, 8f);
	}

	/// <summary>
	/// chooseBall reads this array with the same index as ballPic, so the order of texts follows
	/// the ball order.
	/// </summary>
	public void ballStrInit()
	{
		this.ballDes[0] = "120% power";
		this.ballDes[1] = "bigger bounce";
		this.ballDes[2] = "easier aim";
		this.ballDes[3] = "no bounce";
		this.ballDes[4] = "ignore the wind";
		this.ballDes[5] = "grow fairway";
	}

	/// <summary>
	/// Prepares the shop: reads nowSex, sets the price positions, resets the states and opens the
	/// cloth tab through the same path as a tab click. The panel objects are hidden at once and
	/// shown again by appearInvoke 0.2 seconds later.
	/// </summary>
	public void init()
	{
		this.nowSex = this.getNowSex();
		this.vecInit();
		this.n_shopState = ShopUI.ShopState.wait;
		this.n_gameState = ShopUI.GameState.shop;
		this.n_disState = ShopUI.DisplayState.wait;
		// n_disState is set to wait just before, and chooseButtonClick(0) turns it to cloth and
		// resets startIndex to 0.
		this.UI_Click(0, ShopUI.ButtonState.choose);
		base.Invoke("appearInvoke", 0.2f);
		// Places the message panel at x 5, outside the 0 to 1 viewport range that GUI textures are
		// drawn in, so it is not seen before appearInvoke plays its animation.
		this.shopMessage.transform.position = new Vector3(5f, 0f, 0f);
		this.shopObjParent.SetActiveRecursively(false);
		this.commonBuyObj.SetActiveRecursively(false);
		this.buyBallObj.SetActiveRecursively(false);
		this.gray.active = false;
		this.ballStrInit();
	}

	/// <summary>
	/// Shows the shop after init's delay, keeps both dialogs hidden and plays the appear
	/// animations. allActiveFalse hides every preview picture before the one for nowSex is shown,
	/// so exactly one of them stays visible.
	/// </summary>
	public void appearInvoke()
	{
		this.shopObjParent.SetActiveRecursively(true);
		this.commonBuyObj.SetActiveRecursively(false);
		this.buyBallObj.SetActiveRecursively(false);
		this.commonMessageAppear();
		this.allActiveFalse();
		if (this.nowSex == 0 || this.nowSex == 1)
		{
			this.smallBoyPic.active = true;
		}
		else
		{
			this.smallGirlPic.active = true;
		}
	}

	/// <summary>
	/// Plays the switch sound and the appear animations of the right panel and of the message panel
	/// inside it.
	/// </summary>
	public void commonMessageAppear()
	{
		this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
		this.right.animation.Play("shopRightAppear");
		this.shopMessage.animation.Play("shopInnerRightAppear");
	}

	public void sayWelcome()
	{
		this.ct_audio.peopleVoice(4);
	}

	/// <summary>
	/// Deactivates the current tab's cards before startIndex, the ones scrolled off to the left,
	/// then plays the hide animations. With startIndex 0 the loops do nothing.
	/// </summary>
	public void commonMessageDisAppear()
	{
		if (this.n_disState == ShopUI.DisplayState.cloth)
		{
			for (int i = 0; i < this.startIndex; i++)
			{
				this.clothDetail[i].SetActiveRecursively(false);
			}
		}
		if (this.n_disState == ShopUI.DisplayState.glass)
		{
			for (int i = 0; i < this.startIndex; i++)
			{
				this.gloveDetail[i].SetActiveRecursively(false);
			}
		}
		if (this.n_disState == ShopUI.DisplayState.ball)
		{
			for (int i = 0; i < this.startIndex; i++)
			{
				this.ballDetail[i].SetActiveRecursively(false);
			}
		}
		if (this.n_disState == ShopUI.DisplayState.cue)
		{
			for (int i = 0; i < this.startIndex; i++)
			{
				this.cueDetail[i].SetActiveRecursively(false);
			}
		}
		this.right.animation.Play("shopRightDisAppear");
		this.shopMessage.animation.Play("shopInnerRightDisAppear");
	}

	public void commonMessageDisappear()
	{
	}

	/// <summary>
	/// True only on the shop screen while no dialog is open and no slide or dialog close is in
	/// progress.
	/// </summary>
	public bool isCanChest()
	{
		return this.n_gameState == ShopUI.GameState.shop && this.n_shopState == ShopUI.ShopState.wait;
	}

	/// <summary>
	/// Runs a pending slide first, then reads the left mouse button. Frames with no button activity
	/// return before any hit test.
	/// </summary>
	private void Update()
	{
		if (this.n_shopState == ShopUI.ShopState.lerp)
		{
			this.lerpAnimation(this.start, this.end, this.lerpTime, Time.time - this.startTime, this.lerpObj, this.lerpIndex);
		}
		// Down has priority over up in the same frame, then held; the phase feeds buttonBehaviour
		// and arrowDragBehaviour.
		if (Input.GetMouseButtonDown(0))
		{
			this.tmpPhase = 0;
		}
		else
		{
			if (Input.GetMouseButtonUp(0))
			{
				this.tmpPhase = 2;
			}
			else
			{
				if (Input.GetMouseButton(0))
				{
					this.tmpPhase = 1;
				}
				else
				{
					return;
				}
			}
		}
		// A frame with input still does nothing while chestListen is not listening or the
		// up-message panel is not in its wait state.
		if (!this.chestListen.startListen)
		{
			return;
		}
		if (this.master.upMessage.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait)
		{
			return;
		}
		// lerp and middle have no case here, so clicks during a slide or a closing dialog reach no
		// button.
		switch (this.n_shopState)
		{
		// The ball dialog uses icon animations and sound index 0; the common dialog below uses
		// banner animations and sound index 1.
		case ShopUI.ShopState.ballBuy:
			this.n_buttonState = ShopUI.ButtonState.ballBuy;
			this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.buyBallAdd, ref this.bannerButtonPressed[42], new ShopUI.PressMethod(this.iconButtonPress), new ShopUI.NormalMethod(this.iconButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), ShopUI.BUY_ADD_BUTTON, this.n_buttonState, 0);
			this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.buyBallGlus, ref this.bannerButtonPressed[43], new ShopUI.PressMethod(this.iconButtonPress), new ShopUI.NormalMethod(this.iconButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), ShopUI.BUY_GLUS_BUTTON, this.n_buttonState, 0);
			this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.buyBallOk, ref this.bannerButtonPressed[44], new ShopUI.PressMethod(this.iconButtonPress), new ShopUI.NormalMethod(this.iconButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), ShopUI.BUY_OK_BUTTON, this.n_buttonState, 0);
			// A release outside the dialog background counts as the NO button and closes the
			// dialog without buying.
			if (this.tmpPhase == 2 && !this.inArea(Input.mousePosition, this.buyBallBackground, 0))
			{
				this.UI_Click(ShopUI.BUY_NO_BUTTON, ShopUI.ButtonState.ballBuy);
			}
			break;
		case ShopUI.ShopState.commonBuy:
			this.n_buttonState = ShopUI.ButtonState.commonBuy;
			this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.commonBuyYes, ref this.bannerButtonPressed[40], new ShopUI.PressMethod(this.bannerButtonPress), new ShopUI.NormalMethod(this.bannerButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), ShopUI.BUY_YES_BUTTON, this.n_buttonState, 1);
			this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.commonBuyNo, ref this.bannerButtonPressed[41], new ShopUI.PressMethod(this.bannerButtonPress), new ShopUI.NormalMethod(this.bannerButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), ShopUI.BUY_NO_BUTTON, this.n_buttonState, 1);
			if (this.tmpPhase == 2 && !this.inArea(Input.mousePosition, this.commonBuyBackground, 0))
			{
				this.UI_Click(ShopUI.BUY_NO_BUTTON, ShopUI.ButtonState.commonBuy);
			}
			break;
		case ShopUI.ShopState.wait:
			this.n_buttonState = ShopUI.ButtonState.choose;
			// The drag on the whole background is handled before the card buttons, so a swipe can
			// set isSlip in the same frame.
			// The release clears the slip flag, so the slip it ends is taken from before.
			bool wasSlip = this.isSlip;
			this.arrowDragBehaviour(Input.mousePosition, this.tmpPhase, this.allBackground, ref this.bannerButtonPressed[4], new ShopUI.PressListMethod(this.ListPress), new ShopUI.DragMethod(this.ArrowDrag), new ShopUI.NormalMethod(this.noAnimationButtonUnpressed), Input.mousePosition.x, 1);
			if (this.isSlip || wasSlip)
			{
				return;
			}
			// Tab buttons are tested with ButtonState.choose, so inArea uses their positions
			// unmapped.
			for (int i = 0; i < 4; i++)
			{
				this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.chooseButton[i], ref this.bannerButtonPressed[i], new ShopUI.PressMethod(this.iconButtonPress), new ShopUI.NormalMethod(this.iconButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), i, this.n_buttonState, 0);
			}
			this.n_buttonState = ShopUI.ButtonState.function;
			// Only the three cards in view, startIndex to startIndex + 2, are tested, each with
			// its own pressed flag offset per tab and with ButtonState.buy, so inArea maps the
			// card position first and UI_Click sends the click to buyButtonClick.
			if (this.n_disState == ShopUI.DisplayState.cloth)
			{
				for (int j = this.startIndex; j <= this.startIndex + 2; j++)
				{
					this.n_buttonState = ShopUI.ButtonState.buy;
					this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.clothDetail[j].GetComponent<ShopMessagePrefab>().background, ref this.bannerButtonPressed[j + 9], new ShopUI.PressMethod(this.iconButtonPress), new ShopUI.NormalMethod(this.iconButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), j, this.n_buttonState, 0);
				}
			}
			else
			{
				if (this.n_disState == ShopUI.DisplayState.glass)
				{
					for (int k = this.startIndex; k <= this.startIndex + 2; k++)
					{
						this.n_buttonState = ShopUI.ButtonState.buy;
						this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.gloveDetail[k].GetComponent<ShopMessagePrefab>().background, ref this.bannerButtonPressed[k + 60], new ShopUI.PressMethod(this.iconButtonPress), new ShopUI.NormalMethod(this.iconButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), k, this.n_buttonState, 0);
					}
				}
				else
				{
					if (this.n_disState == ShopUI.DisplayState.cue)
					{
						for (int l = this.startIndex; l <= this.startIndex + 2; l++)
						{
							this.n_buttonState = ShopUI.ButtonState.buy;
							this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.cueDetail[l].GetComponent<ShopMessagePrefab>().background, ref this.bannerButtonPressed[l + 20], new ShopUI.PressMethod(this.iconButtonPress), new ShopUI.NormalMethod(this.iconButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), l, this.n_buttonState, 0);
						}
					}
					else
					{
						if (this.n_disState == ShopUI.DisplayState.ball)
						{
							for (int m = this.startIndex; m <= this.startIndex + 2; m++)
							{
								this.n_buttonState = ShopUI.ButtonState.buy;
								this.buttonBehaviour(Input.mousePosition, this.tmpPhase, this.ballDetail[m].GetComponent<ShopMessageBallPrefab>().background, ref this.bannerButtonPressed[m + 26], new ShopUI.PressMethod(this.iconButtonPress), new ShopUI.NormalMethod(this.iconButtonUnpressed), new ShopUI.ClickMethod(this.UI_Click), m, this.n_buttonState, 0);
							}
						}
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Presses on the down or the held phase when the pointer is inside and the flag is clear, so
	/// sliding onto a button while holding also presses it. A release inside a pressed button fires
	/// the click; leaving a pressed button clears the flag and plays the unpress callback, so a
	/// later release elsewhere does not click. The flag is passed by ref so it lives on in
	/// bannerButtonPressed between frames.
	/// </summary>
	private void buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, ShopUI.PressMethod press, ShopUI.NormalMethod normal, ShopUI.ClickMethod click, int index, ShopUI.ButtonState state, int buttonIndex)
	{
		if (this.inArea(position, button, index))
		{
			switch (phase)
			{
			case 0:
				if (!pressedFlag)
				{
					pressedFlag = true;
					press(button, buttonIndex);
				}
				break;
			case 1:
				if (!pressedFlag)
				{
					pressedFlag = true;
					press(button, buttonIndex);
				}
				break;
			case 2:
				if (pressedFlag)
				{
					pressedFlag = false;
					click(index, state);
				}
				break;
			}
		}
		else
		{
			if (pressedFlag)
			{
				pressedFlag = false;
				normal(button);
			}
		}
	}

	/// <summary>
	/// A press inside records the start x. While held, drag runs only if that press was recorded,
	/// so a hold that began elsewhere never swipes. Release clears the flag and isSlip; leaving the
	/// area while pressed runs drag once more with the current x, then clears both.
	/// </summary>
	private void arrowDragBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, ShopUI.PressListMethod press, ShopUI.DragMethod drag, ShopUI.NormalMethod normal, float newX, int index)
	{
		if (this.inArea(position, button, index))
		{
			switch (phase)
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
					drag(newX, index);
				}
				break;
			case 2:
				if (pressedFlag)
				{
					pressedFlag = false;
					this.isSlip = false;
				}
				break;
			}
		}
		else
		{
			if (pressedFlag)
			{
				pressedFlag = false;
				drag(newX, index);
				this.isSlip = false;
			}
		}
	}

	private bool noAnimationButtonPress(GameObject button, int index)
	{
		return false;
	}

	/// <summary>
	/// The press animation and sound are skipped while the unpress animation is still playing.
	/// </summary>
	private bool bannerButtonPress(GameObject button, int index)
	{
		if (!button.animation.IsPlaying("button_banner_unpressed"))
		{
			button.animation.Play("button_banner_pressed");
			this.ct_audio.playGuiPressed(index);
		}
		return false;
	}

	private bool iconButtonPress(GameObject button, int index)
	{
		if (!button.animation.IsPlaying("button_icon_unpressed"))
		{
			this.ct_audio.playGuiPressed(index);
			button.animation.Play("button_icon_pressed");
		}
		return false;
	}

	/// <summary>
	/// Records where a swipe starts; ArrowDrag measures from here.
	/// </summary>
	private bool ListPress(GameObject button, float newX)
	{
		this.startPos = newX;
		return false;
	}

	/// <summary>
	/// Distances are taken as a share of Screen.width, so the same swipe counts on any resolution.
	/// On a screen 900 pixels wide, more than 3 pixels of travel set isSlip and more than 9 pixels
	/// move the row one card.
	/// </summary>
	private bool ArrowDrag(float newX, int index)
	{
		if (Mathf.Abs((newX - this.startPos) / Screen.width) > 0.0033333332f)
		{
			this.isSlip = true;
		}
		// Only the swipe area in Update passes index 1.
		if (index == 1)
		{
			// Moving right brings earlier cards in: startIndex drops by one with a full slide, or
			// at 0 the row bounces instead. Moving left raises startIndex up to maxIndex, with a
			// bounce at the end.
			if ((newX - this.startPos) / Screen.width > 0.01f)
			{
				this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
				this.startPos = newX;
				if (this.startIndex > 0)
				{
					this.startLerp(this.n_disState, -1);
					this.startIndex--;
				}
				else
				{
					this.startLerp(this.n_disState, -2);
				}
				// Clearing the swipe flag ends this drag, because held frames drag only while the
				// flag is set; one press moves at most one card, and the finger must be lifted and
				// pressed again for the next.
				this.bannerButtonPressed[4] = false;
			}
			if ((-newX + this.startPos) / Screen.width > 0.01f)
			{
				this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
				this.startPos = newX;
				if (this.startIndex < this.maxIndex)
				{
					this.startLerp(this.n_disState, 1);
					this.startIndex++;
				}
				else
				{
					this.startLerp(this.n_disState, 2);
				}
				this.bannerButtonPressed[4] = false;
			}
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
	/// Dispatches on the button state rather than the index, so a dialog code and a card index
	/// never reach the same handler. It always returns true.
	/// </summary>
	private bool UI_Click(int index, ShopUI.ButtonState state)
	{
		switch (state)
		{
		case ShopUI.ButtonState.choose:
			this.chooseButtonClick(index);
			break;
		case ShopUI.ButtonState.function:
			this.functionButtonClick(index);
			break;
		case ShopUI.ButtonState.buy:
			this.buyButtonClick(index);
			break;
		case ShopUI.ButtonState.commonBuy:
			this.commonBuyClick(index);
			break;
		case ShopUI.ButtonState.ballBuy:
			this.ballBuyClick(index);
			break;
		}
		return true;
	}

	public void allActiveFalse()
	{
		this.smallBallPic.active = false;
		this.smallGlovePic.active = false;
		this.smallCuePic.active = false;
		this.smallGirlPic.active = false;
		this.smallBoyPic.active = false;
	}

	/// <summary>
	/// true shows the power and accuracy figures and hides the ball text; false does the opposite
	/// for the ball tab.
	/// </summary>
	public void BallParentDisplay(bool flag)
	{
		this.accParent.SetActiveRecursively(flag);
		this.powerParent.SetActiveRecursively(flag);
		this.ballParent.SetActiveRecursively(!flag);
	}

	/// <summary>
	/// Shows a cloth item in the preview with its stats from ClothInfo. For nowSex 3 and index 4
	/// the entry is 3 / 2 * 11 + 4 = 15; for nowSex 1 and index 0 picture 22 replaces entry 0.
	/// </summary>
	public void chooseCloth(int index)
	{
		this.BallParentDisplay(true);
		this.allActiveFalse();
		if (this.nowSex == 0 || this.nowSex == 1)
		{
			this.smallBoyPic.active = true;
			this.smallBoyPic.guiTexture.texture = this.clothPic[this.nowSex / 2 * 11 + index];
			if (this.nowSex == 1 && index == 0)
			{
				this.smallBoyPic.guiTexture.texture = this.clothPic[22];
			}
		}
		else
		{
			this.smallGirlPic.active = true;
			this.smallGirlPic.guiTexture.texture = this.clothPic[this.nowSex / 2 * 11 + index];
			if (this.nowSex == 3 && index == 0)
			{
				this.smallGirlPic.guiTexture.texture = this.clothPic[23];
			}
		}
		string text = string.Empty + ClothInfo.clothInfo[index + this.nowSex / 2 * 11].power;
		this.commonFunc.wordDisplay(text.ToUpper(), this.accVec, this.powerParent, "GUi", 0.9f, 1f, true);
		text = string.Empty + ClothInfo.clothInfo[index + this.nowSex / 2 * 11].accury;
		this.commonFunc.wordDisplay(text.ToUpper(), this.powVec, this.accParent, "GUi", 0.9f, 1f, true);
	}

	/// <summary>
	/// The ball tab shows a short effect text in place of figures, from ballDes with the same index
	/// as ballPic.
	/// </summary>
	public void chooseBall(int index)
	{
		this.BallParentDisplay(false);
		this.allActiveFalse();
		this.smallBallPic.active = true;
		this.smallBallPic.guiTexture.texture = this.ballPic[index];
		string text = this.ballDes[index];
		this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.44f, 0.258f, 17f), this.ballParent, "GUi", 0.85f, 1f, true);
	}

	/// <summary>
	/// Same pattern as chooseCloth for a glove, with GloveInfo read by the card index and no nowSex
	/// offset.
	/// </summary>
	public void chooseGlove(int index)
	{
		this.BallParentDisplay(true);
		this.allActiveFalse();
		this.smallGlovePic.active = true;
		this.smallGlovePic.guiTexture.texture = this.glovePic[index];
		string text = string.Empty + GloveInfo.gloveInfo[index].power;
		this.commonFunc.wordDisplay(text.ToUpper(), this.accVec, this.powerParent, "GUi", 0.9f, 1f, true);
		text = string.Empty + GloveInfo.gloveInfo[index].acc;
		this.commonFunc.wordDisplay(text.ToUpper(), this.powVec, this.accParent, "GUi", 0.9f, 1f, true);
	}

	/// <summary>
	/// Same pattern as chooseGlove for a cue, reading CueInfo.cueProperty by the card index.
	/// </summary>
	public void chooseCue(int index)
	{
		this.BallParentDisplay(true);
		this.allActiveFalse();
		this.smallCuePic.active = true;
		this.smallCuePic.guiTexture.texture = this.cuePic[index];
		string text = string.Empty + CueInfo.cueProperty[index].power;
		this.commonFunc.wordDisplay(text.ToUpper(), this.accVec, this.powerParent, "GUi", 0.9f, 1f, true);
		text = string.Empty + CueInfo.cueProperty[index].accury;
		this.commonFunc.wordDisplay(text.ToUpper(), this.powVec, this.accParent, "GUi", 0.9f, 1f, true);
	}

	/// <summary>
	/// Handles the ball dialog: add and minus change buyBallCount and grey out their buttons when
	/// the next step is not possible, OK charges buyBallCount times the price and adds the balls,
	/// and any other code closes the dialog.
	/// </summary>
	public void ballBuyClick(int index)
	{
		if (index == ShopUI.BUY_ADD_BUTTON)
		{
			this.buyBallAdd.animation.Play("button_icon_unpressed");
			// Adding stops when owned plus chosen would reach BallInfo.MAX_BALL_COUNT or one more
			// ball is not affordable. Example with a price of 50 gold and 120 gold: the count goes
			// 0, 1, 2, and at 2 the check for 3 needs 150, so add turns grey.
			if (this.ballCount + this.buyBallCount < BallInfo.MAX_BALL_COUNT)
			{
				if (this.checkCanBuyBall(this.buyIndex, this.buyBallCount + 1))
				{
					this.buyBallCount++;
					this.ballCountDisplay(this.buyBallCount, this.ballBuyAddParent, new Vector3(0.488f, 0.44f, 16f));
					if (this.checkCanBuyBall(this.buyIndex, this.buyBallCount + 1))
					{
						this.buyBallAdd.guiTexture.texture = this.addPic[0];
					}
					else
					{
						this.buyBallAdd.guiTexture.texture = this.addPic[1];
					}
				}
				else
				{
					this.buyBallAdd.guiTexture.texture = this.addPic[1];
				}
			}
			else
			{
				this.buyBallAdd.guiTexture.texture = this.addPic[1];
			}
			// Once at least one ball is chosen, minus is shown as available.
			if (this.buyBallCount > 0)
			{
				this.buyBallGlus.guiTexture.texture = this.glusPic[0];
			}
		}
		else
		{
			if (index == ShopUI.BUY_GLUS_BUTTON)
			{
				this.buyBallGlus.animation.Play("button_icon_unpressed");
				// Removing one makes room again, so add is lit if one more is affordable; minus
				// turns grey when the count reaches 0.
				if (this.buyBallCount > 0)
				{
					this.buyBallCount--;
					if (this.checkCanBuyBall(this.buyIndex, this.buyBallCount + 1))
					{
						this.buyBallAdd.guiTexture.texture = this.addPic[0];
					}
					this.ballCountDisplay(this.buyBallCount, this.ballBuyAddParent, new Vector3(0.488f, 0.44f, 16f));
					if (this.buyBallCount > 0)
					{
						this.buyBallGlus.guiTexture.texture = this.glusPic[0];
					}
					else
					{
						this.buyBallGlus.guiTexture.texture = this.glusPic[1];
					}
				}
				else
				{
					this.buyBallGlus.guiTexture.texture = this.glusPic[1];
				}
			}
			else
			{
				if (index == ShopUI.BUY_OK_BUTTON)
				{
					this.buyBallOk.animation.Play("button_icon_unpressed");
					// The affordability check runs again with the chosen count; with a count of 0
					// nothing is charged or added before the dialog closes.
					if (this.checkCanBuyBall(this.buyIndex, this.buyBallCount))
					{
						int sellType = BallInfo.ballInfo[this.buyIndex].sellType;
						int price = BallInfo.ballInfo[this.buyIndex].money;
						// The balance is shown changing, lowered, saved under nowGold or nowMoney,
						// and only then are the balls added, so a failed balance check leaves both
						// untouched.
						if (sellType == 0)
						{
							if (AchievementName.nowGold - this.buyBallCount * price >= 0)
							{
								this.master.goldChangeDisplay(AchievementName.nowGold, -this.buyBallCount * price);
								AchievementName.nowGold -= this.buyBallCount * price;
								FileStorage.setInt("nowGold", AchievementName.nowGold);
								this.addBallNumber(this.buyIndex, this.buyBallCount);
							}
						}
						else
						{
							if (AchievementName.nowMoney - this.buyBallCount * price >= 0)
							{
								this.master.moneyChangeDisplay(AchievementName.nowMoney, -this.buyBallCount * price);
								AchievementName.nowMoney -= this.buyBallCount * price;
								FileStorage.setInt("nowMoney", AchievementName.nowMoney);
								this.addBallNumber(this.buyIndex, this.buyBallCount);
							}
						}
						// displayBall(false) rebuilds the cards so the owned counts update while
						// startIndex stays.
						this.ballBuyHide();
						this.displayBall(false);
					}
					else
					{
						this.ballBuyHide();
					}
					this.gray.active = false;
				}
				else
				{
					// NO, or a release outside the dialog, closes it without buying.
					this.gray.active = false;
					this.ballBuyHide();
				}
			}
		}
	}

	/// <summary>
	/// Completes or cancels a cloth, cue or glove purchase. An item within the player's level costs
	/// its price in its own currency; one above it costs, in addition, 20 money per level of
	/// difference. When the player lacks funds, the up-message panel opens on ADDGOLD or ADDMONEY
	/// instead. After YES the tab is rebuilt whether or not the purchase went through.
	/// </summary>
	public void commonBuyClick(int index)
	{
		if (index == ShopUI.BUY_YES_BUTTON)
		{
			this.commonBuyYes.animation.Play("button_banner_unpressed");
			if (this.n_disState == ShopUI.DisplayState.cloth)
			{
				// The ClothInfo entry is found with the nowSex offset, while CT_Achievement
				// receives nowSex and the card index separately.
				int sellType = ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].sellType;
				int price = ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].money;
				if (sellType == 0)
				{
					// A gold item within the player's level needs only gold; on success ownership
					// is recorded with lockType, and nowLockSet is called as it is when an owned
					// item is selected in buyButtonClick.
					if (ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].level <= AchievementName.nowLevel)
					{
						if (AchievementName.nowGold - price >= 0)
						{
							this.master.goldChangeDisplay(AchievementName.nowGold, -price);
							AchievementName.nowGold -= price;
							FileStorage.setInt("nowGold", AchievementName.nowGold);
							this.ct_ach.lockType("cloth", this.nowSex, this.buyIndex, 0);
							this.ct_ach.nowLockSet("cloth", this.nowSex, this.buyIndex, 0, false);
							this.ct_audio.peopleVoice(3);
							Platform.flurrySend(" cloth " + (this.nowSex / 2 * 11 + this.buyIndex));
						}
						else
						{
							this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDGOLD);
						}
					}
					else
					{
						// Above the player's level a gold item needs both the gold price and 20
						// money per missing level. Example: a level 7 item priced 300 gold with
						// the player at level 4 takes 300 gold and 60 money.
						if (AchievementName.nowGold - price >= 0 && AchievementName.nowMoney - (ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].level - AchievementName.nowLevel) * 20 >= 0)
						{
							this.master.goldChangeDisplay(AchievementName.nowGold, -price);
							AchievementName.nowGold -= price;
							FileStorage.setInt("nowGold", AchievementName.nowGold);
							AchievementName.nowMoney -= (ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].level - AchievementName.nowLevel) * 20;
							FileStorage.setInt("nowMoney", AchievementName.nowMoney);
							this.master.upMessage.GetComponent<UpMessageDisplay>().setNumberMessage("money");
							this.ct_ach.lockType("cloth", this.nowSex, this.buyIndex, 0);
							this.ct_ach.nowLockSet("cloth", this.nowSex, this.buyIndex, 0, false);
							this.ct_audio.peopleVoice(3);
							Platform.flurrySend(" cloth " + (this.nowSex / 2 * 11 + this.buyIndex));
						}
						else
						{
							// Gold is reported first when both balances are short.
							if (AchievementName.nowGold - price < 0)
							{
								this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDGOLD);
							}
							else
							{
								this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
							}
						}
					}
				}
				else
				{
					// Money items take the price from money, and above the player's level the
					// extra comes from the same balance.
					if (ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].level <= AchievementName.nowLevel)
					{
						if (AchievementName.nowMoney - price >= 0)
						{
							this.master.moneyChangeDisplay(AchievementName.nowMoney, -price);
							AchievementName.nowMoney -= price;
							FileStorage.setInt("nowMoney", AchievementName.nowMoney);
							this.ct_ach.lockType("cloth", this.nowSex, this.buyIndex, 0);
							this.ct_ach.nowLockSet("cloth", this.nowSex, this.buyIndex, 0, false);
							this.ct_audio.peopleVoice(3);
							Platform.flurrySend(" cloth " + (this.nowSex / 2 * 11 + this.buyIndex));
						}
						else
						{
							this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
						}
					}
					else
					{
						// Example: price 50 money, item level 6, player level 3: 50 + 3 * 20 = 110
						// money is required and taken in one change.
						if (AchievementName.nowMoney - (ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].level - AchievementName.nowLevel) * 20 - price >= 0)
						{
							this.master.moneyChangeDisplay(AchievementName.nowMoney, -(price + (ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].level - AchievementName.nowLevel) * 20));
							AchievementName.nowMoney -= price + (ClothInfo.clothInfo[this.nowSex / 2 * 11 + this.buyIndex].level - AchievementName.nowLevel) * 20;
							FileStorage.setInt("nowMoney", AchievementName.nowMoney);
							this.ct_ach.lockType("cloth", this.nowSex, this.buyIndex, 0);
							this.ct_ach.nowLockSet("cloth", this.nowSex, this.buyIndex, 0, false);
							this.ct_audio.peopleVoice(3);
							Platform.flurrySend(" cloth " + (this.nowSex / 2 * 11 + this.buyIndex));
						}
						else
						{
							this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
						}
					}
				}
				// Redraws the cloth cards with startIndex kept, so a bought item now shows as
				// owned.
				this.displayCloth(false);
			}
			else
			{
				if (this.n_disState == ShopUI.DisplayState.cue)
				{
					// Cue purchases follow the same rules as cloth, with CueInfo read by the card
					// index alone.
					int sellType = CueInfo.cueProperty[this.buyIndex].sellType;
					int price = CueInfo.cueProperty[this.buyIndex].money;
					if (sellType == 0)
					{
						if (CueInfo.cueProperty[this.buyIndex].level <= AchievementName.nowLevel)
						{
							if (AchievementName.nowGold - price >= 0)
							{
								this.master.goldChangeDisplay(AchievementName.nowGold, -price);
								AchievementName.nowGold -= price;
								FileStorage.setInt("nowGold", AchievementName.nowGold);
								this.ct_ach.lockType("cue", this.nowSex, this.buyIndex, this.buyIndex);
								this.ct_ach.nowLockSet("cue", this.nowSex, this.buyIndex, this.buyIndex, false);
								this.ct_audio.peopleVoice(3);
								Platform.flurrySend(" cue " + this.buyIndex);
							}
							else
							{
								this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDGOLD);
							}
						}
						else
						{
							if (AchievementName.nowGold - price >= 0 && AchievementName.nowMoney - (CueInfo.cueProperty[this.buyIndex].level - AchievementName.nowLevel) * 20 >= 0)
							{
								this.master.goldChangeDisplay(AchievementName.nowGold, -price);
								AchievementName.nowGold -= price;
								FileStorage.setInt("nowGold", AchievementName.nowGold);
								AchievementName.nowMoney -= (CueInfo.cueProperty[this.buyIndex].level - AchievementName.nowLevel) * 20;
								FileStorage.setInt("nowMoney", AchievementName.nowMoney);
								this.master.upMessage.GetComponent<UpMessageDisplay>().setNumberMessage("money");
								this.ct_ach.lockType("cue", this.nowSex, this.buyIndex, this.buyIndex);
								this.ct_ach.nowLockSet("cue", this.nowSex, this.buyIndex, this.buyIndex, false);
								this.ct_audio.peopleVoice(3);
								Platform.flurrySend(" cue " + this.buyIndex);
							}
							else
							{
								if (AchievementName.nowGold - price < 0)
								{
									this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDGOLD);
								}
								else
								{
									this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
								}
							}
						}
					}
					else
					{
						if (CueInfo.cueProperty[this.buyIndex].level <= AchievementName.nowLevel)
						{
							if (AchievementName.nowMoney - price >= 0)
							{
								this.master.moneyChangeDisplay(AchievementName.nowMoney, -price);
								AchievementName.nowMoney -= price;
								FileStorage.setInt("nowMoney", AchievementName.nowMoney);
								this.ct_ach.lockType("cue", this.nowSex, this.buyIndex, this.buyIndex);
								this.ct_ach.nowLockSet("cue", this.nowSex, this.buyIndex, this.buyIndex, false);
								this.ct_audio.peopleVoice(3);
								Platform.flurrySend(" cue " + this.buyIndex);
							}
							else
							{
								this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
							}
						}
						else
						{
							if (AchievementName.nowMoney - (CueInfo.cueProperty[this.buyIndex].level - AchievementName.nowLevel) * 20 - price >= 0)
							{
								this.master.moneyChangeDisplay(AchievementName.nowMoney, -(price + (CueInfo.cueProperty[this.buyIndex].level - AchievementName.nowLevel) * 20));
								AchievementName.nowMoney -= price + (CueInfo.cueProperty[this.buyIndex].level - AchievementName.nowLevel) * 20;
								FileStorage.setInt("nowMoney", AchievementName.nowMoney);
								this.ct_ach.lockType("cue", this.nowSex, this.buyIndex, this.buyIndex);
								this.ct_ach.nowLockSet("cue", this.nowSex, this.buyIndex, this.buyIndex, false);
								this.ct_audio.peopleVoice(3);
								Platform.flurrySend(" cue " + this.buyIndex);
							}
							else
							{
								this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
							}
						}
					}
					this.displayCue(false);
				}
				else
				{
					if (this.n_disState == ShopUI.DisplayState.glass)
					{
						// Gloves take their price from sellNum rather than money and record
						// ownership through lockGloveType and setGloves.
						int sellType = GloveInfo.gloveInfo[this.buyIndex].sellType;
						int sellNum = GloveInfo.gloveInfo[this.buyIndex].sellNum;
						if (sellType == 0)
						{
							if (GloveInfo.gloveInfo[this.buyIndex].level <= AchievementName.nowLevel)
							{
								if (AchievementName.nowGold - sellNum >= 0)
								{
									this.master.goldChangeDisplay(AchievementName.nowGold, -sellNum);
									AchievementName.nowGold -= sellNum;
									FileStorage.setInt("nowGold", AchievementName.nowGold);
									this.ct_ach.lockGloveType(this.buyIndex);
									this.ct_ach.setGloves(this.buyIndex);
									this.ct_audio.peopleVoice(3);
									Platform.flurrySend(" shoutao " + this.buyIndex);
								}
								else
								{
									this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDGOLD);
								}
							}
							else
							{
								if (AchievementName.nowGold - sellNum >= 0 && AchievementName.nowMoney - (GloveInfo.gloveInfo[this.buyIndex].level - AchievementName.nowLevel) * 20 >= 0)
								{
									this.master.goldChangeDisplay(AchievementName.nowGold, -sellNum);
									AchievementName.nowGold -= sellNum;
									FileStorage.setInt("nowGold", AchievementName.nowGold);
									AchievementName.nowMoney -= (GloveInfo.gloveInfo[this.buyIndex].level - AchievementName.nowLevel) * 20;
									FileStorage.setInt("nowMoney", AchievementName.nowMoney);
									this.master.upMessage.GetComponent<UpMessageDisplay>().setNumberMessage("money");
									this.ct_ach.lockGloveType(this.buyIndex);
									this.ct_ach.setGloves(this.buyIndex);
									this.ct_audio.peopleVoice(3);
									Platform.flurrySend(" shoutao " + this.buyIndex);
								}
								else
								{
									if (AchievementName.nowGold - sellNum < 0)
									{
										this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDGOLD);
									}
									else
									{
										this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
									}
								}
							}
						}
						else
						{
							if (GloveInfo.gloveInfo[this.buyIndex].level <= AchievementName.nowLevel)
							{
								if (AchievementName.nowMoney - sellNum >= 0)
								{
									this.master.moneyChangeDisplay(AchievementName.nowMoney, -sellNum);
									AchievementName.nowMoney -= sellNum;
									FileStorage.setInt("nowMoney", AchievementName.nowMoney);
									this.ct_ach.lockGloveType(this.buyIndex);
									this.ct_ach.setGloves(this.buyIndex);
									this.ct_audio.peopleVoice(3);
									Platform.flurrySend(" shoutao " + this.buyIndex);
								}
								else
								{
									this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
								}
							}
							else
							{
								if (AchievementName.nowMoney - (GloveInfo.gloveInfo[this.buyIndex].level - AchievementName.nowLevel) * 20 - sellNum >= 0)
								{
									this.master.moneyChangeDisplay(AchievementName.nowMoney, -(sellNum + (GloveInfo.gloveInfo[this.buyIndex].level - AchievementName.nowLevel) * 20));
									AchievementName.nowMoney -= sellNum + (GloveInfo.gloveInfo[this.buyIndex].level - AchievementName.nowLevel) * 20;
									FileStorage.setInt("nowMoney", AchievementName.nowMoney);
									this.ct_ach.lockGloveType(this.buyIndex);
									this.ct_ach.setGloves(this.buyIndex);
									this.ct_audio.peopleVoice(3);
									Platform.flurrySend(" shoutao " + this.buyIndex);
								}
								else
								{
									this.master.upMessage.GetComponent<UpMessageDisplay>().UI_Click(UpMessageDisplay.ADDMONEY);
								}
							}
						}
						this.displayGlove(false);
					}
				}
			}
			// The dialog closes after YES whatever the result, including when the up-message panel
			// was opened for more funds.
			this.commonBuyHide();
		}
		else
		{
			// NO plays the unpress animation and closes the dialog; any other code changes nothing
			// but the dimming layer.
			if (index == ShopUI.BUY_NO_BUTTON)
			{
				this.commonBuyNo.animation.Play("button_banner_unpressed");
				this.commonBuyHide();
				if (this.n_disState == ShopUI.DisplayState.cloth)
				{
					this.clothResume();
				}
			}
		}
		this.gray.active = false;
	}

	/// <summary>
	/// Acts on a tapped card of the current tab. An unowned cloth, cue or glove is tried on through
	/// master and the buy dialog opens; an owned one is equipped and, if it was not already in use,
	/// the tab is redrawn. Ball cards always open the ball dialog.
	/// </summary>
	public void buyButtonClick(int index)
	{
		switch (this.n_disState)
		{
		case ShopUI.DisplayState.cloth:
			// A card outside the three in view is ignored, even if its hit area was reached.
			if (this.checkIsInClothBackground(index))
			{
				this.clothDetail[index].GetComponent<ShopMessagePrefab>().background.animation.Play("button_icon_unpressed");
				this.chooseCloth(index);
				if (!this.checkClothBuy(this.nowSex / 2, index))
				{
					if (ClothInfo.clothInfo[this.nowSex / 2 * 11 + index].level <= AchievementName.nowLevel)
					{
						this.n_shopState = ShopUI.ShopState.commonBuy;
						this.commonBuyDisplay(this.n_disState, index);
						// tryCloth receives the full ClothInfo index, including the nowSex offset,
						// not the card index.
						this.tryCloth(index + this.nowSex / 2 * 11);
					}
					else
					{
						this.n_shopState = ShopUI.ShopState.commonBuy;
						this.commonBuyDisplay(this.n_disState, index);
						this.tryCloth(index + this.nowSex / 2 * 11);
					}
				}
				else
				{
					// Owned cloth: if already in use only master.clothNowChange runs; otherwise
					// nowLockSet marks it and the cards are redrawn so the in-use background moves
					// to it.
					if (this.checkClothIsUse(this.nowSex, index))
					{
						this.clothNowChange();
					}
					else
					{
						this.ct_ach.nowLockSet("cloth", this.nowSex, index, 0, false);
						this.clothNowChange();
						this.displayCloth(false);
					}
				}
			}
			break;
		case ShopUI.DisplayState.cue:
			if (this.checkIsInCueBackground(index))
			{
				this.cueDetail[index].GetComponent<ShopMessagePrefab>().background.animation.Play("button_icon_unpressed");
				this.chooseCue(index);
				// An unowned cue is tried on first and then offered in the dialog, which itself
				// shows any extra cost for the level gap.
				if (!this.checkCueBuy(index))
				{
					this.tryCue(index);
					if (CueInfo.cueProperty[index].level > AchievementName.nowLevel)
					{
						this.n_shopState = ShopUI.ShopState.commonBuy;
						this.commonBuyDisplay(this.n_disState, index);
					}
					else
					{
						this.n_shopState = ShopUI.ShopState.commonBuy;
						this.commonBuyDisplay(this.n_disState, index);
					}
				}
				else
				{
					if (this.checkCueIsUse(index))
					{
						this.tryCue(index);
					}
					else
					{
						this.tryCue(index);
						this.ct_ach.nowLockSet("cue", this.nowSex, 0, index, false);
						this.displayCue(false);
					}
				}
			}
			break;
		case ShopUI.DisplayState.glass:
			if (this.checkIsInGloveBackground(index))
			{
				this.gloveDetail[index].GetComponent<ShopMessagePrefab>().background.animation.Play("button_icon_unpressed");
				this.chooseGlove(index);
				if (!this.checkGloveBuy(index))
				{
					this.tryGlove(index);
					if (GloveInfo.gloveInfo[index].level > AchievementName.nowLevel)
					{
						this.n_shopState = ShopUI.ShopState.commonBuy;
						this.commonBuyDisplay(this.n_disState, index);
					}
					else
					{
						this.n_shopState = ShopUI.ShopState.commonBuy;
						this.commonBuyDisplay(this.n_disState, index);
					}
				}
				else
				{
					// An owned glove is put on the model; if it was not in use, setGloves records
					// it and the cards are redrawn.
					if (this.checkGloveIsUse(index))
					{
						this.tryGlove(index);
					}
					else
					{
						this.tryGlove(index);
						this.ct_ach.setGloves(index);
						this.displayGlove(false);
					}
				}
			}
			break;
		// chooseBall runs before the dialog opens, so the preview shows the tapped ball.
		case ShopUI.DisplayState.ball:
			if (this.checkIsInBallBackground(index))
			{
				this.chooseBall(index);
				this.ballDetail[index].GetComponent<ShopMessageBallPrefab>().background.animation.Play("button_icon_unpressed");
				this.n_shopState = ShopUI.ShopState.ballBuy;
				this.ballBuyDisplay(index);
			}
			break;
		}
	}

	/// <summary>
	/// Opens the ball dialog for a ball index: dims the shop, resets buyBallCount to 0, rebuilds
	/// the text from BallInfo and sets the add, minus and OK buttons. Minus starts grey because
	/// nothing is chosen yet.
	/// </summary>
	public void ballBuyDisplay(int index)
	{
		this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_DIOLOG);
		this.gray.active = true;
		this.buyIndex = index;
		this.buyBallCount = 0;
		this.buyBallObj.SetActiveRecursively(true);
		// Children whose names contain "Game" are removed with DestroyImmediate, which acts at
		// once, before new text goes into the same parent; Destroy would wait until the end of the
		// frame.
		Transform[] componentsInChildren = this.buyBallObj.GetComponentsInChildren<Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			Transform transform = componentsInChildren[i];
			if (transform.name.Contains("Game"))
			{
				UnityEngine.Object.DestroyImmediate(transform.gameObject);
			}
		}
		char[] splitChar = new char[]
		{
			'|'
		};
		this.ballDestribeStr = BallInfo.ballInfo[index].des;
		// A description may hold several lines separated by '|'. One line puts the price at y
		// 0.62; two lines sit at y 0.69 and 0.647, 0.043 apart, and the price moves down to 0.6.
		// The sell-type icon is moved to the price's height in both cases.
		string[] lines = this.ballDestribeStr.Split(splitChar);
		if (lines.Length == 1)
		{
			this.commonFunc.wordDisplay(this.ballDestribeStr.ToUpper(), new Vector3(0.4f, 0.69f, 17f), this.buyBallObj, "GuiModel");
			this.ballDestribeStr = "price : " + BallInfo.ballInfo[index].money;
			this.commonFunc.wordDisplay(this.ballDestribeStr.ToUpper(), new Vector3(0.4f, 0.62f, 17f), this.buyBallObj, "GuiModel");
			this.buyBallType.transform.position = new Vector3(this.buyBallType.transform.position.x, 0.62f, this.buyBallType.transform.position.z);
		}
		else
		{
			for (int j = 0; j < lines.Length; j++)
			{
				this.commonFunc.wordDisplay(lines[j].ToUpper(), new Vector3(0.4f, 0.69f - j * 0.043f, 17f), this.buyBallObj, "GuiModel");
			}
			this.ballDestribeStr = "price : " + BallInfo.ballInfo[index].money;
			this.commonFunc.wordDisplay(this.ballDestribeStr.ToUpper(), new Vector3(0.4f, 0.6f, 17f), this.buyBallObj, "GuiModel");
			this.buyBallType.transform.position = new Vector3(this.buyBallType.transform.position.x, 0.6f, this.buyBallType.transform.position.z);
		}
		this.buyBallType.guiTexture.texture = this.sellTypePic[0];
		this.ballDestribeStr = "WOULD YOU LIKE TO BUY?";
		this.commonFunc.wordDisplay(this.ballDestribeStr.ToUpper(), new Vector3(0.33f, 0.53f, 17f), this.buyBallObj, "GuiModel");
		this.buyBallText1.active = false;
		this.buyBallText2.active = false;
		// The owned count and the chosen count are drawn side by side, at x 0.44 and 0.488.
		this.ballCount = this.getBallCount(index);
		this.ballCountDisplay(this.ballCount, this.ballHasParent, new Vector3(0.44f, 0.44f, 16f));
		this.ballCountDisplay(this.buyBallCount, this.ballBuyAddParent, new Vector3(0.488f, 0.44f, 16f));
		this.buyBallPic.guiTexture.texture = this.ballPic[this.buyIndex];
		// Add starts grey if the player already owns the maximum or cannot afford a single ball.
		if (this.ballCount >= BallInfo.MAX_BALL_COUNT)
		{
			this.buyBallAdd.guiTexture.texture = this.addPic[1];
		}
		else
		{
			if (this.checkCanBuyBall(index, this.buyBallCount + 1))
			{
				this.buyBallAdd.guiTexture.texture = this.addPic[0];
			}
			else
			{
				this.buyBallAdd.guiTexture.texture = this.addPic[1];
			}
		}
		this.buyBallGlus.guiTexture.texture = this.glusPic[1];
		this.buyBallOk.guiTexture.texture = this.okPic[0];
	}

	/// <summary>
	/// Closes the ball dialog and puts the shop in middle, so Update reads no buttons until
	/// toWaitState runs 0.4 seconds later.
	/// </summary>
	private void ballBuyHide()
	{
		this.n_buttonState = ShopUI.ButtonState.buy;
		this.n_shopState = ShopUI.ShopState.middle;
		this.buyBallObj.SetActiveRecursively(false);
		base.Invoke("toWaitState", 0.4f);
	}

	/// <summary>
	/// True when the balance in the ball's currency covers number balls. Example: price 40 and 100
	/// gold: 2 balls leave 20 and pass, 3 would leave -20 and fail. A number of 0 passes whenever
	/// the balance is not negative.
	/// </summary>
	public bool checkCanBuyBall(int index, int number)
	{
		int sellType = BallInfo.ballInfo[index].sellType;
		int price = BallInfo.ballInfo[index].money;
		if (sellType == 0)
		{
			if (AchievementName.nowGold - number * price >= 0)
			{
				return true;
			}
			return false;
		}
		else
		{
			if (AchievementName.nowMoney - number * price >= 0)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Indexes 0 to 4 each pick their own counter; every other index, 5 included, returns the
	/// fairway count.
	/// </summary>
	public int getBallCount(int index)
	{
		if (index == 0)
		{
			return AchievementName.frameBallNum;
		}
		if (index == 1)
		{
			return AchievementName.jumpBallNum;
		}
		if (index == 2)
		{
			return AchievementName.exactBallNum;
		}
		if (index == 3)
		{
			return AchievementName.notJumpBallNum;
		}
		if (index == 4)
		{
			return AchievementName.noWindBallNum;
		}
		return AchievementName.fairwayBallNum;
	}

	/// <summary>
	/// Opens the buy dialog for a cloth, cue or glove card: dims the shop, stores buyIndex, clears
	/// old text and draws the stats, the price, the extra cost when the item's level is above the
	/// player's, the sell type and the item picture. A state other than those three leaves only the
	/// cleared dialog.
	/// </summary>
	public void commonBuyDisplay(ShopUI.DisplayState state, int index)
	{
		this.ct_audio.playSound(STATE_AUDIO_NAME.GUI_DIOLOG);
		this.gray.active = true;
		this.buyIndex = index;
		this.commonBuyObj.SetActiveRecursively(true);
		Transform[] componentsInChildren = this.commonBuyObj.GetComponentsInChildren<Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			Transform transform = componentsInChildren[i];
			if (transform.name.Contains("Game"))
			{
				UnityEngine.Object.DestroyImmediate(transform.gameObject);
			}
		}
		string text = this.commonStr;
		switch (state)
		{
		case ShopUI.DisplayState.cloth:
			this.smallDisplaPic[2].active = false;
			this.smallDisplaPic[3].active = false;
			// Only one cloth picture stays on, the boy or girl slot chosen by nowSex.
			if (this.nowSex == 0 || this.nowSex == 1)
			{
				this.commonBuyPic = this.smallDisplaPic[0];
				this.smallDisplaPic[1].active = false;
			}
			else
			{
				this.commonBuyPic = this.smallDisplaPic[1];
				this.smallDisplaPic[0].active = false;
			}
			text = string.Concat(new object[]
			{
				"power + ",
				ClothInfo.clothInfo[index + this.nowSex / 2 * 11].power,
				" \n acc + ",
				ClothInfo.clothInfo[index + this.nowSex / 2 * 11].accury
			});
			this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.4f, 0.69f, 17f), this.commonBuyObj, "GuiModel");
			text = "price : " + ClothInfo.clothInfo[index + this.nowSex / 2 * 11].money;
			this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.4f, 0.62f, 17f), this.commonBuyObj, "GuiModel");
			if (ClothInfo.clothInfo[this.nowSex / 2 * 11 + index].level <= AchievementName.nowLevel)
			{
				text = "WOULD YOU LIKE TO BUY?";
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.53f, 17f), this.commonBuyObj, "GuiModel");
				this.commonBuyExtraType.active = false;
			}
			else
			{
				// The extra is 20 per missing level, so a gap of 5 or more gives at least 100,
				// three digits; the currency icon then moves to x 0.47 and the text gets one more
				// space than for a gap of 4, which gives 80.
				if (-AchievementName.nowLevel + ClothInfo.clothInfo[this.nowSex / 2 * 11 + index].level >= 5)
				{
					this.commonBuyExtraType.transform.position = new Vector3(0.47f, this.commonBuyExtraType.transform.position.y, this.commonBuyExtraType.transform.position.z);
					text = "extra " + (-AchievementName.nowLevel + ClothInfo.clothInfo[this.nowSex / 2 * 11 + index].level) * 20 + "     to buy now";
				}
				else
				{
					this.commonBuyExtraType.transform.position = new Vector3(0.455f, this.commonBuyExtraType.transform.position.y, this.commonBuyExtraType.transform.position.z);
					text = "extra " + (-AchievementName.nowLevel + ClothInfo.clothInfo[this.nowSex / 2 * 11 + index].level) * 20 + "    to buy now";
				}
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.56f, 17f), this.commonBuyObj, "GuiModel", 0.7f, 1f);
				text = "WOULD YOU LIKE TO BUY?";
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.51f, 17f), this.commonBuyObj, "GuiModel");
			}
			// The same picture replacements as in the cards apply: entry 22 for nowSex 1 and entry
			// 23 for nowSex 3 at card 0.
			this.commonBuyPic.guiTexture.texture = this.clothPic[index + this.nowSex / 2 * 11];
			if (this.nowSex == 1 && index == 0)
			{
				this.commonBuyPic.guiTexture.texture = this.clothPic[22];
			}
			if (this.nowSex == 3 && index == 0)
			{
				this.commonBuyPic.guiTexture.texture = this.clothPic[23];
			}
			this.commonBuyType.guiTexture.texture = this.sellTypePic[ClothInfo.clothInfo[index + this.nowSex / 2 * 11].sellType];
			this.commonBuyText.active = false;
			break;
		case ShopUI.DisplayState.cue:
			this.smallDisplaPic[0].active = false;
			this.smallDisplaPic[1].active = false;
			this.smallDisplaPic[3].active = false;
			this.commonBuyPic = this.smallDisplaPic[2];
			text = string.Concat(new object[]
			{
				"power + ",
				CueInfo.cueProperty[index].power,
				" \n acc + ",
				CueInfo.cueProperty[index].accury
			});
			this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.4f, 0.69f, 17f), this.commonBuyObj, "GuiModel");
			text = "price : " + CueInfo.cueProperty[index].money;
			this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.4f, 0.62f, 17f), this.commonBuyObj, "GuiModel");
			if (CueInfo.cueProperty[index].level <= AchievementName.nowLevel)
			{
				text = "WOULD YOU LIKE TO BUY?";
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.53f, 17f), this.commonBuyObj, "GuiModel");
				this.commonBuyExtraType.active = false;
			}
			else
			{
				if (-AchievementName.nowLevel + CueInfo.cueProperty[index].level >= 5)
				{
					this.commonBuyExtraType.transform.position = new Vector3(0.47f, this.commonBuyExtraType.transform.position.y, this.commonBuyExtraType.transform.position.z);
					text = "extra " + (-AchievementName.nowLevel + CueInfo.cueProperty[index].level) * 20 + "     to buy now";
				}
				else
				{
					this.commonBuyExtraType.transform.position = new Vector3(0.455f, this.commonBuyExtraType.transform.position.y, this.commonBuyExtraType.transform.position.z);
					text = "extra " + (-AchievementName.nowLevel + CueInfo.cueProperty[index].level) * 20 + "    to buy now";
				}
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.56f, 17f), this.commonBuyObj, "GuiModel", 0.7f, 1f);
				text = "WOULD YOU LIKE TO BUY?";
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.51f, 17f), this.commonBuyObj, "GuiModel");
			}
			this.commonBuyType.guiTexture.texture = this.sellTypePic[CueInfo.cueProperty[index].sellType];
			this.commonBuyPic.guiTexture.texture = this.cuePic[index];
			this.commonBuyText.active = false;
			break;
		case ShopUI.DisplayState.glass:
			this.smallDisplaPic[0].active = false;
			this.smallDisplaPic[1].active = false;
			this.smallDisplaPic[2].active = false;
			this.commonBuyPic = this.smallDisplaPic[3];
			text = string.Concat(new object[]
			{
				"power + ",
				GloveInfo.gloveInfo[index].power,
				" \n acc + ",
				GloveInfo.gloveInfo[index].acc
			});
			this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.4f, 0.69f, 17f), this.commonBuyObj, "GuiModel");
			text = "price : " + GloveInfo.gloveInfo[index].sellNum;
			this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.4f, 0.62f, 17f), this.commonBuyObj, "GuiModel");
			// The glove dialog adds a line of effect text, so its lines are drawn smaller and
			// closer together.
			if (GloveInfo.gloveInfo[index].level <= AchievementName.nowLevel)
			{
				text = "Change the tail of flying ball.";
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.55f, 17f), this.commonBuyObj, "GuiModel", 0.6f, 1f);
				text = "WOULD YOU LIKE TO BUY?";
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.505f, 17f), this.commonBuyObj, "GuiModel", 0.6f, 1f);
				this.commonBuyExtraType.active = false;
			}
			else
			{
				if (-AchievementName.nowLevel + GloveInfo.gloveInfo[index].level >= 5)
				{
					this.commonBuyExtraType.transform.position = new Vector3(0.47f, this.commonBuyExtraType.transform.position.y, this.commonBuyExtraType.transform.position.z);
					text = "extra " + (-AchievementName.nowLevel + GloveInfo.gloveInfo[index].level) * 20 + "     to buy now";
				}
				else
				{
					this.commonBuyExtraType.transform.position = new Vector3(0.455f, this.commonBuyExtraType.transform.position.y, this.commonBuyExtraType.transform.position.z);
					text = "extra " + (-AchievementName.nowLevel + GloveInfo.gloveInfo[index].level) * 20 + "    to buy now";
				}
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.565f, 17f), this.commonBuyObj, "GuiModel", 0.7f, 1f);
				text = "Change the tail of flying ball.";
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.535f, 17f), this.commonBuyObj, "GuiModel", 0.6f, 1f);
				text = "WOULD YOU LIKE TO BUY?";
				this.commonFunc.wordDisplay(text.ToUpper(), new Vector3(0.33f, 0.5f, 17f), this.commonBuyObj, "GuiModel", 0.6f, 1f);
			}
			this.commonBuyType.guiTexture.texture = this.sellTypePic[GloveInfo.gloveInfo[index].sellType];
			this.commonBuyPic.guiTexture.texture = this.glovePic[index];
			this.commonBuyText.active = false;
			break;
		}
	}

	/// <summary>
	/// Closes the common dialog and holds input off in middle until toWaitState runs 0.4 seconds
	/// later.
	/// </summary>
	private void commonBuyHide()
	{
		this.n_buttonState = ShopUI.ButtonState.buy;
		this.n_shopState = ShopUI.ShopState.middle;
		this.commonBuyObj.SetActiveRecursively(false);
		base.Invoke("toWaitState", 0.4f);
	}

	/// <summary>
	/// Ends the middle state so Update reads input again.
	/// </summary>
	private void toWaitState()
	{
		this.n_shopState = ShopUI.ShopState.wait;
	}

	/// <summary>
	/// Adds count to the counter for the ball and saves it under its own FileStorage key; the index
	/// mapping matches getBallCount, with every index above 4 going to the fairway ball.
	/// </summary>
	private void addBallNumber(int ballIndex, int count)
	{
		if (ballIndex == 0)
		{
			AchievementName.frameBallNum += count;
			FileStorage.setInt("frameBall", AchievementName.frameBallNum);
		}
		else
		{
			if (ballIndex == 1)
			{
				AchievementName.jumpBallNum += count;
				FileStorage.setInt("jumpBall", AchievementName.jumpBallNum);
			}
			else
			{
				if (ballIndex == 2)
				{
					AchievementName.exactBallNum += count;
					FileStorage.setInt("exactBall", AchievementName.exactBallNum);
				}
				else
				{
					if (ballIndex == 3)
					{
						AchievementName.notJumpBallNum += count;
						FileStorage.setInt("notJumpBall", AchievementName.notJumpBallNum);
					}
					else
					{
						if (ballIndex == 4)
						{
							AchievementName.noWindBallNum += count;
							FileStorage.setInt("noWindBall", AchievementName.noWindBallNum);
						}
						else
						{
							AchievementName.fairwayBallNum += count;
							FileStorage.setInt("fairwayBall", AchievementName.fairwayBallNum);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Example: with startIndex 3, indexes 3, 4 and 5 pass and 2 or 6 are ignored. The four checks
	/// apply the same rule per tab.
	/// </summary>
	private bool checkIsInClothBackground(int index)
	{
		return index >= this.startIndex && index <= this.startIndex + 2;
	}

	private bool checkIsInGloveBackground(int index)
	{
		return index >= this.startIndex && index <= this.startIndex + 2;
	}

	private bool checkIsInCueBackground(int index)
	{
		return index >= this.startIndex && index <= this.startIndex + 2;
	}

	private bool checkIsInBallBackground(int index)
	{
		return index >= this.startIndex && index <= this.startIndex + 2;
	}

	public void functionButtonClick(int index)
	{
	}

	/// <summary>
	/// Marks the tapped tab and rebuilds its cards from the start. Example for index 2: tab 2 takes
	/// sign texture 4 and the others take 1, 3 and 7.
	/// </summary>
	public void chooseButtonClick(int index)
	{
		this.chooseButton[index].animation.Play("button_icon_unpressed");
		for (int i = 0; i < 4; i++)
		{
			if (i == index)
			{
				this.chooseButton[i].guiTexture.texture = this.chooseButtonTexture[0];
				this.chooseButtonSign[i].guiTexture.texture = this.chooseButtonSignTexture[i * 2];
			}
			else
			{
				this.chooseButton[i].guiTexture.texture = this.chooseButtonTexture[1];
				this.chooseButtonSign[i].guiTexture.texture = this.chooseButtonSignTexture[i * 2 + 1];
			}
		}
		if (index == 0)
		{
			this.displayCloth(true);
			this.n_disState = ShopUI.DisplayState.cloth;
		}
		else
		{
			if (index == 1)
			{
				this.displayGlove(true);
				this.n_disState = ShopUI.DisplayState.glass;
			}
			else
			{
				if (index == 2)
				{
					this.displayCue(true);
					this.n_disState = ShopUI.DisplayState.cue;
				}
				else
				{
					this.displayBall(true);
					this.n_disState = ShopUI.DisplayState.ball;
				}
			}
		}
	}

	/// <summary>
	/// Tests a pixel position against the button's GUITexture screen rectangle, with strict edges.
	/// In the buy state the object's position is first mapped, then tested. Example: a card at x
	/// 0.32 is tested at 0.32 * 0.62 + 0.358 = 0.5564.
	/// </summary>
	public bool inArea(Vector2 position, GameObject mArea, int index)
	{
		Vector3 oldPosition = mArea.transform.position;
		if (this.n_buttonState == ShopUI.ButtonState.buy)
		{
			mArea.transform.position = new Vector3(mArea.transform.position.x * 0.62f + 0.358f, mArea.transform.position.y * 0.444f + 0.34f, mArea.transform.position.z);
		}
		bool result = false;
		if (position.x > mArea.guiTexture.GetScreenRect().xMin && position.x < mArea.guiTexture.GetScreenRect().xMax && position.y > mArea.guiTexture.GetScreenRect().yMin && position.y < mArea.guiTexture.GetScreenRect().yMax)
		{
			result = true;
		}
		// The saved position is written back before returning, so the mapping affects only this
		// test.
		mArea.transform.position = oldPosition;
		return result;
	}

	/// <summary>
	/// Destroys the five cue cards at once and clears their slots so displayCue builds new ones,
	/// then releases assets nothing references any more.
	/// </summary>
	public void destoryCue()
	{
		for (int i = 0; i < 5; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.cueDetail[i]);
			this.cueDetail[i] = null;
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Builds or reactivates the five cue cards. Each shows one of three looks: unowned within
	/// level (price and sell type), unowned above level (dimmed picture and required level), or
	/// owned (full picture, with the in-use background and marker for the equipped cue, whose stats
	/// also go to the preview). resume true resets startIndex to 0.
	/// </summary>
	public void displayCue(bool resume)
	{
		this.maxIndex = 2;
		// Showing a tab destroys the other three tabs' cards, so only one row exists at a time.
		this.hideGlove();
		this.hideCloth();
		this.hideBall();
		GameObject gameObject = Resources.Load("Gaming/prefab/ShopMessageCuePrefab") as GameObject;
		for (int i = 0; i < 5; i++)
		{
			if (this.cueDetail[i] == null)
			{
				this.cueDetail[i] = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
				this.cueDetail[i].transform.parent = this.cueDetailParent.transform;
			}
			else
			{
				this.cueDetail[i].SetActiveRecursively(true);
			}
			// Reset to the origin here and placed in the row at the end of the loop.
			this.cueDetail[i].transform.position = Vector3.zero;
			if (!this.checkCueBuy(i))
			{
				if (CueInfo.cueProperty[i].level <= AchievementName.nowLevel)
				{
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[0];
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.cuePic[i];
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().sellType.active = true;
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().sellType.guiTexture.texture = this.sellTypePic[CueInfo.cueProperty[i].sellType];
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(true);
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().lockParent.SetActiveRecursively(false);
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().isUse.SetActiveRecursively(false);
					this.sellNumDisplay(CueInfo.cueProperty[i].money, this.cueDetail[i].GetComponent<ShopMessagePrefab>().sellNumParent, this.startVec);
				}
				else
				{
					// The picture keeps its colour and gets alpha 0.235, about a quarter, for a
					// card above the player's level.
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color = new Color(this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.r, this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.g, this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.b, 0.23529412f);
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[1];
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.cuePic[i];
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(false);
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().isUse.SetActiveRecursively(false);
					int level = CueInfo.cueProperty[i].level;
					this.levelDisplay(level, this.cueDetail[i].GetComponent<ShopMessagePrefab>().sellNumParent, this.levelVec);
				}
			}
			else
			{
				this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color = new Color(this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.r, this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.g, this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.b, 1f);
				this.cueDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.cuePic[i];
				this.cueDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(false);
				this.cueDetail[i].GetComponent<ShopMessagePrefab>().lockParent.SetActiveRecursively(false);
				if (this.checkCueIsUse(i))
				{
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[2];
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().isUse.active = true;
					this.chooseCue(i);
				}
				else
				{
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[0];
					this.cueDetail[i].GetComponent<ShopMessagePrefab>().isUse.active = false;
				}
			}
			if (resume)
			{
				this.startIndex = 0;
			}
			// Example with startIndex 2: card 0 sits at x -0.64, card 2 at 0 and card 4 at 0.64.
			this.cueDetail[i].transform.position = new Vector3((i - this.startIndex) * 0.32f, 0f, 0f);
		}
	}

	/// <summary>
	/// Destroys every ball card and clears the slots, then releases unreferenced assets.
	/// </summary>
	public void destoryBall()
	{
		for (int i = 0; i < BallInfo.BALL_NUM; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.ballDetail[i]);
			this.ballDetail[i] = null;
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Builds the ball cards; each shows its price, sell type and owned count, with no level lock.
	/// The preview is set to ball 0.
	/// </summary>
	public void displayBall(bool resume)
	{
		this.maxIndex = 3;
		this.hideGlove();
		this.hideCue();
		this.hideCloth();
		GameObject gameObject = Resources.Load("Gaming/prefab/ShopMessageBallPrefab") as GameObject;
		for (int i = 0; i < BallInfo.BALL_NUM; i++)
		{
			if (this.ballDetail[i] == null)
			{
				this.ballDetail[i] = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
				this.ballDetail[i].transform.parent = this.ballDetailParent.transform;
			}
			else
			{
				this.ballDetail[i].SetActiveRecursively(true);
			}
			this.ballDetail[i].transform.position = Vector3.zero;
			this.ballDetail[i].GetComponent<ShopMessageBallPrefab>().background.guiTexture.texture = this.messageBackground[0];
			this.ballDetail[i].GetComponent<ShopMessageBallPrefab>().pic.guiTexture.texture = this.ballPic[i];
			this.ballDetail[i].GetComponent<ShopMessageBallPrefab>().sellType.active = true;
			this.ballDetail[i].GetComponent<ShopMessageBallPrefab>().sellType.guiTexture.texture = this.sellTypePic[BallInfo.ballInfo[i].sellType];
			this.ballDetail[i].GetComponent<ShopMessageBallPrefab>().sellNumParent.SetActiveRecursively(true);
			this.sellNumDisplay(BallInfo.ballInfo[i].money, this.ballDetail[i].GetComponent<ShopMessageBallPrefab>().sellNumParent, this.startVec);
			this.chooseBall(0);
			if (i == 0)
			{
				this.hasNumberDisplay(this.ballDetail[i], AchievementName.frameBallNum, i);
			}
			else
			{
				if (i == 1)
				{
					this.hasNumberDisplay(this.ballDetail[i], AchievementName.jumpBallNum, i);
				}
				else
				{
					if (i == 2)
					{
						this.hasNumberDisplay(this.ballDetail[i], AchievementName.exactBallNum, i);
					}
					else
					{
						if (i == 3)
						{
							this.hasNumberDisplay(this.ballDetail[i], AchievementName.notJumpBallNum, i);
						}
						else
						{
							if (i == 4)
							{
								this.hasNumberDisplay(this.ballDetail[i], AchievementName.noWindBallNum, i);
							}
							else
							{
								this.hasNumberDisplay(this.ballDetail[i], AchievementName.fairwayBallNum, i);
							}
						}
					}
				}
			}
			if (resume)
			{
				this.startIndex = 0;
			}
			this.ballDetail[i].transform.position = new Vector3((i - this.startIndex) * 0.32f, 0f, 0f);
		}
	}

	/// <summary>
	/// Positions for the owned count on a ball card, passed to hasBallDisplay.
	/// </summary>
	public void hasNumberDisplay(GameObject obj, int count, int i)
	{
		Vector3[] start = new Vector3[]
		{
			new Vector3(0.305f, 0.9f, 6f),
			new Vector3(0.295f, 0.9f, 6f)
		};
		this.hasBallDisplay(count, obj.GetComponent<ShopMessageBallPrefab>().hasParent, start);
	}

	/// <summary>
	/// Clears the cloth, cue and ball cards only; the glove cards themselves are built by
	/// displayGlove.
	/// </summary>
	public void displayGlass()
	{
		this.hideCloth();
		this.hideCue();
		this.hideBall();
	}

	/// <summary>
	/// Destroys the 11 cloth cards and clears their slots, then releases unreferenced assets.
	/// </summary>
	public void destoryCloth()
	{
		for (int i = 0; i < 11; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.clothDetail[i]);
			this.clothDetail[i] = null;
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Works like displayCue for the 11 cloth cards of the current nowSex block, putting the
	/// picture in the boy or the plain slot by nowSex.
	/// </summary>
	public void displayCloth(bool resume)
	{
		this.maxIndex = 8;
		this.hideGlove();
		this.hideCue();
		this.hideBall();
		GameObject gameObject = Resources.Load("Gaming/prefab/ShopMessageClothPrefab") as GameObject;
		for (int i = 0; i < 11; i++)
		{
			if (this.clothDetail[i] == null)
			{
				this.clothDetail[i] = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
				this.clothDetail[i].transform.parent = this.clothDetailParent.transform;
			}
			else
			{
				this.clothDetail[i].SetActiveRecursively(true);
			}
			this.clothDetail[i].transform.position = Vector3.zero;
			// Ownership is checked with nowSex / 2, so nowSex 0 and 1 pass the same argument, as
			// do 2 and 3.
			if (!this.checkClothBuy(this.nowSex / 2, i))
			{
				if (ClothInfo.clothInfo[this.nowSex / 2 * 11 + i].level <= AchievementName.nowLevel)
				{
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[0];
					if (this.nowSex == 0 || this.nowSex == 1)
					{
						this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.texture = this.clothPic[this.nowSex / 2 * 11 + i];
						if (this.nowSex == 1 && i == 0)
						{
							this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.texture = this.clothPic[22];
						}
					}
					else
					{
						this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.clothPic[this.nowSex / 2 * 11 + i];
						if (this.nowSex == 3 && i == 0)
						{
							this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.clothPic[23];
						}
					}
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().sellType.active = true;
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().sellType.guiTexture.texture = this.sellTypePic[ClothInfo.clothInfo[this.nowSex / 2 * 11 + i].sellType];
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(true);
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().lockParent.SetActiveRecursively(false);
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().isUse.SetActiveRecursively(false);
					this.sellNumDisplay(ClothInfo.clothInfo[this.nowSex / 2 * 11 + i].money, this.clothDetail[i].GetComponent<ShopMessagePrefab>().sellNumParent, this.startVec);
				}
				else
				{
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[1];
					if (this.nowSex == 0 || this.nowSex == 1)
					{
						this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.color = new Color(this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.color.r, this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.color.g, this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.color.b, 0.23529412f);
						this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.texture = this.clothPic[this.nowSex / 2 * 11 + i];
						if (this.nowSex == 1 && i == 0)
						{
							this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.texture = this.clothPic[22];
						}
					}
					else
					{
						this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color = new Color(this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.r, this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.g, this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.b, 0.23529412f);
						this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.clothPic[this.nowSex / 2 * 11 + i];
						if (this.nowSex == 3 && i == 0)
						{
							this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.clothPic[23];
						}
					}
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(false);
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().isUse.SetActiveRecursively(false);
					int level = ClothInfo.clothInfo[this.nowSex / 2 * 11 + i].level;
					this.levelDisplay(level, this.clothDetail[i].GetComponent<ShopMessagePrefab>().sellNumParent, this.levelVec);
				}
			}
			else
			{
				this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.color = new Color(this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.color.r, this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.color.g, this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.color.b, 1f);
				if (this.nowSex == 0 || this.nowSex == 1)
				{
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.texture = this.clothPic[this.nowSex / 2 * 11 + i];
					if (this.nowSex == 1 && i == 0)
					{
						this.clothDetail[i].GetComponent<ShopMessagePrefab>().boyPic.guiTexture.texture = this.clothPic[22];
					}
				}
				else
				{
					// An owned card is drawn at full strength, also where it was dimmed while locked.
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color = new Color(this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.r, this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.g, this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.b, 1f);
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.clothPic[this.nowSex / 2 * 11 + i];
					if (this.nowSex == 3 && i == 0)
					{
						this.clothDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.clothPic[23];
					}
				}
				this.clothDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(false);
				this.clothDetail[i].GetComponent<ShopMessagePrefab>().lockParent.SetActiveRecursively(false);
				if (this.checkClothIsUse(this.nowSex, i))
				{
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[2];
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().isUse.active = true;
					this.chooseCloth(i);
				}
				else
				{
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[0];
					this.clothDetail[i].GetComponent<ShopMessagePrefab>().isUse.active = false;
				}
			}
			if (resume)
			{
				this.startIndex = 0;
			}
			this.clothDetail[i].transform.position = new Vector3((i - this.startIndex) * 0.32f, 0f, 0f);
		}
	}

	/// <summary>
	/// Works like displayCue for the glove cards, using sellNum as the price.
	/// </summary>
	public void displayGlove(bool resume)
	{
		this.maxIndex = 8;
		this.hideCloth();
		this.hideCue();
		this.hideBall();
		GameObject gameObject = Resources.Load("Gaming/prefab/ShopMessageGlovePrefab") as GameObject;
		for (int i = 0; i < GloveInfo.GLOVE_COUNT; i++)
		{
			if (this.gloveDetail[i] == null)
			{
				this.gloveDetail[i] = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
				this.gloveDetail[i].transform.parent = this.gloveDetailParent.transform;
			}
			else
			{
				this.gloveDetail[i].SetActiveRecursively(true);
			}
			this.gloveDetail[i].transform.position = Vector3.zero;
			if (!this.checkGloveBuy(i))
			{
				if (GloveInfo.gloveInfo[i].level <= AchievementName.nowLevel)
				{
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[0];
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.glovePic[i];
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().sellType.active = true;
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().sellType.guiTexture.texture = this.sellTypePic[GloveInfo.gloveInfo[i].sellType];
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(true);
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().lockParent.SetActiveRecursively(false);
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().isUse.SetActiveRecursively(false);
					this.sellNumDisplay(GloveInfo.gloveInfo[i].sellNum, this.gloveDetail[i].GetComponent<ShopMessagePrefab>().sellNumParent, this.startVec);
				}
				else
				{
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[1];
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color = new Color(this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.r, this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.g, this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.b, 0.23529412f);
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.glovePic[i];
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(false);
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().isUse.SetActiveRecursively(false);
					int level = GloveInfo.gloveInfo[i].level;
					this.levelDisplay(level, this.gloveDetail[i].GetComponent<ShopMessagePrefab>().sellNumParent, this.levelVec);
				}
			}
			else
			{
				this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color = new Color(this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.r, this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.g, this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.color.b, 1f);
				this.gloveDetail[i].GetComponent<ShopMessagePrefab>().pic.guiTexture.texture = this.glovePic[i];
				this.gloveDetail[i].GetComponent<ShopMessagePrefab>().setSellnumParent(false);
				this.gloveDetail[i].GetComponent<ShopMessagePrefab>().lockParent.SetActiveRecursively(false);
				if (this.checkGloveIsUse(i))
				{
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[2];
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().isUse.active = true;
					this.chooseGlove(i);
				}
				else
				{
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().background.guiTexture.texture = this.messageBackground[0];
					this.gloveDetail[i].GetComponent<ShopMessagePrefab>().isUse.active = false;
				}
			}
			if (resume)
			{
				this.startIndex = 0;
			}
			this.gloveDetail[i].transform.position = new Vector3((i - this.startIndex) * 0.32f, 0f, 0f);
		}
	}

	/// <summary>
	/// Destroys the cloth cards through destoryCloth before the loop runs.
	/// </summary>
	public void hideCloth()
	{
		this.destoryCloth();
		for (int i = 0; i < 11; i++)
		{
			if (this.clothDetail[i] != null)
			{
				this.clothDetail[i].SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// Destroys every glove card and clears the slots, then releases unreferenced assets.
	/// </summary>
	public void destoryGlove()
	{
		for (int i = 0; i < GloveInfo.GLOVE_COUNT; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.gloveDetail[i]);
			this.gloveDetail[i] = null;
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Hiding the glove tab destroys its cards.
	/// </summary>
	public void hideGlove()
	{
		this.destoryGlove();
	}

	public void hideCue()
	{
		this.destoryCue();
		for (int i = 0; i < 5; i++)
		{
			if (this.cueDetail[i] != null)
			{
				this.cueDetail[i].SetActiveRecursively(false);
			}
		}
	}

	public void hideBall()
	{
		this.destoryBall();
		for (int i = 0; i < BallInfo.BALL_NUM; i++)
		{
			if (this.ballDetail[i] != null)
			{
				this.ballDetail[i].SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// Starts a slide of the current tab's card parent. dir 1 moves it 0.32 left and -1 moves it
	/// 0.32 right in 0.2 seconds; 2 and -2 are edge bounces of a third of a card, 0.32 / 3 =
	/// 0.10667, out and back in 0.1 seconds each. The first frame is applied at once.
	/// </summary>
	public void startLerp(ShopUI.DisplayState index, int dir)
	{
		this.n_ResumeState = this.n_shopState;
		if (index == ShopUI.DisplayState.ball)
		{
			this.lerpObj = this.ballDetailParent;
			this.start = this.ballDetailParent.transform.position;
		}
		else
		{
			if (index == ShopUI.DisplayState.cloth)
			{
				this.lerpObj = this.clothDetailParent;
				this.start = this.clothDetailParent.transform.position;
			}
			else
			{
				if (index == ShopUI.DisplayState.cue)
				{
					this.lerpObj = this.cueDetailParent;
					this.start = this.cueDetailParent.transform.position;
				}
				else
				{
					this.lerpObj = this.gloveDetailParent;
					this.start = this.gloveDetailParent.transform.position;
				}
			}
		}
		this.startTime = Time.time;
		if (dir == 1)
		{
			this.end = this.start - new Vector3(0.32f, 0f, 0f);
			this.lerpIndex = 1;
			this.lerpTime = 0.2f;
		}
		else
		{
			if (dir == 2)
			{
				this.end = this.start - new Vector3(0.10666666f, 0f, 0f);
				this.lerpIndex = -1;
				this.lerpTime = 0.1f;
			}
			else
			{
				if (dir == -1)
				{
					this.end = this.start + new Vector3(0.32f, 0f, 0f);
					this.lerpIndex = 1;
					this.lerpTime = 0.2f;
				}
				else
				{
					this.end = this.start + new Vector3(0.10666666f, 0f, 0f);
					this.lerpIndex = -1;
					this.lerpTime = 0.1f;
				}
			}
		}
		this.lerpAnimation(this.start, this.end, this.lerpTime, Time.time - this.startTime, this.lerpObj, this.lerpIndex);
	}

	/// <summary>
	/// Moves obj linearly from start to end by nowTime / allTime. Example: from x 0 to -0.32 over
	/// 0.2 seconds, at 0.05 seconds x is -0.08.
	/// </summary>
	public void lerpAnimation(Vector3 start, Vector3 end, float allTime, float nowTime, GameObject obj, int index)
	{
		// When the time is used up the object is placed exactly at end. A finished slide restores
		// the saved state and clears isSlip; a finished first bounce leg swaps start and end and
		// restarts the clock, so the next leg runs back as a plain slide.
		if (allTime <= nowTime)
		{
			nowTime = allTime;
			if (index == 1)
			{
				this.n_shopState = this.n_ResumeState;
				this.isSlip = false;
			}
			else
			{
				Vector3 oldStart = this.start;
				this.start = this.end;
				this.end = oldStart;
				this.lerpIndex = 1;
				this.n_shopState = ShopUI.ShopState.lerp;
				this.startTime = Time.time;
			}
		}
		else
		{
			this.n_shopState = ShopUI.ShopState.lerp;
		}
		obj.transform.position = (end - start) * nowTime / allTime + start;
	}

	public void resumeStateInvoke()
	{
	}

	/// <summary>
	/// Draws count as digits at start offset by the parent's position.
	/// </summary>
	public void ballCountDisplay(int count, GameObject parent, Vector3 start)
	{
		string str = string.Empty + count;
		this.commonFunc.numDisplayFunc(str, start + parent.transform.position, parent, 1f);
	}

	/// <summary>
	/// Draws the required level on a locked card at the given start plus the parent's position.
	/// </summary>
	public void levelDisplay(int level, GameObject parent, Vector3 start)
	{
		string str = string.Empty + level;
		this.commonFunc.numDisplayFunc(str, start + parent.transform.position, parent, 0.85f, 1.8018018f);
	}

	/// <summary>
	/// Counts of 10 or more start at start[1], 0.01 further left than start[0].
	/// </summary>
	public void hasBallDisplay(int ballCount, GameObject parent, Vector3[] start)
	{
		string str = string.Empty + ballCount;
		if (ballCount >= 10)
		{
			this.commonFunc.numDisplayFunc(str, start[1] + parent.transform.position, parent, 0.6f, 1.8018018f);
		}
		else
		{
			this.commonFunc.numDisplayFunc(str, start[0] + parent.transform.position, parent, 0.6f, 1.8018018f);
		}
	}

	/// <summary>
	/// Unlike the other number helpers, passes start as it is, without adding the parent's
	/// position.
	/// </summary>
	public void propertyDisplay(int property, GameObject parent, Vector3 start)
	{
		string str = string.Empty + property;
		this.commonFunc.numDisplayFunc(str, start, parent, 0.73f, 1.8018018f);
	}

	/// <summary>
	/// Formats a price with a dot before the last three digits: 12500 becomes 12.500 at
	/// startVec[0], 2500 becomes 2.500 at startVec[1], and 750 stays 750 at startVec[2].
	/// </summary>
	public void sellNumDisplay(int money, GameObject parent, Vector3[] start)
	{
		string text = string.Empty;
		if (money >= 10000)
		{
			text = string.Empty + money;
			text = text.Insert(2, ".");
			this.commonFunc.numDisplayFunc(text, start[0] + parent.transform.position, parent, 0.73f, 1.8018018f);
		}
		else
		{
			if (money >= 1000)
			{
				text = string.Empty + money;
				text = text.Insert(1, ".");
				this.commonFunc.numDisplayFunc(text, start[1] + parent.transform.position, parent, 0.73f, 1.8018018f);
			}
			else
			{
				text = string.Empty + money;
				this.commonFunc.numDisplayFunc(text, start[2] + parent.transform.position, parent, 0.73f, 1.8018018f);
			}
		}
	}

	public void clothResume()
	{
	}

	/// <summary>
	/// Try-on passes straight to master: tryCloth with the full ClothInfo index, tryGlove and
	/// tryCue with the card index.
	/// </summary>
	public void tryCloth(int index)
	{
		this.master.tryCloth(index);
	}

	public void tryGlove(int index)
	{
		this.master.changeGloves(index);
	}

	public void tryCue(int index)
	{
		this.master.changeCue(index);
	}

	public void clothNowChange()
	{
		this.master.clothNowChange();
	}

	/// <summary>
	/// Calls GameData.getNowClothIndex before reading GameData.nowSexIndex.
	/// </summary>
	public int getNowSex()
	{
		GameData.getNowClothIndex();
		return GameData.nowSexIndex;
	}

	/// <summary>
	/// Ownership and in-use queries pass through to CT_Achievement with their arguments unchanged.
	/// </summary>
	public bool checkClothBuy(int sex, int cloth)
	{
		return this.ct_ach.checkClothBuy(sex, cloth);
	}

	public bool checkClothIsUse(int sex, int cloth)
	{
		return this.ct_ach.checkClothNowUse(sex, cloth);
	}

	public bool checkCueBuy(int cue)
	{
		return this.ct_ach.checkCueBuy(cue);
	}

	public bool checkCueIsUse(int cue)
	{
		return this.ct_ach.checkCueNowUse(cue);
	}

	public bool checkGloveBuy(int index)
	{
		return this.ct_ach.checkGloveBuy(index);
	}

	public bool checkGloveIsUse(int index)
	{
		return this.ct_ach.checkGloveIsUse(index);
	}
}
