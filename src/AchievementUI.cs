/*
 * Shows the 19-entry achievement list. It builds one prefab instance per entry, strips the cup and
 * badge children that do not match each entry's earned tier and receivable status, and shows gold,
 * silver and copper totals as "n/19" text. Each frame Update hides entries outside the visible
 * band, advances any scroll, and routes touches by n_disState. In wait, a horizontal swipe on the
 * background scrolls one entry through moveAch and lerpAnimation, and a tap on a visible entry
 * opens its detail panel; in destribe, the receive button claims the reward through receive. init
 * must run before the first Update, because Update reads every achievementObj slot without a null
 * check.
 */
using UnityEngine;

public class AchievementUI : MonoBehaviour
{
    #region + local constant
    /// <summary>
    /// Used both as the delay in seconds before the appear animation and as the swipe threshold as
    /// a fraction of screen width: on a 1000-pixel-wide screen a 50-pixel drag scrolls one entry
    /// and 25 pixels marks the gesture as a slip.
    /// </summary>
    private const float MOVE_DIS = 0.05f;

    /// <summary>
    /// Sentinel with two uses: the click index of the receive button in UI_Click, and the lerpIndex
    /// that marks a bounce at the list's end, which lerpAnimation reverses instead of finishing.
    /// </summary>
    private const int RECEIVE = -1;
    #endregion
    #region + property
    public GameObject achievementAllObj;

    public GameObject achievementParent;

    public GameObject achievementBackground;

    /// <summary>
    /// One instance per achievement, created by displayAchievement only where a slot is still null
    /// and reused on later calls; entry i is placed at x = 0.32 * i, so adjacent entries are one
    /// scroll step apart.
    /// </summary>
    private GameObject[] achievementObj = new GameObject[19];

    /// <summary>
    /// Index of the leftmost of the three tappable entries; moveAch keeps it between 0 and 16 so
    /// that index + 2 never passes entry 18.
    /// </summary>
    private int displayAchievementMinIndex;

    public GameObject goldNumParent;
    public GameObject argentNumParent;
    public GameObject copperNumParent;

    private int goldNumber;
    private int argentNumber;
    private int copperNumber;

    public ChestListen chestListen;
    public CommonMaster commonMaster;

    /// <summary>
    /// Holds the tier returned by checkThisAchIsReach for the entry being built.
    /// </summary>
    private int tmp;
    #region 点击
    /// <summary>
    /// Press flags for hit-tested controls: slots 2 to 20 belong to entries 0 to 18, slot 30 to the
    /// swipe background and slot 31 to the receive button.
    /// </summary>
    private bool[] bannerButtonPressed = new bool[40];
    private int tmpPhase;
    #endregion
    #region 状态
    public enum GameState
    {
        shop,
        skill,
        achievement,
        choose
    };
    public GameState n_gameState;
    private enum ButtonState
    {
        achievementDrag,
        click
    };
    /// <summary>
    /// Selects how inArea tests a control: achievementDrag remaps the control's position before
    /// reading its screen rect, click uses the position as it is.
    /// </summary>
    private ButtonState n_buttonState;
    public enum DisplayState
    {
        wait,
        destribe,
        lerp,
        middle
    };
    public DisplayState n_disState;
    /// <summary>
    /// Saved by moveAch and restored when a scroll finishes, so the list returns to the display
    /// state the swipe started in.
    /// </summary>
    private DisplayState n_resumeState;
    #endregion

    #region 奖励显示
    public GameObject[] cupRewardWordObj = new GameObject[4];
    public GameObject[] RewardType = new GameObject[3];
    public Texture[] sellType = new Texture[2];
    #endregion

    #region lerp移动
    private Vector3 lerpStart;
    private Vector3 lerpEnd;
    private float lerpTime;
    private float nowTime;
    private GameObject lerpObj;
    private float startPos;
    /// <summary>
    /// 1 for an ordinary scroll that ends in place, RECEIVE for a bounce that first runs out to
    /// lerpEnd and then back.
    /// </summary>
    private int lerpIndex = 0;
    #endregion
    #region 成就说明
    public GameObject right;

    public GameObject destribeParentObj;

    public GameObject destribeWordObj;

    public GameObject goldCup;
    public GameObject algentCup;
    public GameObject copperCup;
    public GameObject noCup;

    public GameObject receiveButton;
    public GameObject notReciveButton;

    public GameObject destribeBackground;

    /// <summary>
    /// Set by showDestribeAch when the open entry is still new; only then does Update hit-test the
    /// receive button.
    /// </summary>
    private bool canReceive = false;

    /// <summary>
    /// Entry whose detail panel is open; UI_Click passes it to receive when the receive button is
    /// released.
    /// </summary>
    private int receiveIndex;
    #endregion

    #region 图片资源
    /// <summary>
    /// Four textures per entry; the code reads slot index * 4 + 2, so entry 5 uses slot 22.
    /// </summary>
    public Texture[] achievementCup = new Texture[76];

    public Texture[] commonNum = new Texture[10];
    #endregion
    #endregion
    #region + method
    #region + 初始化
    //初始化
    public void init()
    {
        // Builds the list first, then parks achievementParent at x = 4 and right at y = 4 before
        // the appear clips are started after the MOVE_DIS delay.
        achievementAllObj.SetActiveRecursively(true);

        destribeParentObj.SetActiveRecursively(false);

        displayAchievement();

        n_disState = DisplayState.wait;

        n_gameState = GameState.achievement;

        achievementParent.transform.position = new Vector3(4f, 0, 0);

        right.transform.position = new Vector3(0, 4f, 0);

        Invoke("appearInvoke",MOVE_DIS);
    }
    public CT_Audio ct_audio;
    public void setAudio(CT_Audio ct_audio)
    {
        this.ct_audio = ct_audio;
    }
    public void appearInvoke()
    {
        commonMessageAppear();
    }
    public void commonMessageAppear()
    {
        // Plays the switch sound and starts both appear clips together; commonMessageDisappear
        // plays the matching disappear clips without a sound.
        ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);

        achievementParent.animation.Play("AchInnerRightAppear");

        right.animation.Play("AchRightAppear");
    }
    public void commonMessageDisappear()
    {
        achievementParent.animation.Play("AchInnerRightDisAppear");

        right.animation.Play("AchRightDisAppear");
    }
    public void hideAchievement()
    {
        achievementAllObj.SetActiveRecursively(false);
    }
    //第一次显示
    public void displayAchievement()
    {
        // Counters are reset because this can run again on an existing list; only null slots get a
        // new instance, the rest are repositioned and rebuilt in place.
        copperNumber = argentNumber = goldNumber = 0;

        AchievementName.checkDestribe();

        GameObject achievementPrefab = Resources.Load("Gaming/Prefab/achievementPrefab") as GameObject;

        for (int i = 0; i < 19; i++)
        {
            if (achievementObj[i] == null)
            {
                achievementObj[i] = Instantiate(achievementPrefab) as GameObject;
                achievementObj[i].transform.parent = achievementParent.transform;
            }

            achievementObj[i].transform.position = new Vector3(0.32f * i, 0, 0);
           
            // The per-entry description child is removed; descriptions are drawn only in the
            // detail panel by showDestribeAch.
            DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().destribe); 

            // An entry that is still new keeps its badge active; otherwise the badge is destroyed,
            // and hideDestribeAch later skips entries whose badge is gone.
            if (AchievementName.checkThisAchNew(i))
            {
                achievementObj[i].GetComponent<AchievementPrefab>().New.active = true;
            }
            else
            {
                DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().New);
            }

            // tmp is the earned tier: 0 none, 1 copper, 2 silver, 3 gold. Only 1 to 3 are counted,
            // while the cup switch below sends every value above 2 to gold.
            tmp = checkThisAchIsReach(i);

            switch (tmp)
            {
                case 1:
                    copperNumber++;
                    break;
                case 2:
                    argentNumber++;
                    break;
                case 3:
                    goldNumber++;
                    break;
                default:
                    break;
            }

            // Exactly one cup child survives. For tier 2, the gold and copper children are
            // destroyed and the silver one gets texture i * 4 + 2. With no tier, all three cups go
            // and noCup remains.
            if (tmp > 0)
            {
                DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().noCup);

                switch (tmp)
                {
                    case 1:
                        DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().gold);
                        DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().argent);
                        achievementObj[i].GetComponent<AchievementPrefab>().copper.guiTexture.texture = achievementCup[i * 4 + 2];
                        break;
                    case 2:
                        DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().gold);
                        DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().copper);
                        achievementObj[i].GetComponent<AchievementPrefab>().argent.guiTexture.texture = achievementCup[i * 4 + 2];
                        break;
                    default:
                        DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().copper);
                        DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().argent);
                        achievementObj[i].GetComponent<AchievementPrefab>().gold.guiTexture.texture = achievementCup[i * 4 + 2];
                        break;
                }
            }
            else
            {
                DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().copper);
                DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().argent);
                DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().gold);
            }
        }

        // Totals are shown out of 19, the entry count, at fixed positions under their parents;
        // four entries at gold show "4/19".
        displayAwardHasNumber(goldNumParent, goldNumber, 19, new Vector3(0.405f, 0.244f, 5f));
        displayAwardHasNumber(argentNumParent, argentNumber, 19, new Vector3(0.631f, 0.244f, 5f));
        displayAwardHasNumber(copperNumParent, copperNumber, 19, new Vector3(0.86f, 0.244f, 5f));

        // The leftmost visible index restarts at 0 to match the freshly laid-out entries.
        displayAchievementMinIndex = 0;
    }
    public void displayAwardHasNumber(GameObject parent, int hasNumber, int allNumber, Vector3 start)
    {   
        commonMaster.commonFunc.wordDisplay(hasNumber + "/" + allNumber,start,parent,"GUi",
                                            0.9f,1f);
    }
    /// <summary>
    /// Maps the 19 entries onto three GameData categories using even item ids: entries 0 to 6 read
    /// hitBallType, 7 to 12 lockType and 13 to 18 earnType. Entry 9 reads lockType item (9 - 7) * 2
    /// = 4. Any index outside 0 to 18 yields 0, which callers treat as no cup.
    /// </summary>
    public int checkThisAchIsReach(int index)
    {
        int itemID = 0;
        int count = 0;
        if (index >= 0 && index <= 6)
        {
            itemID = index * 2;
            count = GameData.getCount(AchievementName.hitBallType,
                                      2,
                                      itemID);
        }
        else if (index >= 7 && index <= 12)
        {
            itemID = (index - 7) * 2;
            count = GameData.getCount(AchievementName.lockType,
                                      2,
                                      itemID);
        }
        else if (index >= 13 && index <= 18)
        {
            itemID = (index - 13) * 2;
            count = GameData.getCount(AchievementName.earnType,
                                      2,
                                      itemID);
        }

        return count;
    }
    /// <summary>
    /// dir is 1 to reveal the next entry (the list moves left by 0.32) or -1 for the previous one.
    /// At either end (index 0 going back, 16 going forward) the index stays put and the list
    /// bounces 0.4 of a step, 0.128, out over 0.1 s and back again. Otherwise it moves a full step
    /// in 0.2 s.
    /// </summary>
    public void moveAch(int dir)
    {
        n_resumeState = n_disState;

        lerpObj = achievementParent;

        lerpStart = lerpObj.transform.position;

        if ((displayAchievementMinIndex == 0 &&
            dir == -1) ||
            (displayAchievementMinIndex == 16 &&
            dir == 1))
        {
            lerpEnd = lerpObj.transform.position - new Vector3(dir * 0.4f * 0.32f, 0, 0);
            lerpTime = 0.1f;
            lerpIndex = RECEIVE;
        }
        else
        {
            displayAchievementMinIndex += dir;
            lerpEnd = lerpObj.transform.position - new Vector3(dir * 0.32f, 0, 0);
            lerpTime = 0.2f;
            lerpIndex = 1;
        }

        nowTime = Time.time;

        // Calling with zero elapsed time switches n_disState to lerp; Update then drives the
        // motion each frame, and taps are not handled until it ends.
        lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time - nowTime, lerpObj, lerpIndex);
    }
    /// <summary>
    /// Positions obj linearly: with start 0, end -0.32 and lerpTime 0.2, an elapsed 0.1 gives
    /// -0.16. Once elapsed reaches lerpTime the position is clamped to end. A normal move then
    /// restores n_resumeState and clears isSlip. A bounce instead swaps lerpStart and lerpEnd,
    /// restarts the clock and sets lerpIndex to 1, so later frames run the return leg while
    /// n_disState stays lerp.
    /// </summary>
    public void lerpAnimation(Vector3 start, Vector3 end, float lerpTime, float startTime, GameObject obj, int index)
    {
        if (lerpTime <= startTime)
        {
            startTime = lerpTime;

            if (index == 1)
            {
                n_disState = n_resumeState;
                isSlip = false;
            }
            else
            {
                lerpIndex = 1;
                nowTime = Time.time;
                Vector3 tmp = lerpStart;
                lerpStart = lerpEnd;
                lerpEnd = tmp;
            }
        }
        else
        {
            n_disState = DisplayState.lerp;
        }

        obj.transform.position = (end - start) * startTime / lerpTime + start;
    }
    /// <summary>
    /// ChestListen polls this, so the chest button works only while the list is idle: not during a
    /// scroll, the detail panel or the middle pause.
    /// </summary>
    public bool isCanChest()
    {
        if (n_gameState == GameState.achievement && n_disState == DisplayState.wait)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void setObj(ChestListen chest, CommonMaster commonMaster)
    {
        this.chestListen = chest;
        this.commonMaster = commonMaster;
    }
    #endregion
    #region + 帧间操作
    void Update()
    {
        #region checkAchDisplay
        // An entry is active only while x * 0.687 + 0.282 lies in 0..1, about world x -0.41 to
        // 1.045. An entry at x = 1.1 gives 1.038 and stays visible, while x = 1.2 gives 1.106 and
        // is hidden.
        for (int i = 0; i < 19; i++)
        {
            if ((achievementObj[i].transform.position.x * 0.687f + 0.282f) >= 0 &&
                (achievementObj[i].transform.position.x * 0.687f + 0.282f) <= 1)
            {
                if (!achievementObj[i].active)
                {
                    achievementObj[i].SetActiveRecursively(true);
                }
            }
            else
            {
                achievementObj[i].SetActiveRecursively(false);
            }
        }
        #endregion

        // Runs before the input checks, so a scroll keeps moving on frames without touch.
        if (n_disState == DisplayState.lerp)
        {
            lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time - nowTime, lerpObj, lerpIndex);
        }

         // Phases match buttonBehaviour: 0 press, 1 held, 2 release; frames with no mouse activity
         // end here.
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
             return;
         }

        // Input is ignored while the chest is open, outside the achievement screen, or while the
        // up-message is not waiting.
        if (!chestListen.startListen)
        {
            return;
        }

        if (n_gameState != GameState.achievement)
        {
            return;
        }

        if (commonMaster.upMessage.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait)
        {
            return;
        }

        switch (n_disState)
        {
            case DisplayState.wait:
                n_buttonState = ButtonState.click;

                // The swipe is checked first with unscaled hit testing. If it has turned into a
                // slip, entry taps are skipped so a swipe does not open a detail panel.
                // The release clears the slip flag, so the slip it ends is taken from before.
                bool wasSlip = isSlip;
                arrowDragBehaviour(Input.mousePosition, tmpPhase, achievementBackground, ref bannerButtonPressed[30], ListPress, ArrowDrag, noAnimationButtonUnpressed, Input.mousePosition.x, 0);
                if (isSlip || wasSlip)
                {
                    return;
                }
                // Entries are hit-tested through their remapped positions; only the three from
                // displayAchievementMinIndex respond, each with press flag 2 + i.
                n_buttonState = ButtonState.achievementDrag;
                for (int i = displayAchievementMinIndex; i < displayAchievementMinIndex + 3; i++)
                {
                    buttonBehaviour(Input.mousePosition, tmpPhase, achievementObj[i].GetComponent<AchievementPrefab>().back, ref bannerButtonPressed[2 + i], bannerButtonPress, bannerButtonUnpressed, UI_Click, i, 2);
                }
               
                break;
            case DisplayState.destribe:
                 n_buttonState = ButtonState.click;
                 if(canReceive)
                 {
                     buttonBehaviour(Input.mousePosition, tmpPhase, receiveButton, ref bannerButtonPressed[31], bannerButtonPress, bannerButtonUnpressed, UI_Click, RECEIVE, 1);
                 }
                // A release anywhere outside both the panel background and the receive button
                // closes the panel.
                if (tmpPhase == 2 && !inArea(Input.mousePosition, destribeBackground) && !inArea(Input.mousePosition, receiveButton))
                {
                    hideDestribeAch();
                }
                break;
            default:
                break;
        }
    }
    #region 工具
    /// <summary>
    /// A press, or a held touch entering the button, marks it pressed and runs press once; a
    /// release inside runs click only if it was pressed. Sliding out while pressed clears the flag
    /// and runs normal, so a later release fires no click.
    /// </summary>
    private void buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click, int index, int buttonIndex)
    {
        // Check if position is within the button.
        if (this.inArea(position, button))
        {
            switch (phase)
            {
                // Check for pressed.
                case 0:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button, buttonIndex);
                    }
                    break;

                // Check for held down.
                case 1:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button, buttonIndex);
                    }
                    break;

                // Check for released.
                case 2:
                    if (pressedFlag)
                    {
                        pressedFlag = false;
                        click(index);
                    }
                    break;
            }
        }
        else
        {
            // Check if it was in the button at some point.
            if (pressedFlag)
            {
                pressedFlag = false;
                normal(button);
            }
        }
    }
    /// <summary>
    /// Unlike buttonBehaviour, a held touch drags only if the press began inside, since phase 1
    /// requires the flag. Leaving the area clears the flag and isSlip, then makes one last drag
    /// call with the current x, so a swipe that exits the background can still step the list.
    /// </summary>
    private void arrowDragBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressListMethod press, DragMethod drag, NormalMethod normal, float newX, int index)
    {
        // Check if position is within the button.
        if (this.inArea(position, button))
        {
            switch (phase)
            {
                // Check for pressed.
                case 0:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button, newX);
                    }
                    break;

                // Check for held down.
                case 1:
                    if (pressedFlag)
                    {
                        pressedFlag = true;
                        drag(newX, index);
                    }
                    break;

                // Check for released.
                case 2:
                    if (pressedFlag)
                    {
                        isSlip = false;
                        pressedFlag = false;
                    }
                    break;
            }
        }
        else
        {
            // Check if it was in the button at some point.
            if (pressedFlag)
            {
                pressedFlag = false;
                isSlip = false;
                drag(newX, index);
            }
        }
    }
    /// <summary>
    /// For achievementDrag, the object is moved for a moment to x * 0.687 + 0.282, y * 0.485 + 0.3,
    /// its GUITexture screen rect is read there, and it is put back; an entry at x = 0.32 is tested
    /// as if at 0.502. Bounds are strict, so a point on an edge misses.
    /// </summary>
    public bool inArea(Vector2 position, GameObject mArea)
    {
        Vector3 tmp = mArea.transform.position;

        if (n_buttonState == ButtonState.achievementDrag)
        {
            mArea.transform.position = new Vector3(mArea.transform.position.x * 0.687f + 0.282f, mArea.transform.position.y * 0.485f + 0.3f, mArea.transform.position.z);
        }

        bool rst = position.x > mArea.guiTexture.GetScreenRect().xMin && position.x < mArea.guiTexture.GetScreenRect().xMax && position.y > mArea.guiTexture.GetScreenRect().yMin && position.y < mArea.guiTexture.GetScreenRect().yMax;

        mArea.transform.position = tmp;

        return rst;
    }
    #endregion

    #region 具体方法
    private delegate bool ClickMethod(int index);
    private delegate bool DragMethod(float newX, int index);
    private delegate bool NormalMethod(GameObject button);
    private delegate bool PressListMethod(GameObject button, float newX);
    private delegate bool PressMethod(GameObject button, int index);

    /// <summary>
    /// Skipped while the release clip is still playing, so a quick re-press does not cut it off;
    /// index selects the press sound.
    /// </summary>
    private bool bannerButtonPress(GameObject button, int index)
    {

        if (!button.animation.IsPlaying("button_banner_unpressed"))
        {
            ct_audio.playGuiPressed(index);

            button.animation.Play("button_banner_pressed");
        }

        return false;
    }
    /// <summary>
    /// Records where the swipe began; ArrowDrag measures from here.
    /// </summary>
    private bool ListPress(GameObject button, float newX)
    {
        startPos = newX;

        return false;
    }
    public bool isSlip = false;
    /// <summary>
    /// Distance is a fraction of screen width. Past 2.5% the gesture counts as a slip. Past 5%
    /// leftward it scrolls forward with moveAch(1), and past 5% rightward it scrolls back. Each
    /// step resets startPos and clears press slot 30, so a held touch moves at most one entry and
    /// needs a fresh press for another.
    /// </summary>
    private bool ArrowDrag(float newX, int index)
    {
        if (Mathf.Abs((newX - startPos)/Screen.width) > (MOVE_DIS / 2))
        {
            isSlip = true;
        }
        if ((startPos - newX)/Screen.width > MOVE_DIS)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
            moveAch(1);
            startPos = newX;
            bannerButtonPressed[30] = false;
            
        }

        if ((-startPos + newX) / Screen.width > MOVE_DIS)
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
            moveAch(-1);
            startPos = newX;
            bannerButtonPressed[30] = false;
        }

        return false;
    }
    private bool noAnimationButtonUnpressed(GameObject button)
    {
        return false;
    }
    /// <summary>
    /// Plays the release clip when a pressed banner is abandoned.
    /// </summary>
    private bool bannerButtonUnpressed(GameObject button)
    {
        button.animation.Play("button_banner_unpressed");

        return true;
    }
    /// <summary>
    /// RECEIVE comes from the receive button: it claims the reward of the entry in receiveIndex,
    /// closes the panel and sends an event naming that entry. Any other index is an entry tap that
    /// opens its panel and stores the index for that later claim.
    /// </summary>
    private bool UI_Click(int index)
    {
        if (index == RECEIVE)
        {
            receiveButton.animation.Play("button_banner_unpressed");

            receive(receiveIndex);

            hideDestribeAch();

            Platform.flurrySend("ach receive " + receiveIndex);
        }
        else
        {
            achievementObj[index].GetComponent<AchievementPrefab>().back.animation.Play("button_banner_unpressed");

            showDestribeAch(index);

            receiveIndex = index;
        }

        return true;
    }
    #endregion

    /// <summary>
    /// The reward is read before AchievementName.receive runs. The up-message is given the balance
    /// from before the reward is added, and the new totals are saved afterwards.
    /// </summary>
    public void receive(int index)
    {
        AchievementName.reward prize = AchievementName.getReward(index);

        AchievementName.receive(index);
        AchievementName.checkDestribe();

        // Only one change is shown on the up-message: gold for a gold prize, money otherwise.
        if (prize.gold != 0)
        {
            commonMaster.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(prize.gold, AchievementName.nowGold, "gold");
        }
        else
        {
            commonMaster.upMessage.GetComponent<UpMessageDisplay>().changNumberMessage(prize.money, AchievementName.nowMoney, "money");
        }
        AchievementName.nowGold += prize.gold;
        AchievementName.nowMoney += prize.money;
        // With a gold reward, the money shown is refreshed once the reward's money is added.
        if (prize.gold != 0) commonMaster.upMessage.GetComponent<UpMessageDisplay>().setNumberMessage("money");

        // The new totals pass through GameData's checks before being stored under nowGold and
        // nowMoney.
        GameData.checkGold();
        GameData.checkMoney();

        FileStorage.setInt("nowGold", AchievementName.nowGold);
        FileStorage.setInt("nowMoney", AchievementName.nowMoney);
    }
    public void stateInvoke()
    {
        n_disState = DisplayState.wait;
    }
    /// <summary>
    /// For 0.5 s Update handles no taps and isCanChest is false, then stateInvoke returns to wait.
    /// </summary>
    public void hideDestribeAch()
    {
        n_disState = DisplayState.middle;

        Invoke("stateInvoke", 0.5f);

        destribeParentObj.SetActiveRecursively(false);

        // Badges are rechecked after a claim: a badge already destroyed is skipped, and one that
        // is no longer new is destroyed now.
        for (int i = 0; i < 19; i++)
        {
            if (achievementObj[i].GetComponent<AchievementPrefab>().New != null)
            {
                if (AchievementName.checkThisAchNew(i))
                {
                    achievementObj[i].GetComponent<AchievementPrefab>().New.active = true;
                }
                else
                {
                    DestroyImmediate(achievementObj[i].GetComponent<AchievementPrefab>().New);
                }
            }
        }
    }
    public void showDestribeAch(int index)
    {
        n_disState = DisplayState.destribe;

        destribeParentObj.SetActiveRecursively(true);

        ct_audio.playSound(STATE_AUDIO_NAME.GUI_DIOLOG);

        // The entry can be claimed only while it is new; canReceive and the visible button follow
        // that.
        if (AchievementName.checkThisAchNew(index))
        {
            canReceive = true;
            notReciveButton.active = false;
            receiveButton.active = true;
        }
        else
        {
            canReceive = false;
            receiveButton.active = false;
            notReciveButton.active = true;
        }

        Vector3 start = new Vector3(0.4f, 0.74f, 16);

        commonMaster.commonFunc.wordDisplay("reward".ToUpper(), start, cupRewardWordObj[3], "GuiModel",
                                            0.82f, 1f,
                                            true);

        // Lines run gold, silver, copper downward, 0.045 apart and 0.014 right of the header.
        // Level l reads achievementAll[index * 3 + 2 - l], so entry 4 shows items 14, 13 and 12.
        // The icon is sellType[0] for a gold prize and sellType[1] otherwise.
        for (int i = 0; i < 3; i++)
        {           
            commonMaster.commonFunc.wordDisplay(getAchRewardStr(index, i).ToUpper(), start - new Vector3(-0.014f,
                                                                                                          0.045f * (i + 1),
                                                                                                          0f), cupRewardWordObj[i], "GuiModel",
                                                0.7f, 1f,
                                                true);

            if (AchievementName.achievementAll[index * 3 + 2 - i].addGold != 0)
            {
                RewardType[i].guiTexture.texture = sellType[0];
            }
            else
            {
                RewardType[i].guiTexture.texture = sellType[1];
            }
        }

        // Text from an earlier opening is cleared: every transform under destribeWordObj whose
        // name contains "Game" is destroyed, and GetComponentsInChildren includes
        // destribeWordObj's own transform.
        Transform[] tmpTransform = destribeWordObj.GetComponentsInChildren<Transform>();
        foreach (Transform t in tmpTransform)
        {
            if(t.name.Contains("Game"))
            {
                DestroyImmediate(t.gameObject);
            }
        }

        // A '|' in the description starts a new line. A single line sits at y 0.52, while several
        // start at 0.54 and step down 0.05, so two lines land at 0.54 and 0.49.
        string tmpStr = AchievementName.achievementDes[index].des;
        char[] character = new char[] { '|' };
        string[] tmpSplitStr = tmpStr.Split(character);
        if (tmpSplitStr.Length == 1)
        {
            commonMaster.commonFunc.wordDisplay(tmpStr.ToUpper(), new Vector3(0.31f, 0.52f, 16f), destribeWordObj, "GuiModel",
                                                0.75f, 1f);
        }
        else
        {
            for (int i = 0; i < tmpSplitStr.Length; i++)
            {
                commonMaster.commonFunc.wordDisplay(tmpSplitStr[i].ToUpper(), new Vector3(0.31f, 0.54f - 0.05f * i, 16f), destribeWordObj, "GuiModel",
                                                          0.75f, 1f);
            }
        }
        // The panel cup follows the same tier rule as the list, with texture index * 4 + 2; any
        // tier above 2 shows gold.
        if (checkThisAchIsReach(index) == 0)
        {
            goldCup.active = false;
            algentCup.active = false;
            copperCup.active = false;
            noCup.active = true;
        }
        else if (checkThisAchIsReach(index) == 1)
        {
            goldCup.active = false;
            algentCup.active = false;
            copperCup.active = true;

            copperCup.guiTexture.texture = achievementCup[index * 4 + 2];
            noCup.active = false;
        }
        else if (checkThisAchIsReach(index) == 2)
        {
            goldCup.active = false;
            algentCup.active = true;
            algentCup.guiTexture.texture = achievementCup[index * 4 + 2];

            copperCup.active = false;
            noCup.active = false;
        }
        else
        {
            goldCup.active = true;
            goldCup.guiTexture.texture = achievementCup[index * 4 + 2];

            algentCup.active = false;
            copperCup.active = false;
            noCup.active = false;
        }
    }
    /// <summary>
    /// Builds a line such as "gold : 100" from that level's prize, using addGold when non-zero and
    /// addMoney otherwise; level 0 is gold, 1 silver and 2 copper.
    /// </summary>
    public string getAchRewardStr(int index, int level)
    {
        string rst = string.Empty;

        string[] rewardStr = new string[3];

        rewardStr[0] = "gold";
        rewardStr[1] = "sliver";
        rewardStr[2] = "copper";

        if (AchievementName.achievementAll[index * 3 + 2 - level].addGold != 0)
        {
            rst = rewardStr[level] + " : " + AchievementName.achievementAll[index * 3 + 2 - level].addGold;
        }
        else
        {
            rst = rewardStr[level] + " : " + AchievementName.achievementAll[index * 3 + 2 - level].addMoney;
        }

        return rst;
    }
    #endregion
    #endregion
}
