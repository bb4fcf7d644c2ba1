/*
 * Runs a scrolling list of seven timed tournament slots. It loads or creates each slot's message
 * into GameData.chamionMessage, draws one row per slot and shows a detail panel for the selected
 * slot. It also writes entry, per-hole results and cancellation back into the AchievementName
 * arrays and has championshipInfo store them. init must run startDisplayChampion, displayChampion
 * and displayChampionDetail in that order, because rows read the messages and the detail panel
 * reads the rows. Each frame Update refreshes the countdowns and routes mouse input either to a
 * vertical drag that scrolls the list one animated step at a time or to clicks on the three
 * visible rows. Slots share one flat index: 0–1 easy, 2–3 normal, 4 hard, 5 and up special, and
 * every tier-specific branch below repeats this split.
 */
using UnityEngine;
using System;

public class CT_Champion : MonoBehaviour
{
    /// <summary>
    /// Parent of every row object. A scroll step moves this transform, and appear/disAppear play
    /// their clips on it.
    /// </summary>
    public GameObject championParent;

    /// <summary>
    /// Hit area for the drag gesture that scrolls the list. hide and displayChampion toggle it
    /// together with the title.
    /// </summary>
    public GameObject championBackground;

    public GameObject chamTitle;

    public GameObject championDetailPrefab;

    public GameObject gray;
    /// <summary>
    /// Holds the COST label and value. It is visible only while the selected slot has not been
    /// entered.
    /// </summary>
    public GameObject costParent;

    /// <summary>
    /// Receives the "completed/total" hole text that displayChampionDetail writes.
    /// </summary>
    public GameObject holeParent;

    /// <summary>
    /// Reward rows, top to bottom. They are shown together with costParent for slots that have not
    /// been entered.
    /// </summary>
    public GameObject rewardFirstParent;
    public GameObject rewardSecondParent;
    public GameObject rewardThirdParent;

    /// <summary>
    /// Ranking rows, best score first. They replace the reward rows once the selected slot has been
    /// entered.
    /// </summary>
    public GameObject rankFirst;
    public GameObject rankSecond;
    public GameObject rankThird;

    /// <summary>
    /// Checks, creates, serializes and stores slot messages. It must be assigned before init,
    /// because startDisplayChampion calls it first.
    /// </summary>
    public ChampionshipInfo championshipInfo;
    /// <summary>
    /// Scratch values shared by both displayTime overloads. They are overwritten for each closed
    /// slot before its digits are drawn.
    /// </summary>
    private System.DateTime now;
    private int hour;
    private int min;
    private int sec;

    /// <summary>
    /// Pointer phase for the current frame, set in Update: 0 on press, 1 while held, 2 on release.
    /// </summary>
    private int tmpPhase;
    /// <summary>
    /// Only wait lets Update route input. startLerp sets lerp for the length of a scroll animation,
    /// and hide sets choose; display is not assigned in this class.
    /// </summary>
    public ChampionState g_chamState;
    /// <summary>
    /// State restored when a scroll animation finishes. startLerp captures it before switching to
    /// lerp.
    /// </summary>
    private ChampionState g_chamResumeState;
    /// <summary>
    /// Tells inArea how to hit-test. With drag it remaps the object's y before testing; with click
    /// it tests the object where it stands. Update uses click for the list background and drag for
    /// the rows.
    /// </summary>
    private ButtonState g_buttonState;
    /// <summary>
    /// Pointer y at the press, or at the last completed scroll step. ArrowDrag measures travel from
    /// this value.
    /// </summary>
    private float startPos;
    private bool isComplete;

    private Vector3 lerpStart;
    private Vector3 lerpEnd;
    private GameObject lerpObj;
    private float lerpTime;
    private float nowTime;
    /// <summary>
    /// Index of the top visible row. startLerp keeps it within 0..4, so rows
    /// startIndex..startIndex+2 always exist among the seven.
    /// </summary>
    private int startIndex;
    /// <summary>
    /// Set to -1 during the outgoing half of an edge bounce. Set to 0 for a normal step and for the
    /// bounce's return.
    /// </summary>
    private int lerpIndex;

    /// <summary>
    /// Must be set through setObj before init. Update, playGame and the detail panel all reach UI
    /// helpers through it.
    /// </summary>
    public ModeMaster modeMaster;

    public enum ChampionState
    {
        display,
        wait,
        lerp,
        choose
    }

    public enum ButtonState
    {
        drag,
        click
    }

    /// <summary>
    /// Stays false until initInvoke runs, so Update ignores all input during the first half second
    /// after init.
    /// </summary>
    private bool create = false;
    public CT_Audio ct_audio;
    public GameObject right;
    public Texture preparePic;
    /// <summary>
    /// Set once a drag has travelled half a scroll step. While it is set, Update skips row clicks
    /// for that frame.
    /// </summary>
    bool isSlip = false;

    const int CANCEL = -2;
    const int GO = -3;
    const int CONTINUE = -4;
    const int GIVE_UP = -5;

    private GameObject[] championDetailObj = new GameObject[3];
    /// <summary>
    /// The two word slots of the cup name in the detail panel.
    /// </summary>
    public GameObject[] championDetailCupName = new GameObject[2];
    public GameObject[] rewardType = new GameObject[3];
    public GameObject[] rankName = new GameObject[3];
    public GameObject[] rankFirstResult = new GameObject[3];
    public GameObject[] rankSecondResult = new GameObject[3];
    public GameObject[] rankThridResult = new GameObject[3];
    public Texture[] holeFuhao = new Texture[2];
    /// <summary>
    /// Name keys for the ranking rows, used as texture names under Gaming/Texture/ChampionName.
    /// displayChampionDetail assigns index 42 to the player's own entry.
    /// </summary>
    public string[] peopleNameStr = new string[43];
    private Texture[] peoplePic = new Texture[43];

    public Texture[] placePic = new Texture[3];

    public Texture[] buttonPic = new Texture[4];

    /// <summary>
    /// Word keys for cup names, used as texture names under Gaming/Texture/ChampionCup. Stored
    /// cupName strings hold indices into this table, and index 14 is the closing word that
    /// displayName always places last.
    /// </summary>
    public string[] championNameStr = new string[15];
    private Texture[] championName = new Texture[43];

    public void setAudio(CT_Audio ct_audio){
        this.ct_audio = ct_audio;
    }

    public void Start()
    {

    }

    /// <summary>
    /// Stores the ModeMaster that later calls use for UI helpers, the input-blocking message check
    /// and hole selection.
    /// </summary>
    public void setObj(ModeMaster modeMaster)
    {
        this.modeMaster = modeMaster;
    }

    /// <summary>
    /// One row object per slot. displayChampion creates them on first use, and destroyChampion
    /// releases them.
    /// </summary>
    private GameObject[] championObj = new GameObject[7];
    private Texture[] background = new Texture[4];
    public Texture[] costPic = new Texture[3];
    public Texture[] rewardPic = new Texture[3];
    /// <summary>
    /// Digit textures 0–9 for cost, reward and score digits. Each digit picked by the display
    /// methods must stay within 0..9 to index this array.
    /// </summary>
    public Texture[] commonNum = new Texture[10];
    /// <summary>
    /// Digit textures 0–9 used by the countdown displays.
    /// </summary>
    public Texture[] specNum = new Texture[10];

    public Texture[] rewardTypePic = new Texture[2];

    /// <summary>
    /// True while a slot is open, meaning it holds a live message. False while it waits for its
    /// refresh time, and then its row shows a countdown instead.
    /// </summary>
    public bool[] championToTime = new bool[7];
    /// <summary>
    /// Press latches. Entry 0 belongs to the list drag, and entries 2..8 belong to rows 0..6.
    /// </summary>
    private bool[] bannerButtonPressed = new bool[30];
    private float invokeTime = 0.8f;

    /// <summary>
    /// Fills the two name tables by index. Stored name indices and texture paths depend on these
    /// exact positions, so entries must not be reordered.
    /// </summary>
    public void initStr()
    {
        peopleNameStr[0] = "abel";
        peopleNameStr[1] = "ada";
        peopleNameStr[2] = "agnes";
        peopleNameStr[3] = "alan";
        peopleNameStr[4] = "barry";
        peopleNameStr[5] = "belle";
        peopleNameStr[6] = "ben";
        peopleNameStr[7] = "bowen";
        peopleNameStr[8] = "carl";
        peopleNameStr[9] = "carol";
        peopleNameStr[10] = "clara";
        peopleNameStr[11] = "cora";
        peopleNameStr[12] = "dale";
        peopleNameStr[13] = "delia";
        peopleNameStr[14] = "eden";
        peopleNameStr[15] = "elsa";
        peopleNameStr[16] = "fitch";
        peopleNameStr[17] = "gemma";
        peopleNameStr[18] = "gene";
        peopleNameStr[19] = "greg";
        peopleNameStr[20] = "hedy";
        peopleNameStr[21] = "hyman";
        peopleNameStr[22] = "iris";
        peopleNameStr[23] = "joa";
        peopleNameStr[24] = "joyce";
        peopleNameStr[25] = "lydia";
        peopleNameStr[26] = "meroy";
        peopleNameStr[27] = "naomi";
        peopleNameStr[28] = "phil";
        peopleNameStr[29] = "rory";
        peopleNameStr[30] = "ryan";
        peopleNameStr[31] = "sarah";
        peopleNameStr[32] = "sean";
        peopleNameStr[33] = "stan";
        peopleNameStr[34] = "tess";
        peopleNameStr[35] = "toby";
        peopleNameStr[36] = "troy";
        peopleNameStr[37] = "una";
        peopleNameStr[38] = "vito";
        peopleNameStr[39] = "webb";
        peopleNameStr[40] = "winni";
        peopleNameStr[41] = "yves";
        peopleNameStr[42] = "you";

        championNameStr[0] = "tulip";
        championNameStr[1] = "lotus";
        championNameStr[2] = "district";
        championNameStr[3] = "birde";
        championNameStr[4] = "eagle";
        championNameStr[5] = "burg";
        championNameStr[6] = "royal";
        championNameStr[7] = "master";
        championNameStr[8] = "elite";
        championNameStr[9] = "pro";
        championNameStr[10] = "pro-am";
        championNameStr[11] = "nation";
        championNameStr[12] = "state";
        championNameStr[13] = "world";
        championNameStr[14] = "cup";
    }

    /// <summary>
    /// Builds the whole panel: it loads or creates the messages, draws all rows, selects slot 0 in
    /// the detail panel and plays the appear clips. startIndex is reset first because rows are
    /// always placed from the top.
    /// </summary>
    public void init()
    {
        
        initStr();
        startIndex = 0;
        startDisplayChampion();
        displayChampion();
        displayChampionDetail(0);
        appear();
        // Update ignores input until initInvoke runs 0.5 s later and switches to wait.
        Invoke("initInvoke", 0.5f);
    }
    public void initInvoke()
    {
        create = true;
        g_chamState = ChampionState.wait;
    }
    /// <summary>
    /// Starts or resumes play in the selected slot. A slot that has not been entered costs stars
    /// once: it is marked entered, saved and paid for. Both panels then play their disappear clips,
    /// and the next hole loads half a second later.
    /// </summary>
    public void playGame()
    {

        // A closed slot has no live message, so the call does nothing.
        if (!championToTime[GameData.championIndex])
        {
            return;
        }
        // isHit 0 means the slot has not been entered; any other value skips the cost and goes
        // straight to the hole.
        if (GameData.chamionMessage[GameData.championIndex].isHit == 0)
        {
            int star = AchievementName.starCount;
            // When stars fall short, the player gets a message and no state changes.
            if (star < GameData.chamionMessage[GameData.championIndex].cost)
            {
                Platform.showDownLoadError("Need more stars!");
                return;
            }
            int nowIndex = GameData.championIndex;
            // The flag is set before serializing, so the stored copy already records the entry.
            GameData.chamionMessage[nowIndex].isHit = 1;
            if (nowIndex >= 0 && nowIndex <= 1)
            {
                AchievementName.easyChampion[nowIndex] = championshipInfo.serialize(GameData.chamionMessage[nowIndex]);
                championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.easy);
            }
            else if (nowIndex >= 2 && nowIndex <= 3)
            {
                AchievementName.normalChampion[nowIndex - 2] = championshipInfo.serialize(GameData.chamionMessage[nowIndex]);
                championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.normal);
            }
            else if (nowIndex == 4)
            {
                AchievementName.hardChampion[nowIndex - 4] = championshipInfo.serialize(GameData.chamionMessage[nowIndex]);
                championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.hard);
            }
            else
            {
                AchievementName.specialChampion[nowIndex - 5] = championshipInfo.serialize(GameData.chamionMessage[nowIndex]);
                championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.special);
            }
            // Stars are deducted only on this first entry and are saved at once under the "star"
            // key.
            AchievementName.starCount -= GameData.chamionMessage[GameData.championIndex].cost;
            FileStorage.setInt("star", AchievementName.starCount);
        }
        modeMaster.disAppear();
        disAppear();

        // goInvoke runs after the 0.5 s disappear clips have started.
        Invoke("goInvoke", 0.5f);
    }

    /// <summary>
    /// Loads the next unplayed hole. complete counts finished holes, so it is also the zero-based
    /// index of the next one: complete 2 selects the third pair in detail. chooseOneSmallMap
    /// receives the zero-based small index.
    /// </summary>
    public void goInvoke()
    {
        getNextHole(GameData.championIndex, GameData.chamionMessage[GameData.championIndex].complete);
        modeMaster.chooseOneSmallMap(SceneMessage.sceneSmallIndex - 1);
    }
    /// <summary>
    /// Plays the slide-in clip on both the right panel and the list.
    /// </summary>
    public void appear()
    {
        right.animation.Play("smallMapRightAppear");
        championParent.animation.Play("smallMapRightAppear");
    }
    public void disAppear()
    {
        right.animation.Play("smallMapRightDisAppear");
        championParent.animation.Play("smallMapRightDisAppear");
    }


    /// <summary>
    /// Takes the list out of input routing by setting choose, which Update's switch ignores, and
    /// deactivates the list, its background and its title.
    /// </summary>
    public void hide()
    {
        g_chamState = ChampionState.choose;
        championParent.SetActiveRecursively(false);
        championBackground.active = false;
        chamTitle.active = false;
    }

    /// <summary>
    /// Per-frame driver. It does nothing before initInvoke or while the upper message display is
    /// not waiting. Otherwise it updates countdowns, advances a running scroll animation, or routes
    /// the frame's pointer phase.
    /// </summary>
    void Update()
    {
        if (!create)
        {
            return;
        }
        if (modeMaster.upMessage.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait)
        {
            return;
        }
        // Countdowns refresh every frame, even while a scroll step is animating.
        displayTime();
        if (g_chamState == ChampionState.lerp)
        {
            // While a step is animating, elapsed time since startLerp drives the position and
            // input is ignored.
            lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time - nowTime, lerpObj, lerpIndex);
            return;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            // Down and up are tested before held, so a frame that presses the button yields phase
            // 0, not 1.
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
            // Without mouse button activity there is nothing to route.
            return;
        }

        switch (g_chamState)
        {
            case ChampionState.wait:
                {
                    // With click, inArea tests the background where it stands.
                    g_buttonState = ButtonState.click;
                    // The pointer's y is passed as newX, so the list scrolls vertically.
                    // The release clears the slip flag, so the slip it ends is taken from before.
                    bool wasSlip = isSlip;
                    arrowDragBehaviour(Input.mousePosition, tmpPhase, championBackground, ref bannerButtonPressed[0], ListPress, ArrowDrag, noAnimationButtonUnpressed, Input.mousePosition.y, 0);
                    if (isSlip || wasSlip)
                    {
                        return;
                    }
                    // Rows are hit-tested with the remapped y in inArea.
                    g_buttonState = ButtonState.drag;
                    // Only the three visible rows accept clicks. Because startIndex stays at most
                    // 4, i stays within 0..6.
                    for (int i = startIndex; i < startIndex + 3; i++)
                    {
                        // The press and release callbacks only see the row through index.
                        // buttonIndex 2 goes to the press callback, which here does nothing.
                        buttonBehaviour(Input.mousePosition, tmpPhase, championObj[i].GetComponent<ChampionshipPrefab>().back, ref bannerButtonPressed[2 + i], noAnimationButtonPress, noAnimationButtonUnpressed, UI_Click, i, 2);
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Callback shapes for the two behaviours below. Their bool results are not read by
    /// buttonBehaviour or arrowDragBehaviour.
    /// </summary>
    delegate bool PressMethod(GameObject button, int index);

    delegate bool PressListMethod(GameObject button, float newX);

    delegate bool NormalMethod(GameObject button);

    delegate bool DragMethod(float newX, int index);

    delegate bool ClickMethod(int index);

    /// <summary>
    /// Press-and-release button logic driven by the phase codes. A press inside the area sets the
    /// latch and calls press once; a release inside while latched calls click. Moving out while
    /// latched cancels the press through normal, so a click needs both press and release inside the
    /// area.
    /// </summary>
    void buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressMethod press,
        NormalMethod normal, ClickMethod click, int index, int buttonIndex)
    {
        // The hit test depends on g_buttonState, which the caller sets before calling.
        if (inArea(position, button, index))
        {
            switch (phase)
            {
                case 0:
                    {
                        if (pressedFlag == false)
                        {
                            pressedFlag = true;
                            press(button, buttonIndex);
                        }
                        break;
                    }
                case 1:
                    {
                        if (pressedFlag == false)
                        {
                            pressedFlag = true;
                            press(button, buttonIndex);
                        }
                        break;
                    }
                case 2:
                    {
                        if (pressedFlag == true)
                        {
                            pressedFlag = false;
                            click(index);
                        }
                        break;
                    }
            }
        }
        else if (pressedFlag == true)
        {
            // Sliding off a pressed button cancels it without a click.
            pressedFlag = false;
            normal(button);
        }
    }

    /// <summary>
    /// Drag logic for the list. A press records the start through press, held moves report the
    /// current position to drag, and a release ends the gesture and clears isSlip. newX carries
    /// whatever coordinate the caller chooses.
    /// </summary>
    void arrowDragBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag,
        PressListMethod press, DragMethod drag, NormalMethod normal, float newX, int index)
    {
        if (inArea(position, button, index))
        {
            switch (phase)
            {
                case 0:
                    {
                        if (pressedFlag == false)
                        {
                            pressedFlag = true;
                            press(button, newX);
                        }
                        break;
                    }
                case 1:
                    {
                        // Held moves count only after a press inside the area. ArrowDrag clears
                        // the latch after each step, so one press scrolls at most one row.
                        if (pressedFlag == true)
                        {
                            pressedFlag = true;
                            drag(newX, index);
                        }
                        break;
                    }
                case 2:
                    {
                        if (pressedFlag == true)
                        {
                            pressedFlag = false;
                            isSlip = false;
                        }
                        break;
                    }
            }
        }
        else if (pressedFlag == true)
        {
            // Leaving the area mid-drag ends the gesture but still gives drag one last reading. A
            // fast drag that leaves the background can therefore still scroll.
            isSlip = false;
            pressedFlag = false;
            drag(newX, index);
        }
    }

    /// <summary>
    /// Screen-space hit test against the object's GUITexture rectangle, with strict bounds so edge
    /// pixels miss. In drag mode the transform's y is remapped for the test only.
    /// </summary>
    public bool inArea(Vector2 position, GameObject mArea, int index)
    {
        Vector3 backUp = mArea.transform.position;
        if (g_buttonState == ButtonState.drag)
        {
            // The remap is y*0.58+0.23. A row at y 0 is tested as if at 0.23, and a row at -0.32
            // as if at 0.0444.
            mArea.transform.position = new Vector3(mArea.transform.position.x, mArea.transform.position.y * 0.58f + 0.23f, mArea.transform.position.z);
        }
        bool result = position.x > mArea.guiTexture.GetScreenRect().xMin &&
               position.x < mArea.guiTexture.GetScreenRect().xMax &&
               position.y > mArea.guiTexture.GetScreenRect().yMin &&
               position.y < mArea.guiTexture.GetScreenRect().yMax;
        // Restoring the position confines the remap to the hit test, so the visible layout never
        // changes.
        mArea.transform.position = backUp;
        return result;
    }

    /// <summary>
    /// Press callback with no visual or sound feedback; it is used for the rows.
    /// </summary>
    bool noAnimationButtonPress(GameObject button, int index)
    {
        return false;
    }

    /// <summary>
    /// Plays the pressed clip and press sound, unless the unpressed clip is still running.
    /// </summary>
    bool bannerButtonPress(GameObject button, int index)
    {
        if (button.animation.IsPlaying("button_banner_unpressed") == false)
        {
            button.animation.Play("button_banner_pressed");
            ct_audio.playGuiPressed(index);
        }
        return false;
    }

    bool iconButtonPress(GameObject button, int index)
    {
        if (button.animation.IsPlaying("button_icon_unpressed") == false)
        {
            button.animation.Play("button_icon_pressed");
            ct_audio.playGuiPressed(index);
        }
        return false;
    }
    /// <summary>
    /// Records the press position that ArrowDrag measures travel from.
    /// </summary>
    bool ListPress(GameObject button, float newX)
    {
        startPos = newX;

        return false;
    }
    /// <summary>
    /// Scroll step threshold as a fraction of screen width. Half of it marks the gesture as a slip.
    /// </summary>
    float MOVE_DIS = 0.15f;
    /// <summary>
    /// Turns vertical travel into scroll steps. Travel is divided by Screen.width even though it is
    /// a y distance. On an 800-pixel-wide screen, 61 pixels of travel sets isSlip and 121 pixels
    /// scrolls one row. Moving down (start minus current is positive) calls startLerp(1); moving up
    /// calls startLerp(-1).
    /// </summary>
    bool ArrowDrag(float newX, int index)
    {
        if (Mathf.Abs(newX - startPos) / Screen.width > MOVE_DIS/2)
        {
            isSlip = true;
        }
        if ((startPos - newX) / Screen.width > MOVE_DIS)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
            startLerp(1);
            startPos = newX;
            // Clearing the shared latch ends this press, because arrowDragBehaviour's ref
            // parameter aliases this same array element.
            bannerButtonPressed[0] = false;
        }
        if ((-startPos + newX) / Screen.width > MOVE_DIS)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
            startLerp(-1);
            startPos = newX;
            bannerButtonPressed[0] = false;
        }
        return false;
    }
    /// <summary>
    /// Plays the released clip on a banner button; it is not passed to either behaviour in this
    /// class.
    /// </summary>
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

    /// <summary>
    /// Release callback with no effect, shared by the list and the rows.
    /// </summary>
    bool noAnimationButtonUnpressed(GameObject button)
    {
        return true;
    }
    /// <summary>
    /// Row click handler. It always plays the press sound, but redraws the detail panel only when a
    /// different slot is clicked.
    /// </summary>
    bool UI_Click(int index)
    {
        ct_audio.playGuiPressed(2);
        if (index == GameData.championIndex)
        {
            return true;
        }
        displayChampionDetail(index);
        return true;
    }

    /// <summary>
    /// Returns the list to input mode and tells modeMaster the cham view is active again.
    /// </summary>
    void unDisplayChampionDetail()
    {
        g_chamState = ChampionState.wait;
        modeMaster.setState(ModeMaster.ChooseState.cham);
    }

    /// <summary>
    /// Starts one scroll step. index 1 shows earlier rows and -1 later ones. Past either end of the
    /// 0..4 range it plays a short bounce instead and leaves startIndex unchanged.
    /// </summary>
    private void startLerp(int index)
    {
        float y = 0.32f;
        // startIndex 4 with -1 would make 5, and 0 with 1 would make -1; both are bounces.
        if ((startIndex == 4 && index == -1) || (startIndex == 0 && index == 1))
        {
            lerpStart = championParent.transform.position;
            // Bounce distance is 0.32*0.4 = 0.128 over 0.1 s, less than half a row.
            lerpEnd = lerpStart - new Vector3(0f, index * y * 0.4f, 0f);
            lerpTime = 0.1f;
            nowTime = Time.time;
            lerpObj = championParent;
            g_chamResumeState = g_chamState;
            lerpIndex = -1;
            lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time - nowTime, lerpObj, lerpIndex);
        }
        else
        {
            // index 1 at startIndex 3 gives 2.
            startIndex -= index;

            lerpStart = championParent.transform.position;
            // A full step moves the parent by one row spacing, 0.32, over 0.2 s. Moving it down
            // reveals the earlier rows.
            lerpEnd = lerpStart - new Vector3(0f, index * y, 0f);
            lerpTime = 0.2f;
            nowTime = Time.time;
            lerpObj = championParent;
            g_chamResumeState = g_chamState;
            lerpIndex = 0;

            // Calling once at elapsed 0 switches the state to lerp, so Update keeps driving the
            // step.
            lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time - nowTime, lerpObj, lerpIndex);
        }
    }

    /// <summary>
    /// Linear move of obj from start to end. The nowTime parameter is the elapsed time, not the
    /// field. When elapsed time reaches lerpTime, a normal step restores the saved state and clears
    /// isSlip. A bounce's outgoing half instead swaps the stored ends and continues as a return.
    /// </summary>
    private void lerpAnimation(Vector3 start, Vector3 end, float lerpTime,
        float nowTime, GameObject obj, int index)
    {
        if (nowTime >= lerpTime)
        {
            nowTime = lerpTime;
            // The field nowTime is not restarted here. On the next frame the return already counts
            // as finished, so the parent goes straight back to its original position.
            if (index == -1)
            {
                lerpIndex = 0;
                Vector3 tmp = lerpStart;
                lerpStart = lerpEnd;
                lerpEnd = tmp;
            }
            else
            {
                // The step is done: input routing resumes in the saved state, and a new drag may
                // set isSlip again.
                g_chamState = g_chamResumeState;
                isSlip = false;
            }
        }
        else
        {
            g_chamState = ChampionState.lerp;
        }

        // With start y 0, end -0.32, lerpTime 0.2 and 0.05 s elapsed, y becomes -0.08.
        obj.transform.position = ((end - start) * nowTime) / lerpTime + start;
    }
    /// <summary>
    /// Draws the remaining wait on every closed row. Easy, normal and hard slots count down to
    /// their stored refresh time plus 1, 3 or 5 days. Special slots count down to the end of
    /// Friday. Negative parts are clamped to zero before drawing. Open rows are skipped.
    /// </summary>
    public void displayTime()
    {
        for (int i = 0; i < 7; i++)
        {
            hour = min = sec;
            if (championToTime[i] == false)
            {
                if (i >= 0 && i <= 1)
                {
                    string beginStr = AchievementName.lastTimeFreshEasy[i];
                    now = System.DateTime.Now;
                    // The stored text comes from DateTime.Now.ToString() in this class, and
                    // DateTime.Parse reads it back in the current culture, so both ends depend on
                    // the same culture format.
                    System.DateTime beginTime = System.DateTime.Parse(beginStr);
                    beginTime = beginTime.AddDays(1d);
                    System.DateTime end = System.DateTime.Parse(beginStr);
                    System.TimeSpan ts = (beginTime - now);

                    // Days are folded into hours: 1 day 3 hours left shows 27.
                    hour = ts.Days * 24 + ts.Hours;
                    min = ts.Minutes;
                    sec = ts.Seconds;
                }
                else if (i >= 2 && i <= 3)
                {
                    string beginStr = AchievementName.lastTimeFreshNormal[i - 2];
                    now = System.DateTime.Now;
                    System.DateTime beginTime = System.DateTime.Parse(beginStr);
                    // Normal slots wait three days after their stored time.
                    beginTime = beginTime.AddDays(3d);
                    System.DateTime end = System.DateTime.Parse(beginStr);
                    System.TimeSpan ts = (beginTime - now);

                    hour = ts.Days * 24 + ts.Hours;
                    min = ts.Minutes;
                    sec = ts.Seconds;
                }
                else if (i == 4)
                {
                    string beginStr = AchievementName.lastTimeFreshHard[i - 4];
                    now = System.DateTime.Now;
                    System.DateTime beginTime = System.DateTime.Parse(beginStr);
                    // The hard slot waits five days after its stored time.
                    beginTime = beginTime.AddDays(5d);
                    System.DateTime end = System.DateTime.Parse(beginStr);
                    System.TimeSpan ts = (beginTime - now);
                    hour = ts.Days * 24 + ts.Hours;
                    min = ts.Minutes;
                    sec = ts.Seconds;
                }
                else
                {
                    string beginStr = AchievementName.lastTimeFreshSpecial[i - 5];
                    now = System.DateTime.Now;
                    hour = now.Hour;
                    min = now.Minute;
                    sec = now.Second;
                    // Special slots ignore their stored time and count whole days left in the
                    // week: 0 on Friday, 6 on Saturday, 5 on Sunday and 4 on Monday.
                    int nowDay = 0;
                    if (now.DayOfWeek == DayOfWeek.Monday)
                    {
                        nowDay = 4;
                    }
                    else if (now.DayOfWeek == DayOfWeek.Tuesday)
                    {
                        nowDay = 3;
                    }
                    else if (now.DayOfWeek == DayOfWeek.Wednesday)
                    {
                        nowDay = 2;
                    }
                    else if (now.DayOfWeek == DayOfWeek.Thursday)
                    {
                        nowDay = 1;
                    }
                    else if (now.DayOfWeek == DayOfWeek.Friday)
                    {
                        nowDay = 0;
                    }
                    else if (now.DayOfWeek == DayOfWeek.Sunday)
                    {
                        nowDay = 5;
                    }
                    else
                    {
                        nowDay = 6;
                    }
                    // On a Wednesday at 10:20:30, nowDay is 2, giving 48+23-10 = 61 hours, 59-20 =
                    // 39 minutes and 60-30 = 30 seconds. That is exactly the time left until
                    // Saturday 00:00.
                    if (sec == 0 && min == 0)
                    {
                        // On an exact hour such as 10:00:00 nothing is borrowed: 48+24-10 = 62
                        // hours, 0 minutes, 0 seconds.
                        hour = 24 * nowDay + 24 - hour;
                    }
                    else
                    {
                        hour = 24 * nowDay + 23 - hour;
                    }

                    if (sec == 0 && min == 0)
                    {
                        min = 0;
                    }
                    else if (sec == 0)
                    {
                        // At 10:20:00 only the hour is borrowed: 61 hours, 60-20 = 40 minutes, 0
                        // seconds.
                        min = 60 - min;
                    }
                    else
                    {
                        min = 59 - min;
                    }

                    if (sec == 0)
                    {
                        sec = 0;
                    }
                    else
                    {
                        sec = 60 - sec;
                    }

                }
                // A refresh time that has already passed gives negative parts, which show as zero.
                // In this class only startDisplayChampion opens a slot again.
                if (hour < 0)
                {
                    hour = 0;
                }
                if (min < 0)
                {
                    min = 0;
                }
                if (sec < 0)
                {
                    sec = 0;
                }
                // hourNum has three digit objects; minNum and secNum have two each.
                displayTimeUI(championObj[i].GetComponent<ChampionshipPrefab>().hourNum, 3, hour);
                displayTimeUI(championObj[i].GetComponent<ChampionshipPrefab>().minNum, 2, min);
                displayTimeUI(championObj[i].GetComponent<ChampionshipPrefab>().secNum, 2, sec);
            }
        }
    }

    /// <summary>
    /// Same computation for one slot, used by displayChampion when it draws a closed row. This
    /// version does not clamp negative parts, and displayTimeUI skips negative values, leaving
    /// those digits as they were.
    /// </summary>
    public void displayTime(int i)
    {
        hour = min = sec;
        if (championToTime[i] == false)
        {
            if (i >= 0 && i <= 1)
            {
                string beginStr = AchievementName.lastTimeFreshEasy[i];
                now = System.DateTime.Now;
                System.DateTime beginTime = System.DateTime.Parse(beginStr);
                beginTime = beginTime.AddDays(1d);
                System.DateTime end = System.DateTime.Parse(beginStr);
                System.TimeSpan ts = (beginTime - now);

                hour = ts.Days * 24 + ts.Hours;
                min = ts.Minutes;
                sec = ts.Seconds;
            }
            else if (i >= 2 && i <= 3)
            {
                string beginStr = AchievementName.lastTimeFreshNormal[i - 2];
                now = System.DateTime.Now;
                System.DateTime beginTime = System.DateTime.Parse(beginStr);
                beginTime = beginTime.AddDays(3d);
                System.DateTime end = System.DateTime.Parse(beginStr);
                System.TimeSpan ts = (beginTime - now);

                hour = ts.Days * 24 + ts.Hours;
                min = ts.Minutes;
                sec = ts.Seconds;
            }
            else if (i == 4)
            {
                string beginStr = AchievementName.lastTimeFreshHard[i - 4];
                now = System.DateTime.Now;
                System.DateTime beginTime = System.DateTime.Parse(beginStr);
                beginTime = beginTime.AddDays(5d);
                System.DateTime end = System.DateTime.Parse(beginStr);
                System.TimeSpan ts = (beginTime - now);
                hour = ts.Days * 24 + ts.Hours;
                min = ts.Minutes;
                sec = ts.Seconds;
            }
            else
            {
                string beginStr = AchievementName.lastTimeFreshSpecial[i - 5];
                now = System.DateTime.Now;
                hour = now.Hour;
                min = now.Minute;
                sec = now.Second;
                int nowDay = 0;
                if (now.DayOfWeek == DayOfWeek.Monday)
                {
                    nowDay = 4;
                }
                else if (now.DayOfWeek == DayOfWeek.Tuesday)
                {
                    nowDay = 3;
                }
                else if (now.DayOfWeek == DayOfWeek.Wednesday)
                {
                    nowDay = 2;
                }
                else if (now.DayOfWeek == DayOfWeek.Thursday)
                {
                    nowDay = 1;
                }
                else if (now.DayOfWeek == DayOfWeek.Friday)
                {
                    nowDay = 0;
                }
                else if (now.DayOfWeek == DayOfWeek.Sunday)
                {
                    nowDay = 5;
                }
                else
                {
                    nowDay = 6;
                }
                if (sec == 0 && min == 0)
                {
                    hour = 24 * nowDay + 24 - hour;
                }
                else
                {
                    hour = 24 * nowDay + 23 - hour;
                }

                if (sec == 0 && min == 0)
                {
                    min = 0;
                }
                else if (sec == 0)
                {
                    min = 60 - min;
                }
                else
                {
                    min = 59 - min;
                }

                if (sec == 0)
                {
                    sec = 0;
                }
                else
                {
                    sec = 60 - sec;
                }

            }
            displayTimeUI(championObj[i].GetComponent<ChampionshipPrefab>().hourNum, 3, hour);
            displayTimeUI(championObj[i].GetComponent<ChampionshipPrefab>().minNum, 2, min);
            displayTimeUI(championObj[i].GetComponent<ChampionshipPrefab>().secNum, 2, sec);
        }
    }

    /// <summary>
    /// Writes a number into right-aligned digit objects, hiding leading positions instead of
    /// drawing zeros. count 3 is for hours and count 2 for minutes or seconds. Values matching no
    /// branch, such as negatives, change nothing.
    /// </summary>
    private void displayTimeUI(GameObject[] obj, int count, int sum)
    {
        if (count == 3)
        {
            if (sum >= 100)
            {
                // 123 hours shows 1, 2, 3 in all three slots.
                int hundred = sum / 100;
                //对于大于二十四小时的情况
                if (hundred > 10)
                {
                    hundred = hundred % 10;
                }
                int ten = sum % 100 / 10;
                int one = sum % 10;
                obj[0].active = true;
                obj[1].active = true;
                obj[2].active = true;
                obj[0].guiTexture.texture = specNum[hundred];
                obj[1].guiTexture.texture = specNum[ten];
                obj[2].guiTexture.texture = specNum[one];
            }
            else if (sum >= 10)
            {
                // 61 hours hides the first slot and shows 6 and 1.
                int ten = sum / 10;
                int one = sum % 10;
                obj[0].active = false;
                obj[1].active = true;
                obj[2].active = true;
                obj[1].guiTexture.texture = specNum[ten];
                obj[2].guiTexture.texture = specNum[one];
            }
            else if (sum >= 0)
            {
                // Single digits use only the last slot: 5 hours shows just 5.
                obj[0].active = false;
                obj[1].active = false;
                obj[2].active = true;
                obj[2].guiTexture.texture = specNum[sum];
            }
        }
        else if (count == 2)
        {
            if (sum >= 10)
            {
                // 39 shows 3 and 9. A value such as 7 hides the first slot, so minutes never show
                // a leading zero.
                int ten = sum / 10;
                int one = sum % 10;
                obj[0].active = true;
                obj[1].active = true;
                obj[0].guiTexture.texture = specNum[ten];
                obj[1].guiTexture.texture = specNum[one];
            }
            else if (sum >= 0)
            {
                obj[0].active = false;
                obj[1].active = true;
                obj[1].guiTexture.texture = specNum[sum];
            }
        }
    }

    /// <summary>
    /// Returns true for every index; the argument is not read.
    /// </summary>
    public bool checkIsToTime(int index)
    {
        return true;
    }
    /// <summary>
    /// Destroys all seven rows at once and nulls the slots, so the next displayChampion
    /// instantiates fresh rows. Then it drops the background texture references and asks Unity to
    /// unload assets nothing refers to any more.
    /// </summary>
    public void destroyChampion()
    {
        for (int i = 0; i < 7; i++)
        {
            DestroyImmediate(championObj[i]);
            championObj[i] = null;
        }
        for (int i = 0; i < 4; i++)
        {
            background[i] = null;
        }
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Draws all seven rows from the current messages and open flags. displayTime(i) reads
    /// championObj[i], so each closed row is drawn after its row object exists. Open rows show
    /// their cup name, tier background and sign. Closed rows show the closed background, one tier
    /// star and a countdown.
    /// </summary>
    public void displayChampion()
    {
        championBackground.active = true;
        chamTitle.active = true;
        GameObject obj = Resources.Load("Gaming/Prefab/championshipPrefab") as GameObject;
        // Backgrounds 1–3 come from the Chanllge folder and the fourth from the Champion folder,
        // stored at indices 0..3.
        for (int i = 1; i <= 4; i++)
        {
            if (i == 4)
            {
                background[i - 1] = Resources.Load("Gaming/Texture/Champion/Champion" + i) as Texture;
            }
            else
            {
                background[i - 1] = Resources.Load("Gaming/Texture/Chanllge/Chanllge" + i) as Texture;
            }
        }
        for (int i = 0; i < 7; i++)
        {
            // Rows persist between calls, so redraws reuse them. Only destroyChampion forces new
            // instances.
            if (championObj[i] == null)
            {
                championObj[i] = Instantiate(obj) as GameObject;
                championObj[i].transform.parent = championParent.transform;
            }
            // Reactivating the whole row first undoes anything a previous pass hid, such as stars,
            // the time objects or the entered marker.
            championObj[i].SetActiveRecursively(true);
            // Rows are stacked 0.32 apart, the same distance one scroll step moves championParent.
            championObj[i].transform.position = new Vector3(0, 0 - 0.32f * i, 0);
            if (championToTime[i] == true)
            {
                // cupName holds two indices into championNameStr, parsed here as integers.
                string[] tmp = GameData.chamionMessage[i].cupName.Split(ChampionshipInfo.splitDetail);
                if (GameData.chamionMessage[i].isHit == 0)
                {
                    // The entered marker stays visible only for slots with a nonzero isHit.
                    championObj[i].GetComponent<ChampionshipPrefab>().isHit.active = false;
                }
                if (i>=0 && i<=1)
                {
                    displayName(championObj[i].GetComponent<ChampionshipPrefab>().cupName, int.Parse(tmp[0]), int.Parse(tmp[1]), 0, 0.48f, true);
                    championObj[i].GetComponent<ChampionshipPrefab>().back.guiTexture.texture = championBackPic[0];
                    championObj[i].GetComponent<ChampionshipPrefab>().sign.guiTexture.texture = championSign[0];
                }
                else if (i >= 2 && i <= 3)
                {
                    displayName(championObj[i].GetComponent<ChampionshipPrefab>().cupName, int.Parse(tmp[0]), int.Parse(tmp[1]), 1, 0.48f, true);
                    championObj[i].GetComponent<ChampionshipPrefab>().back.guiTexture.texture = championBackPic[1];
                    championObj[i].GetComponent<ChampionshipPrefab>().sign.guiTexture.texture = championSign[1];
                }
                else if (i == 4)
                {
                    displayName(championObj[i].GetComponent<ChampionshipPrefab>().cupName, int.Parse(tmp[0]), int.Parse(tmp[1]), 2, 0.48f, true);
                    championObj[i].GetComponent<ChampionshipPrefab>().back.guiTexture.texture = championBackPic[2];
                    championObj[i].GetComponent<ChampionshipPrefab>().sign.guiTexture.texture = championSign[2];
                }
                else 
                {
                    // Special slots reuse the hard tier's name variant, background and sign.
                    displayName(championObj[i].GetComponent<ChampionshipPrefab>().cupName, int.Parse(tmp[0]), int.Parse(tmp[1]), 2, 0.48f, true);
                    championObj[i].GetComponent<ChampionshipPrefab>().back.guiTexture.texture = championBackPic[2];
                    championObj[i].GetComponent<ChampionshipPrefab>().sign.guiTexture.texture = championSign[2];
                }
                championObj[i].GetComponent<ChampionshipPrefab>().timeNotOkObj.SetActiveRecursively(false);
            }
            else
            {
                // Closed rows share background 3 and hide the open-state group.
                championObj[i].GetComponent<ChampionshipPrefab>().back.guiTexture.texture = championBackPic[3];
                championObj[i].GetComponent<ChampionshipPrefab>().timeOkObj.SetActiveRecursively(false);
                if (i >= 0 && i <= 1)
                {
                    // Only one star stays visible per closed row: star 0 for easy, star 1 for
                    // normal, star 2 for hard and special.
                    championObj[i].GetComponent<ChampionshipPrefab>().star[1].SetActiveRecursively(false);
                    championObj[i].GetComponent<ChampionshipPrefab>().star[2].SetActiveRecursively(false);
                }
                else if (i >= 2 && i <= 3)
                {
                    championObj[i].GetComponent<ChampionshipPrefab>().star[0].SetActiveRecursively(false);
                    championObj[i].GetComponent<ChampionshipPrefab>().star[2].SetActiveRecursively(false);
                }
                else
                {
                    championObj[i].GetComponent<ChampionshipPrefab>().star[0].SetActiveRecursively(false);
                    championObj[i].GetComponent<ChampionshipPrefab>().star[1].SetActiveRecursively(false);
                }
                displayTime(i);
            }
        }
    }

    /// <summary>
    /// Lays out a cup name of up to two words followed by the closing word championNameStr[14].
    /// name1 -1 drops the first word, and name2 14 drops the second. Word textures carry a
    /// difficulty suffix, for example "tulip-2" for difficulty index 1. Each following word is
    /// placed to the right of the previous one by its texture width.
    /// </summary>
    public void displayName(GameObject[] obj, int name1, int name2, int difficultyIndex,float start, bool isDetail){
        float standardWidth = 0;
        float factScale = 0;
        if (isDetail)
        {
            // Detail mode draws at full size. Row mode scales textures by 0.8 and spaces them with
            // a 0.612 width factor.
            standardWidth = 1f;
            factScale = 1;
        }
        else
        {
            standardWidth = 0.612f;
            factScale = 0.8f;
        }
        if (name1 != -1 && name2 != 14)
        {
            obj[0].guiTexture.texture = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[name1] + "-" + (difficultyIndex + 1)) as Texture;
            obj[0].guiTexture.pixelInset = new Rect(0, 0, obj[0].guiTexture.texture.width  * GlobalDefine.ScreenScale.x * factScale, obj[0].guiTexture.texture.height * GlobalDefine.ScreenScale.y * factScale);
            obj[0].transform.position = new Vector3(start, obj[0].transform.position.y, obj[0].transform.position.z);

            obj[1].guiTexture.texture = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[name2] + "-" + (difficultyIndex + 1)) as Texture;
            obj[1].guiTexture.pixelInset = new Rect(0, 0, obj[1].guiTexture.texture.width  * GlobalDefine.ScreenScale.x * factScale, obj[1].guiTexture.texture.height * GlobalDefine.ScreenScale.y * factScale);
            // A 160-pixel first word gives an offset of 160/800/1*1 = 0.2 in detail mode. In row
            // mode the offset is 160/800/0.612*0.8 ≈ 0.261.
            obj[1].transform.position = new Vector3(start + obj[0].guiTexture.texture.width / 800.0f / standardWidth * factScale, obj[1].transform.position.y, obj[1].transform.position.z);

            // The closing word has no difficulty suffix.
            obj[2].guiTexture.texture = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[14]) as Texture;
            obj[2].guiTexture.pixelInset = new Rect(0, 0, obj[2].guiTexture.texture.width  * GlobalDefine.ScreenScale.x * factScale, obj[2].guiTexture.texture.height * GlobalDefine.ScreenScale.y * factScale);
            obj[2].transform.position = new Vector3(obj[1].transform.position.x + obj[1].guiTexture.texture.width / 800.0f / standardWidth*factScale, obj[2].transform.position.y, obj[2].transform.position.z);
        }
        else
        {
            // With one word missing, the remaining word goes into slot 0, slot 1 is emptied, and
            // the closing word follows slot 0 directly.
            if (name1 == -1 && name2 != 14)
            {
                obj[0].guiTexture.texture = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[name2] + "-" + (difficultyIndex + 1)) as Texture;
            }
            else
            {
                obj[0].guiTexture.texture = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[name1] + "-" + (difficultyIndex + 1)) as Texture;
            }
            obj[0].guiTexture.pixelInset = new Rect(0, 0, obj[0].guiTexture.texture.width * GlobalDefine.ScreenScale.x * factScale, obj[0].guiTexture.texture.height  * GlobalDefine.ScreenScale.y*factScale);
            obj[0].transform.position = new Vector3(start, obj[0].transform.position.y, obj[0].transform.position.z);

            obj[1].guiTexture.texture = null;

            obj[2].guiTexture.texture = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[14]) as Texture;
            obj[2].guiTexture.pixelInset = new Rect(0, 0, obj[2].guiTexture.texture.width * GlobalDefine.ScreenScale.x * factScale, obj[2].guiTexture.texture.height * GlobalDefine.ScreenScale.y * factScale);
            obj[2].transform.position = new Vector3(start + obj[0].guiTexture.texture.width / 800.0f / standardWidth * factScale, obj[2].transform.position.y, obj[2].transform.position.z);
        }
    }
    
    /// <summary>
    /// Shows a star cost through the shared number helper. Row i sits 0.32 lower per row, matching
    /// the row spacing.
    /// </summary>
    public void costStarDisplay(int costStar, GameObject parent, int i)
    {
        string start = string.Empty + costStar;
        Vector3 starStart = new Vector3(0.78f, 0.745f, 14f);
        float startOffset = 0.32f;
        modeMaster.commonUI.numDisplayFunc(start, 
            starStart + new Vector3(0f,-i*startOffset,0f),
            parent,0.8f,1.633987f);
    }

    /// <summary>
    /// Shows a reward amount at the given position through the shared number helper;
    /// displayChampionDetail calls it for each reward row.
    /// </summary>
    public void rewardDisplay(int costStar, GameObject parent, Vector3 start)
    {
        string str = string.Empty + costStar;
        modeMaster.commonUI.numDisplayFunc(str, start, parent,0.8f);
    }

    /// <summary>
    /// Shows a number with the optical variant of the number helper, offset 0.32 lower per row like
    /// costStarDisplay.
    /// </summary>
    public void timeDisplay(int time, GameObject parent, int i, Vector3 start)
    {
        string str = time.ToString();

        float startOffset = 0.32f;
        modeMaster.commonUI.numDisplayFuncOptical(str,
            start + new Vector3(0f, -i * startOffset, 0f),
            parent, 0.8f, 1.633987f);
    }

    /// <summary>
    /// Writes a cost of up to two digits, left-aligned: 7 shows in slot 0 with slot 1 hidden, and
    /// 12 shows 1 and 2.
    /// </summary>
    public void displayCost(GameObject[] obj, int sum)
    {
        if (sum >= 10)
        {
            int ten = sum / 10;
            int one = sum % 10;
            obj[0].active = true;
            obj[1].active = true;
            obj[0].guiTexture.texture = commonNum[ten];
            obj[1].guiTexture.texture = commonNum[one];
        }
        else
        {
            obj[0].active = true;
            obj[1].active = false;
            obj[0].guiTexture.texture = commonNum[sum];
        }
    }

    /// <summary>
    /// Writes a reward of up to three digits. From 100 up, only the last three digits are kept, so
    /// 1250 shows 2, 5, 0. Two-digit values use slots 0 and 1, while a single digit appears in the
    /// middle slot.
    /// </summary>
    public void displayReward(GameObject[] obj, int sum)
    {
        if (sum >= 100)
        {
            int hundred = sum % 1000 / 100;
            int ten = sum % 100 / 10;
            int one = sum % 10;
            obj[0].active = true;
            obj[1].active = true;
            obj[2].active = true;
            obj[0].guiTexture.texture = commonNum[hundred];
            obj[1].guiTexture.texture = commonNum[ten];
            obj[2].guiTexture.texture = commonNum[one];
        }
        else if (sum >= 10)
        {
            int ten = sum % 100 / 10;
            int one = sum % 10;
            obj[0].active = true;
            obj[1].active = true;
            obj[2].active = false;
            obj[0].guiTexture.texture = commonNum[ten];
            obj[1].guiTexture.texture = commonNum[one];
        }
        else
        {
            obj[0].active = false;
            obj[1].active = true;
            obj[2].active = false;
            obj[1].guiTexture.texture = commonNum[sum];
        }
    }

    /// <summary>
    /// Decides, for every slot in every tier, whether it is open. A stored message that passes
    /// check is loaded as is. Otherwise, once the tier's refresh time is reached, a new message is
    /// created, stored and stamped with the current time. Otherwise the slot gets the null message
    /// and stays closed. All four tiers are written to storage at the end.
    /// </summary>
    public void startDisplayChampion()
    {
        //简单
        for (int i = 0; i < AchievementName.EASY_CHAMPION_COUNT; i++)
        {
            // Tiers fill the flat index in order: easy from 0, then normal, hard and special, each
            // offset by the counts before it. The ranges hard-coded in the other methods (0–1,
            // 2–3, 4, then 5 and up, seven slots in all) match this layout only while the counts
            // are 2, 2, 1 and 2.
            if (championshipInfo.check(i, ChampionshipInfo.ChampionShipType.easy))
            {
                GameData.chamionMessage[i] = championshipInfo.deserialize(i, ChampionshipInfo.ChampionShipType.easy);
                championToTime[i] = true;
            }
            else
            {
                // Passes 1, the same day count that displayTime adds to lastTimeFreshEasy for its
                // countdown.
                if (championshipInfo.checkTimeIsReach(
                    System.DateTime.Now.ToString(),
                    AchievementName.lastTimeFreshEasy[i],
                    1,
                    0))
                {
                    GameData.chamionMessage[i] = championshipInfo.create(ChampionshipInfo.ChampionShipType.easy);
                    AchievementName.easyChampion[i] = championshipInfo.serialize(GameData.chamionMessage[i]);
                    // Stamping the creation time here is what the next countdown is measured from
                    // once the slot closes again.
                    AchievementName.lastTimeFreshEasy[i] = System.DateTime.Now.ToString();
                    championToTime[i] = true;
                }
                else
                {
                    // The null message is serialized too, so a closed slot's stored entry is
                    // overwritten with it.
                    GameData.chamionMessage[i] = championshipInfo.getNullMessage();
                    AchievementName.easyChampion[i] = championshipInfo.serialize(GameData.chamionMessage[i]);
                    championToTime[i] = false;
                }
            }
        }
        //普通
        for (int i = 0; i < AchievementName.NORMAL_CHAMPION_COUNT; i++)
        {
            if (championshipInfo.check(i, ChampionshipInfo.ChampionShipType.normal))
            {
                GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT] = championshipInfo.deserialize(i, ChampionshipInfo.ChampionShipType.normal);
                championToTime[i + AchievementName.EASY_CHAMPION_COUNT] = true;
            }
            else
            {
                // Passes 3, matching the three-day countdown displayTime draws for normal slots.
                if (championshipInfo.checkTimeIsReach(
                    System.DateTime.Now.ToString(),
                    AchievementName.lastTimeFreshNormal[i],
                    3,
                    0))
                {
                    GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT] = championshipInfo.create(ChampionshipInfo.ChampionShipType.normal);
                    AchievementName.normalChampion[i] = championshipInfo.serialize(GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT]);
                    AchievementName.lastTimeFreshNormal[i] = System.DateTime.Now.ToString();
                    championToTime[i + AchievementName.EASY_CHAMPION_COUNT] = true;
                }
                else
                {
                    GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT] = championshipInfo.getNullMessage();
                    AchievementName.normalChampion[i] = championshipInfo.serialize(GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT]);
                    championToTime[i + AchievementName.EASY_CHAMPION_COUNT] = false;
                }
            }
        }
        //困难
        for (int i = 0; i < AchievementName.HARD_CHAMPION_COUNT; i++)
        {
            if (championshipInfo.check(i, ChampionshipInfo.ChampionShipType.hard))
            {
                GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT] = championshipInfo.deserialize(i, ChampionshipInfo.ChampionShipType.hard);
                championToTime[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT] = true;
            }
            else
            {
                // Passes 5, matching the five-day countdown for the hard slot.
                if (championshipInfo.checkTimeIsReach(
                    System.DateTime.Now.ToString(),
                    AchievementName.lastTimeFreshHard[i],
                    5,
                    0))
                {
                    GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT] = championshipInfo.create(ChampionshipInfo.ChampionShipType.hard);
                    AchievementName.hardChampion[i] = championshipInfo.serialize(GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT]);
                    AchievementName.lastTimeFreshHard[i] = System.DateTime.Now.ToString();
                    championToTime[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT] = true;
                }
                else
                {
                    GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT] = championshipInfo.getNullMessage();
                    AchievementName.hardChampion[i] = championshipInfo.serialize(GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT]);
                    championToTime[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT] = false;
                }
            }
        }
        //特殊
        for (int i = 0; i < AchievementName.SPECIAL_CHAMPION_COUNT; i++)
        {
            if (championshipInfo.check(i, ChampionshipInfo.ChampionShipType.special))
            {
                GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT + AchievementName.HARD_CHAMPION_COUNT] = 
                    championshipInfo.deserialize(i, ChampionshipInfo.ChampionShipType.special);
                championToTime[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT + AchievementName.HARD_CHAMPION_COUNT] = true;
            }
            else
            {
                // Special slots pass 4 and their own index i, unlike the other tiers' fixed 0.
                if (championshipInfo.checkTimeIsReach(
                    System.DateTime.Now.ToString(),
                    AchievementName.lastTimeFreshSpecial[i],
                    4,
                    i))
                {
                    GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT + AchievementName.HARD_CHAMPION_COUNT] = 
                        championshipInfo.create(ChampionshipInfo.ChampionShipType.special);
                    AchievementName.specialChampion[i] = 
                        championshipInfo.serialize(GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT + AchievementName.HARD_CHAMPION_COUNT]);
                    AchievementName.lastTimeFreshSpecial[i] = System.DateTime.Now.ToString();
                    championToTime[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT + AchievementName.HARD_CHAMPION_COUNT] = true;
                }
                else
                {
                    GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT + AchievementName.HARD_CHAMPION_COUNT] = championshipInfo.getNullMessage();
                    AchievementName.specialChampion[i] = championshipInfo.serialize(GameData.chamionMessage[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT + AchievementName.HARD_CHAMPION_COUNT]);
                    championToTime[i + AchievementName.EASY_CHAMPION_COUNT + AchievementName.NORMAL_CHAMPION_COUNT + AchievementName.HARD_CHAMPION_COUNT] = false;
                }
            }
        }
        // All tiers are saved once, after every slot has been decided.
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.easy);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.normal);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.hard);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.special);
    }
    /// <summary>
    /// Closes a slot: it drops its message, stamps the current time so the tier countdown starts
    /// now, saves all tiers and resets the top row index. When flag is true the list is redrawn at
    /// once.
    /// </summary>
    public void cancelChampionShip(int index,bool flag)
    {
        championToTime[index] = false;
        GameData.chamionMessage[index] = championshipInfo.getNullMessage();
        if (index >= 0 && index <= 1)
        {
            AchievementName.easyChampion[index] = championshipInfo.serialize(GameData.chamionMessage[index]);
            AchievementName.lastTimeFreshEasy[index] = System.DateTime.Now.ToString();
        }
        else if (index >= 2 && index <= 3)
        {
            AchievementName.normalChampion[index - 2] = championshipInfo.serialize(GameData.chamionMessage[index]);
            AchievementName.lastTimeFreshNormal[index - 2] = System.DateTime.Now.ToString();
        }
        else if (index == 4)
        {
            AchievementName.hardChampion[index - 4] = championshipInfo.serialize(GameData.chamionMessage[index]);
            AchievementName.lastTimeFreshHard[index - 4] = System.DateTime.Now.ToString();
        }
        else
        {
            AchievementName.specialChampion[index - 5] = championshipInfo.serialize(GameData.chamionMessage[index]);
            AchievementName.lastTimeFreshSpecial[index - 5] = System.DateTime.Now.ToString();
        }
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.easy);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.normal);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.hard);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.special);
        // Only the index is reset; championParent's position is not changed here.
        startIndex = 0;
        if (flag)
        {
            displayChampion();
        }
    }

    /// <summary>
    /// Player's score relative to the standard for each finished hole, in play order. Each call to
    /// getNextHole points SceneMessage at that hole to read its standard value. SceneMessage is
    /// therefore left on the last finished hole, and it is untouched when complete is 0, which
    /// returns an empty array.
    /// </summary>
    public int[] getOwnAllHoleMessage(int index)
    {
        int sum = GameData.chamionMessage[index].complete;
        int[] scores = new int[sum];
        for (int i = 0; i < sum; i++)
        {
            getNextHole(index, i);
            int desSum = getChampionShipOwnHoleMessage(index, i);
            int baseSum = SceneMessage.sceneStandardBar[SceneMessage.sceneBigIndex - 1,
                SceneMessage.sceneSmallIndex - 1];
            // 5 strokes on a hole whose standard is 4 stores 1; 3 strokes stores -1.
            scores[i] = desSum - baseSum;
        }
        return scores;
    }
    /// <summary>
    /// Same as getOwnAllHoleMessage but for the first AI's column, with the same SceneMessage side
    /// effect.
    /// </summary>
    public int[] getAI1AllHoleMessage(int index)
    {
        int sum = GameData.chamionMessage[index].complete;
        int[] scores = new int[sum];
        for (int i = 0; i < sum; i++)
        {
            getNextHole(index, i);
            int desSum = getChampionShipAI1HoleMessage(index, i);
            int baseSum = SceneMessage.sceneStandardBar[SceneMessage.sceneBigIndex - 1,
                SceneMessage.sceneSmallIndex - 1];
            scores[i] = desSum - baseSum;
        }
        return scores;
    }
    /// <summary>
    /// Same as getOwnAllHoleMessage but for the second AI's column.
    /// </summary>
    public int[] getAI2AllHoleMessage(int index)
    {
        int sum = GameData.chamionMessage[index].complete;
        int[] scores = new int[sum];
        for (int i = 0; i < sum; i++)
        {
            getNextHole(index, i);
            int desSum = getChampionShipAI2HoleMessage(index, i);
            int baseSum = SceneMessage.sceneStandardBar[SceneMessage.sceneBigIndex - 1,
                SceneMessage.sceneSmallIndex - 1];
            scores[i] = desSum - baseSum;
        }
        return scores;
    }

    /// <summary>
    /// Summed scores relative to the standard over all finished holes, returned as {player, AI 1,
    /// AI 2}. One standard value per hole serves all three, read after getNextHole moves
    /// SceneMessage to that hole.
    /// </summary>
    public int[] getAllHoleMessage(int index)
    {
        int[] totals = { 0, 0, 0 };
        int holeSum = GameData.chamionMessage[index].complete;
        for (int i = 0; i < holeSum; i++)
        {
            getNextHole(index, i);

            int desSum = getChampionShipAI1HoleMessage(index, i);
            int baseSum = SceneMessage.sceneStandardBar[SceneMessage.sceneBigIndex - 1,
                SceneMessage.sceneSmallIndex - 1];
            totals[1] += desSum - baseSum;

            desSum = getChampionShipAI2HoleMessage(index, i);
            totals[2] += desSum - baseSum;

            desSum = getChampionShipOwnHoleMessage(index, i);
            totals[0] += desSum - baseSum;
        }
        return totals;
    }
    /// <summary>
    /// completeDetail keeps three fields per hole in the order player, AI 1, AI 2, so hole h uses
    /// fields 3h, 3h+1 and 3h+2. For h = 1 this method reads field 4.
    /// </summary>
    public int getChampionShipAI1HoleMessage(int index, int holeIndex)
    {
        string tmp = GameData.chamionMessage[index].completeDetail;
        string[] fields = tmp.Split(ChampionshipInfo.splitDetail);
        return int.Parse(fields[holeIndex * 3 + 1]);

    }
    public int getChampionShipAI2HoleMessage(int index, int holeIndex)
    {
        string tmp = GameData.chamionMessage[index].completeDetail;
        string[] fields = tmp.Split(ChampionshipInfo.splitDetail);
        return int.Parse(fields[holeIndex * 3 + 2]);
    }
    public int getChampionShipOwnHoleMessage(int index, int holeIndex)
    {
        string tmp = GameData.chamionMessage[index].completeDetail;
        string[] fields = tmp.Split(ChampionshipInfo.splitDetail);
        return int.Parse(fields[holeIndex * 3]);
    }
    /// <summary>
    /// detail keeps two zero-based fields per hole, big then small index, which are stored
    /// one-based in SceneMessage. A pair "2,5" at hole 0 sets the big index to 3 and the small
    /// index to 6.
    /// </summary>
    public void getNextHole(int index, int holeIndex)
    {
        string tmp = GameData.chamionMessage[index].detail;
        string[] fields = tmp.Split(ChampionshipInfo.splitDetail);
        SceneMessage.sceneBigIndex = int.Parse(fields[holeIndex * 2]) + 1;
        SceneMessage.sceneSmallIndex = int.Parse(fields[holeIndex * 2 + 1]) + 1;
    }
    /// <summary>
    /// Records one finished hole. It writes the three scores into the next free triple of
    /// completeDetail, which must already hold fields up to that position. It then advances
    /// complete, stamps the tier's refresh time and saves all tiers.
    /// </summary>
    public void completeChampionShip(int index, int ownHole, int AI1Hole, int AI2Hole)
    {
        string tmp = GameData.chamionMessage[index].completeDetail;
        string[] fields = tmp.Split(ChampionshipInfo.splitDetail);

        // Writing at complete*3 before incrementing puts each hole in its own triple: with
        // complete 1, fields 3, 4 and 5 are set.
        fields[GameData.chamionMessage[index].complete * 3] = ownHole + string.Empty;
        fields[GameData.chamionMessage[index].complete * 3 + 1] = AI1Hole + string.Empty;
        fields[GameData.chamionMessage[index].complete * 3 + 2] = AI2Hole + string.Empty;

        GameData.chamionMessage[index].completeDetail = string.Empty;

        // The fields are rejoined with commas and the trailing comma is cut off. The getters split
        // on ChampionshipInfo.splitDetail, so that separator has to match the comma.
        for (int i = 0; i < fields.Length; i++)
        {
            GameData.chamionMessage[index].completeDetail += fields[i] + ",";
        }
        GameData.chamionMessage[index].completeDetail = GameData.chamionMessage[index].completeDetail.Substring(0,
            GameData.chamionMessage[index].completeDetail.Length - 1);
        // complete now also names the next hole for goInvoke.
        GameData.chamionMessage[index].complete++;
        if (index >= 0 && index <= 1)
        {
            AchievementName.easyChampion[index] = championshipInfo.serialize(GameData.chamionMessage[index]);
            AchievementName.lastTimeFreshEasy[index] = System.DateTime.Now.ToString();
        }
        else if (index >= 2 && index <= 3)
        {
            AchievementName.normalChampion[index - 2] = championshipInfo.serialize(GameData.chamionMessage[index]);
            AchievementName.lastTimeFreshNormal[index - 2] = System.DateTime.Now.ToString();
        }
        else if (index == 4)
        {
            AchievementName.hardChampion[index - 4] = championshipInfo.serialize(GameData.chamionMessage[index]);
            AchievementName.lastTimeFreshHard[index - 4] = System.DateTime.Now.ToString();
        }
        else
        {
            AchievementName.specialChampion[index - 5] = championshipInfo.serialize(GameData.chamionMessage[index]);
            AchievementName.lastTimeFreshSpecial[index - 5] = System.DateTime.Now.ToString();
        }
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.easy);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.normal);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.hard);
        championshipInfo.setStorage(ChampionshipInfo.ChampionShipType.special);
    }

    /// <summary>
    /// Selects a slot and fills the detail panel. It shows the hole progress, then either the cost
    /// and rewards (not entered) or the current ranking (entered), then the cup name. It reads the
    /// previously selected row first, so the rows must already exist.
    /// </summary>
    public void displayChampionDetail(int index)
    {
        // The old row gets the released clip before championIndex changes; the new row then gets
        // the pressed clip.
        championObj[GameData.championIndex].GetComponent<ChampionshipPrefab>().back.animation.Play("bigbutton_banner_unpressed");
        GameData.championIndex = index;
        championObj[GameData.championIndex].GetComponent<ChampionshipPrefab>().back.animation.Play("bigbutton_banner_pressed");
        GameData.championIndex = index;
        int holeCount = 0;
        // Hole totals per tier: 3 easy, 5 normal, 7 hard and special.
        if (index >= 0 && index <= 1)
        {
            holeCount = 3;
        }
        else if (index >= 2 && index <= 3)
        {
            holeCount = 5;
        }
        else if (index == 4)
        {
            holeCount = 7;
        }
        else
        {
            holeCount =  7;
        }
        
        int completeSum = GameData.chamionMessage[index].complete;
        if (completeSum < 0)
        {
            completeSum = 0;
        }
        // Two of five holes done shows "2/5"; a negative complete shows as 0.
        string str = completeSum + "/" + holeCount;
        modeMaster.commonUI.wordDisplay(str, new Vector3(0.2f, 0.69f, 15f),
            holeParent, "Default", 1f,1f, true);
        if (GameData.chamionMessage[index].isHit == 0)
        {
            costParent.SetActiveRecursively(true);
            rewardFirstParent.SetActiveRecursively(true);
            rewardSecondParent.SetActiveRecursively(true);
            rewardThirdParent.SetActiveRecursively(true);

            rankFirst.SetActiveRecursively(false);
            rankSecond.SetActiveRecursively(false);
            rankThird.SetActiveRecursively(false);

            // An open slot shows its own reward type, amounts and cost, with gold, argent and
            // copper from the top row down.
            if (championToTime[index])
            {
                for (int i = 0; i < 3; i++)
                {
                    rewardType[i].guiTexture.texture = rewardTypePic[GameData.chamionMessage[index].rewardType];
                }
                rewardDisplay(GameData.chamionMessage[index].rewardGold, rewardFirstParent, new Vector3(0.2f, 0.613f, 14f));
                rewardDisplay(GameData.chamionMessage[index].rewardArgent, rewardSecondParent, new Vector3(0.2f, 0.533f, 14f));
                rewardDisplay(GameData.chamionMessage[index].rewardCopper, rewardThirdParent, new Vector3(0.2f, 0.463f, 14f));
                str = "COST";

                modeMaster.commonUI.wordDisplay(str, new Vector3(0.11f, 0.395f, 15f), costParent,"Default", 0.85f,1f,true);

                str = GameData.chamionMessage[index].cost + string.Empty;
                modeMaster.commonUI.wordDisplay(str, new Vector3(0.24f, 0.395f, 15f), costParent, "Default", 0.85f,1f);
            }
            else
            {
                // A closed slot shows fixed tier figures instead. Reward type 0 is used for
                // indices up to 4 and type 1 for special.
                for (int i = 0; i < 3; i++)
                {
                    if(index <= 4){
                         rewardType[i].guiTexture.texture = rewardTypePic[0];
                    }else{
                        rewardType[i].guiTexture.texture = rewardTypePic[1];
                    }
                }
                int rewardGold = 0;
                int rewardArgent = 0;
                int rewardCopper = 0;
                int cost = 0;
                if (index >= 0 && index <= 1)
                {
                    rewardGold = 100;
                    rewardArgent = 300;
                    rewardCopper = 500;
                    cost = 3;
                }
                else if (index >= 2 && index <= 3)
                {
                    rewardGold = 150;
                    rewardArgent = 450;
                    rewardCopper = 750;
                    cost = 5;
                }
                else if (index == 4)
                {
                    rewardGold = 200;
                    rewardArgent = 600;
                    rewardCopper = 900;
                    cost = 10;
                }
                else
                {
                    rewardGold = 5;
                    rewardArgent = 30;
                    rewardCopper = 100;
                    cost = 15;
                }
                // Here the rows go in the opposite order from the open case: the copper figure in
                // the first row and the gold figure in the third.
                rewardDisplay(rewardCopper, rewardFirstParent, new Vector3(0.2f, 0.613f, 14f));
                rewardDisplay(rewardArgent, rewardSecondParent, new Vector3(0.2f, 0.533f, 14f));
                rewardDisplay(rewardGold, rewardThirdParent, new Vector3(0.2f, 0.463f, 14f));
                str = "COST";

                modeMaster.commonUI.wordDisplay(str, new Vector3(0.11f, 0.395f, 15f), costParent, "Default", 0.85f,1f,true);

                str = cost + string.Empty;

                modeMaster.commonUI.wordDisplay(str, new Vector3(0.24f, 0.395f, 15f), costParent, "Default", 0.85f,1f);
            }
        }
        else
        {
            costParent.SetActiveRecursively(false);
            rewardFirstParent.SetActiveRecursively(false);
            rewardSecondParent.SetActiveRecursively(false);
            rewardThirdParent.SetActiveRecursively(false);

            rankFirst.SetActiveRecursively(true);
            rankSecond.SetActiveRecursively(true);
            rankThird.SetActiveRecursively(true);
            // Totals are relative to the standard, so lower is better, as sortPlaceMessage
            // assumes.
            int[] holeSum = getAllHoleMessage(index);
            // The player's entry uses name index 42 in peopleNameStr.
            placeMessage[0].nameIndex = 42;
            placeMessage[0].holeSum = holeSum[0];

            string people1 = GameData.chamionMessage[index].AIName;
            string[] tmp = people1.Split(ChampionshipInfo.splitDetail);

            // AIName holds two name indices, for AI 1 and AI 2 in that order.
            placeMessage[1].nameIndex = int.Parse(tmp[0]);
            placeMessage[1].holeSum = holeSum[1];

            placeMessage[2].nameIndex = int.Parse(tmp[1]);
            placeMessage[2].holeSum = holeSum[2];

            // placeMessage is a field, so the sort reorders it in place before the rows read it.
            sortPlaceMessage(placeMessage);

            Texture tmpPic = null;
            for (int i = 0; i < 3; i++)
            {
                tmpPic = Resources.Load("Gaming/Texture/ChampionName/" + peopleNameStr[placeMessage[i].nameIndex]) as Texture;
                // Name textures are drawn at 0.7 of their scaled size.
                rankName[i].guiTexture.pixelInset = new Rect(0, 0, tmpPic.width * GlobalDefine.ScreenScale.x * 0.7f, tmpPic.height * GlobalDefine.ScreenScale.y * 0.7f);
                rankName[i].guiTexture.texture = tmpPic;
                if (i == 0)
                {
                    displayHoleMessage(rankFirstResult, placeMessage[i].holeSum);
                }
                else if (i == 1)
                {
                    displayHoleMessage(rankSecondResult, placeMessage[i].holeSum);
                }
                else
                {
                    displayHoleMessage(rankThridResult, placeMessage[i].holeSum);
                }
            }
        }
        Texture tmp1 = null;
        // Cup name for the panel, in up to two slots, without the closing word. The same -1 and 14
        // markers as in displayName apply, but the textures always use the "-1" variant whatever
        // the tier.
        if (championToTime[index])
        {
            string[] tmp2 = GameData.chamionMessage[index].cupName.Split(ChampionshipInfo.splitDetail);
            if (int.Parse(tmp2[0]) != -1 && int.Parse(tmp2[1]) != 14)
            {
                championDetailCupName[0].active = true;
                championDetailCupName[1].active = true;
                tmp1 = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[int.Parse(tmp2[0])] + "-" + 1) as Texture;
                championDetailCupName[0].guiTexture.pixelInset = new Rect(0, 0, tmp1.width * GlobalDefine.ScreenScale.x, tmp1.height * GlobalDefine.ScreenScale.y);
                championDetailCupName[0].guiTexture.texture = tmp1;

                tmp1 = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[int.Parse(tmp2[1])] + "-" + 1) as Texture;
                championDetailCupName[1].guiTexture.pixelInset = new Rect(0, 0, tmp1.width * GlobalDefine.ScreenScale.x, tmp1.height * GlobalDefine.ScreenScale.y);
                championDetailCupName[1].guiTexture.texture = tmp1;
            }
            else if (int.Parse(tmp2[0]) == -1 && int.Parse(tmp2[1]) != 14)
            {
                championDetailCupName[0].active = true;
                championDetailCupName[1].active = false;
                tmp1 = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[int.Parse(tmp2[1])] + "-" + 1) as Texture;
                championDetailCupName[0].guiTexture.pixelInset = new Rect(0, 0, tmp1.width * GlobalDefine.ScreenScale.x, tmp1.height * GlobalDefine.ScreenScale.y);
                championDetailCupName[0].guiTexture.texture = tmp1;

            }
            else
            {
                championDetailCupName[0].active = true;
                championDetailCupName[1].active = false;
                tmp1 = Resources.Load("Gaming/Texture/ChampionCup/" + championNameStr[int.Parse(tmp2[0])] + "-" + 1) as Texture;
                championDetailCupName[0].guiTexture.pixelInset = new Rect(0, 0, tmp1.width * GlobalDefine.ScreenScale.x, tmp1.height * GlobalDefine.ScreenScale.y);
                championDetailCupName[0].guiTexture.texture = tmp1;
            }
        }
        else
        {
            // A closed slot shows the preparePic texture in place of a name.
            championDetailCupName[0].active = true;
            championDetailCupName[1].active = false; 
            tmp1 = preparePic;
            championDetailCupName[0].guiTexture.pixelInset = new Rect(0, 0, tmp1.width * GlobalDefine.ScreenScale.x, tmp1.height * GlobalDefine.ScreenScale.y);
            championDetailCupName[0].guiTexture.texture = tmp1;
        }
        // Tracks whether the selected slot has been entered.
        if (GameData.chamionMessage[index].isHit == 0)
        {
            isComplete = false;
        }
        else
        {
            isComplete = true;
        }
    }
    
    /// <summary>
    /// Draws a score relative to the standard: a sign image, then up to two digits at 0.8 of their
    /// scaled size. -3 shows sign 0 and the digit 3, 12 shows sign 1 followed by 1 and 2, and 0
    /// hides the sign and shows one digit 0.
    /// </summary>
    public void displayHoleMessage(GameObject[] obj, int sum)
    {
        float factor = 0.8f;
        if (sum < 0)
        {
            obj[0].guiTexture.pixelInset = new Rect(0, 0, holeFuhao[0].width * GlobalDefine.ScreenScale.x * factor, holeFuhao[0].height * GlobalDefine.ScreenScale.y * factor);
            obj[0].guiTexture.texture = holeFuhao[0];
        }
        else if (sum > 0)
        {
            obj[0].guiTexture.pixelInset = new Rect(0, 0, holeFuhao[1].width * GlobalDefine.ScreenScale.x * factor, holeFuhao[1].height * GlobalDefine.ScreenScale.y * factor);
            obj[0].guiTexture.texture = holeFuhao[1];
        }
        else
        {
            // The sign slot is only deactivated here; the nonzero branches above do not reactivate
            // it.
            obj[0].active = false;
        }
        // Digits are drawn from the absolute value, since the sign image already carries the
        // direction.
        sum = Math.Abs(sum);

        if (sum >= 10)
        {
            int ten = sum / 10;
            int one = sum % 10;
            obj[1].active = true;
            obj[2].active = true;
            obj[1].guiTexture.pixelInset = new Rect(0, 0, commonNum[ten].width * GlobalDefine.ScreenScale.x * factor, commonNum[ten].height * GlobalDefine.ScreenScale.y * factor);
            obj[2].guiTexture.pixelInset = new Rect(0, 0, commonNum[one].width * GlobalDefine.ScreenScale.x * factor, commonNum[one].height * GlobalDefine.ScreenScale.y * factor);
            obj[1].guiTexture.texture = commonNum[ten];
            obj[2].guiTexture.texture = commonNum[one];
        }
        else
        {
            obj[1].active = true;
            obj[2].active = false;
            obj[1].guiTexture.pixelInset = new Rect(0, 0, commonNum[sum].width * GlobalDefine.ScreenScale.x * factor, commonNum[sum].height * GlobalDefine.ScreenScale.y * factor);
            obj[1].guiTexture.texture = commonNum[sum];
        }
    }

    /// <summary>
    /// One ranking entry: a name index into peopleNameStr and a summed score relative to the
    /// standard.
    /// </summary>
    public struct place
    {
        public int nameIndex;
        public int holeSum;
        public int index;
    }

    /// <summary>
    /// Three ranking entries filled by displayChampionDetail: player, AI 1, AI 2, then sorted.
    /// </summary>
    private place[] placeMessage = new place[3];

    /// <summary>
    /// Bubble sort of the first three entries by ascending holeSum, so the lowest total ranks
    /// first. For holeSums {2, -1, 0} the passes give {-1, 2, 0}, then {-1, 0, 2}.
    /// </summary>
    public void sortPlaceMessage(place[] placeMessage)
    {
        int j;
        int length = 3;
        for (int i = 0; i < length - 1; i++)
            for (j = 0; j < length - i - 1; j++)
            {
                // The strict comparison leaves equal scores in their current order, so the player
                // stays ahead of an AI on a tie.
                if (placeMessage[j + 1].holeSum < placeMessage[j].holeSum)
                {
                    place target = placeMessage[j + 1];
                    placeMessage[j + 1] = placeMessage[j];
                    placeMessage[j] = target;
                }
            }
    }

    /// <summary>
    /// Row backgrounds by tier: 0 easy, 1 normal, 2 hard and special, 3 closed slots.
    /// </summary>
    public Texture[] championBackPic = new Texture[4];

    /// <summary>
    /// Row signs for open slots, by the same tier index; displayChampion uses entries 0–2.
    /// </summary>
    public Texture[] championSign = new Texture[4];

}
