/*
 * Drives a Unity map-selection screen with three parts: a scrolling list of four big maps, an
 * 18-tile grid of small maps for the chosen big map, and the unlock, download and tip panels for
 * big maps not yet downloaded. Update polls the mouse each frame and turns press, hold and release
 * into phases 0, 1 and 2. It routes those phases through buttonBehaviour or arrowDragBehaviour to
 * the press, release and click callbacks, and n_cState decides which controls are live. UI_Click
 * acts on a chosen slot or a negative action code. Most transitions first set n_cState to wait,
 * play an animation, then re-enable input through a delayed Invoke. Ownership and star progress
 * are read from bit masks on AchievementName, and unlocks and finished downloads are written back
 * through FileStorage.
 */
using UnityEngine;

public class ChooseBigMapUI : MonoBehaviour
{

    #region 状态
    /// <summary>
    /// Negative action codes are passed to UI_Click in place of a slot index; slot indices are 0 or
    /// more, so the two never collide.
    /// </summary>
    private const int BACK_BUTTON = -1;
    private const int CANCEL = -2;
    private const int LOADING_OK = -3;
    private const int LOADING_CANCEL = -4;
    private const int DOWNDLOADING_CANCEL = -5;
    private const int LOCK_ALL = -6;
    private const int LOCK_OK = -7;
    private const int LOCK_NOT = -8;

    public GameObject bigMapBackGround;
    public GameObject smallMapBackGround;
    /// <summary>
    /// Filled by createSmallMap on first use and reused afterwards. Update reads the background of
    /// all 18 entries in the grid state, which is only entered after createSmallMap has run.
    /// </summary>
    public GameObject[] smallMapObj = new GameObject[18];
    public Texture[] smallMapBackground = new Texture[5];
    public Texture[] smallMapNum = new Texture[10];
    public GameObject smallMapPrefab;
    public GameObject smallMapParent;
    private GameObject backButton;

    /// <summary>
    /// tmpPhase is 0 on press, 1 while held and 2 on release. It is compared against TouchPhase
    /// Began, Moved and Stationary, whose values are 0, 1 and 2, so the Stationary cases below are
    /// really the release.
    /// </summary>
    private int tmpPhase;
    /// <summary>
    /// n_cState is the current screen state and decides which controls Update tests; n_rState holds
    /// the state to return to once a scroll animation ends.
    /// </summary>
    public ChooseState n_rState = ChooseState.wait;
    public ChooseState n_cState = ChooseState.wait;
    ClickState n_clickState = ClickState.wait;
    /// <summary>
    /// Chooses how inArea tests a hit: normal tests the GUITexture where it stands, while inCamera
    /// first remaps its y.
    /// </summary>
    ButtonState b_state;
    
    public enum ChooseState { wait, chooseBigMap, chooseSmallMap, lerp, cham, chan, dialog, tip, loading, loadingComfirm, loadingOk, lockAll };
    enum ClickState { wait, chooseBigMap, chooseSmallMap };

    enum ButtonState { normal, inCamera };

    delegate bool PressMethod(GameObject button);
    delegate bool PressListMethod(GameObject button, float newX);
    delegate bool DragMethod(float newX);
    delegate bool NormalMethod(GameObject button);
    delegate bool ClickMethod(int index, ClickState click);

    /// <summary>
    /// One press flag per control: 0 is the big-map drag area, 1 to 4 the big-map banners, 5 to 22
    /// the small-map tiles, 25 back, 26 dialog OK, 27 dialog cancel, 28 confirm OK and 29 download
    /// cancel. A flag records that a press began on its control, so a release fires that control's
    /// click once.
    /// </summary>
    private bool[] bannerButtonPressed = new bool[40];
    /// <summary>
    /// A fraction of Screen.width: a drag of half this marks a slip, and a full one scrolls the
    /// big-map list one step.
    /// </summary>
    private float MOVE_DIS = 0.15f;
    public ModeMaster modeMaster;
    private int clickIndex = 0;
    private int count;
	private int[] sum;
    public CT_Audio ct_audio;

    #endregion

    #region 文字状态
    public TextureFont textureFont;
    #endregion

    #region 地图状态
    /// <summary>
    /// Pointer coordinate where the current drag began; it is reset after each scroll step.
    /// </summary>
    private float startPos;
    private Vector3 lerpStart;
    private Vector3 lerpEnd;
    private GameObject lerpObj;
    private float lerpTime;
    private float nowTime;
    /// <summary>
    /// First of the three visible big-map slots; scrolling keeps it at 0 or 1. lerpIndex is -1
    /// during the outward leg of a bounce at either end of the list and 0 otherwise.
    /// </summary>
    private int startIndex = 0;
    private int lerpIndex = 0;
    public GameObject bigMapPicBackground;
    public GameObject bigMapParent;
	public GameObject[] bigMapObj = new GameObject[4];
	public GameObject[] bigMapSign = new GameObject[4];
    public GameObject[] bigMapPicObj = new GameObject[4];
    public GameObject[] bigMapStar = new GameObject[4];
    public GameObject[] bigMapCanload = new GameObject[4];
    public GameObject[] bigMapToLock = new GameObject[4];
    public GameObject[] bigMapToLockNum = new GameObject[4];
    public GameObject[] bigMapToLockStar = new GameObject[4];
    public Texture[] unDownLoadPic = new Texture[4];
    public Texture[] oldBigMap = new Texture[5];
    public Texture[] oldBigMapSignPic = new Texture[4];
    public Texture[] oldBigMapSmallPic = new Texture[6];
    public Texture2D[] TT_numbers = new Texture2D[10];
    /// <summary>
    /// mapIndex maps each downloaded slot (0 to hasBigMapCount-1) to its big-map number. unMapIndex
    /// maps each later slot, minus hasBigMapCount, to a map not yet downloaded. newTextureInit
    /// rebuilds both.
    /// </summary>
    private int[] mapIndex;
    private int hasBigMapCount;
    private int[] unMapIndex;
    private int unHasBigMapCount;
    /// <summary>
    /// Set once a drag passes half of MOVE_DIS, so the release is not taken as a banner click.
    /// </summary>
    private bool isSlip = false;



    #endregion

    #region 下载状态
    public GameObject loadMapAllObj;
    public GameObject comfirmLoad;
    public GameObject cancel;
    public GameObject ok;
    public GameObject progressTipsParent;
    public GameObject progressDetail;
    public GameObject progressError;
    /// <summary>
    /// Position in unMapIndex of the map being unlocked or downloaded.
    /// </summary>
    private int loadMapIndex = 0;
    public GameObject[] loadDian = new GameObject[3];
    public GameObject[] loadProgress = new GameObject[9];
    private int dian;
    public GameObject progressKuang;
    public GameObject progressSign;
    /// <summary>
    /// loadStartTime times the dot animation; startProgress is the last progress shown, compared
    /// each frame to skip redundant redraws.
    /// </summary>
    private float loadStartTime;
    private float startTime;
    private float startProgress;
    public GameObject unLoadTipsObj;
    public GameObject unLoadBackground;
    public GameObject unLoadDesParent;
    private SceneDownLoad sceneDownload;
    /// <summary>
    /// Zero-based number of the download in progress. Callbacks carrying any other number are
    /// dropped, and killLoadmap sets this to -1 so a cancelled download's late reports are ignored.
    /// </summary>
    private int downLoadIndex;
    public GameObject ProgressObj;
    /// <summary>
    /// Stars needed to unlock each big map, indexed by map number and filled in init.
    /// </summary>
    private int[] starCost = new int[4];
    #endregion

    #region UI交互
    public void setAudio(CT_Audio ct_audio) {
        this.ct_audio = ct_audio;
    }
    void Update()
    {
        // While the message overlay is busy, all input and animation here pause.
        if (modeMaster.upMessage.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait)
            return;
        // Escape acts as the back button, but only in the small-map grid.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (n_cState == ChooseState.chooseSmallMap)
            {
                UI_Click(-1, ClickState.chooseSmallMap);
            }
        }
        // During a scroll the animation advances each frame and input is skipped until it ends.
        if (n_cState == ChooseState.lerp)
        {
            lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time - nowTime, lerpObj, lerpIndex);
            return;
        }
        else if (n_cState == ChooseState.loading) { 
            float wwwProgress=sceneDownload.progress();
            if (wwwProgress != startProgress)
            {
                startProgress = wwwProgress;
                destoryDownloadDetial();
                displayDownloadDetail();
            }
            // At full progress all nine segments light and the dots are left as they were.
            if (wwwProgress >= 1)
            {
                for (int i = 0; i < 9; i++)
                    loadProgress[i].active = true;
            }
            else {
                // The three dots light in turn every half second. At 1.2 s elapsed, dian is 2 and
                // all three are lit; at 1.6 s, dian is 0 and one is lit.
                float time = Time.time-loadStartTime;
                dian = (int)(time/0.5f) % 3;
                for (int i=0;i<=dian;i++)
                    loadDian[i].active = true;
                for (int i = dian+1; i < 3; i++)
                    loadDian[i].active = false;
                if (dian == 3)
                    dian = 0;
                // Nine bar segments, one per ninth of progress, truncated: progress 0.5 gives 4.5,
                // so 4 segments light.
                int litSegments=(int)(wwwProgress / (1f / 9f));
                for (int i = 0; i <litSegments; i++)
                    loadProgress[i].active = true;
                for (int i = litSegments; i < 9; i++)
                    loadProgress[i].active = false;
            }
        }

        // Mouse buttons stand in for touch; with no button activity this frame nothing below runs.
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
        else return;

        if (n_cState == ChooseState.chooseBigMap)
        {
            n_clickState = ClickState.chooseBigMap;
            b_state = ButtonState.normal;
            // The drag coordinate passed is the pointer's y, so the list scrolls on vertical drags
            // although ArrowDrag divides by Screen.width.
            // The release clears the slip flag, so the slip it ends is taken from before.
            bool wasSlip = isSlip;
            arrowDragBehaviour(Input.mousePosition, tmpPhase, bigMapPicBackground, ref bannerButtonPressed[0], ListPress, ArrowDrag,
                                  noAnimationButtonUnpressed, Input.mousePosition.y);
            if (isSlip || wasSlip)
                return;
            // Banners are tested with their y remapped by inArea, and only the three slots
            // starting at startIndex respond.
            b_state = ButtonState.inCamera;
            for(int i=startIndex;i<startIndex+3;i++)
                buttonBehaviour(Input.mousePosition, tmpPhase, bigMapObj[i], ref bannerButtonPressed[1+i], bannerButtonPress,
                                    bannerButtonUnpressed, UI_Click, i, n_clickState);
        }
        else if (n_cState == ChooseState.chooseSmallMap)
        {
            b_state = ButtonState.normal;
            n_clickState = ClickState.chooseSmallMap;
            // Tile i uses press flag i+5. A locked tile still plays its press animation, but
            // UI_Click ignores its click.
            for(int i=0;i<18;i++)
                buttonBehaviour(Input.mousePosition, tmpPhase, smallMapObj[i].GetComponent<SmallMapPrefab>().background.gameObject, ref bannerButtonPressed[i+5], 
					iconButtonPress, iconButtonUnpressed, UI_Click, i, n_clickState);
            buttonBehaviour(Input.mousePosition, tmpPhase, backButton, ref bannerButtonPressed[25],
                    iconButtonPress, iconButtonUnpressed, UI_Click, BACK_BUTTON, n_clickState);
        }
        else if (n_cState == ChooseState.dialog)
        {
            b_state = ButtonState.normal;
            // n_clickState still holds chooseBigMap from the list, and UI_Click handles the dialog
            // codes under that case.
            buttonBehaviour(Input.mousePosition, tmpPhase, ok, ref bannerButtonPressed[26], bannerButtonPress,
                   bannerButtonUnpressed, UI_Click, LOADING_OK, n_clickState);
            buttonBehaviour(Input.mousePosition, tmpPhase, cancel, ref bannerButtonPressed[27], bannerButtonPress,
                bannerButtonUnpressed, UI_Click, LOADING_CANCEL, n_clickState);
        }
        else if (n_cState == ChooseState.loading) {
            b_state = ButtonState.normal;
            buttonBehaviour(Input.mousePosition, tmpPhase, cancel, ref bannerButtonPressed[29], bannerButtonPress,
                bannerButtonUnpressed, UI_Click, DOWNDLOADING_CANCEL, n_clickState);
        }
        else if (n_cState == ChooseState.loadingComfirm) {
            b_state = ButtonState.normal;
            // Once the download has ended only OK is live. UI_Click tells this LOADING_OK apart
            // from the dialog's by n_cState.
            buttonBehaviour(Input.mousePosition, tmpPhase, ok, ref bannerButtonPressed[28], bannerButtonPress,
                bannerButtonUnpressed, UI_Click, LOADING_OK, n_clickState);
        }
        else if (n_cState == ChooseState.tip)
        {
            b_state = ButtonState.normal;
            // Any release outside the tip's background closes the tip.
            if (tmpPhase == 2 && !inArea(Input.mousePosition, unLoadBackground))
            {
                tipEnd();
            }
        }
        else
            return;
    }
    #endregion


    #region 按钮相关
    #region 按钮按下
    /// <summary>
    /// Press callbacks return false and release callbacks return true; buttonBehaviour does not use
    /// either value.
    /// </summary>
    bool noAnimationButtonPress(GameObject button )
    {
        
        return false;
    }

    bool bannerButtonPress(GameObject button)
    {
        // The press animation does not start while the release animation still plays, so a quick
        // re-tap does not cut it off; the sound plays only when it starts.
        if (!button.animation.IsPlaying("button_banner_unpressed"))
        {
            ct_audio.playGuiPressed(2);
            button.animation.Play("button_banner_pressed");
        }
        return false;
    }

    bool iconButtonPress(GameObject button)
    {
        if (!button.animation.IsPlaying("button_icon_unpressed"))
        {
            ct_audio.playGuiPressed(1);
            button.animation.Play("button_icon_pressed");
        }
        return false;
    }

    /// <summary>
    /// Records where the drag began; ArrowDrag measures movement from here.
    /// </summary>
    bool ListPress(GameObject button, float newX)
    {
        startPos = newX;
        return false;
    }
    #endregion

    #region 按钮松开
    /// <summary>
    /// Called when the pointer leaves a pressed button: plays the release animation without
    /// clicking.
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

    bool noAnimationButtonUnpressed(GameObject button)
    {
        return true;
    }
    #endregion

    #region 按钮拖动
    /// <summary>
    /// With Screen.width 1000, a move of 80 px sets isSlip. A fall of more than 150 px (startPos -
    /// newX) calls startLerp(1), and a rise of more than 150 px calls startLerp(-1). After each
    /// step startPos moves to the pointer and flag 0 is cleared, so further movement counts only
    /// after a new press.
    /// </summary>
    bool ArrowDrag(float newX)
    {
        if (Mathf.Abs((newX - startPos) / Screen.width) > MOVE_DIS / 2)
        {
            isSlip = true;
        }
        if (((startPos - newX) / Screen.width > MOVE_DIS))
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
            startLerp(1);
            startPos = newX;
            bannerButtonPressed[0] = false;
        }
        if (((-startPos + newX) / Screen.width > MOVE_DIS))
        {
            ct_audio.playSound(STATE_AUDIO_NAME.GUI_ARROW);
            startLerp(-1);
            startPos = newX;
            bannerButtonPressed[0] = false;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Acts on a release: index is a slot (0 or more) or a negative code, and state is the screen
    /// the click came from.
    /// </summary>
    bool UI_Click(int index, ClickState state)
    {
        switch (state)
        {
            case ClickState.chooseBigMap:
                if (index > -1)
                {
					bigMapObj[index].animation.Play("button_banner_unpressed");
                    // Slots below hasBigMapCount open that map's grid. Higher slots are maps not
                    // yet downloaded: if the stars cover the cost, or the map was unlocked before,
                    // the unlock bit is set and saved and the download dialog opens; otherwise the
                    // tip opens.
                    if (index < hasBigMapCount)
                        chooseOneBigMap(mapIndex[index]);
                    else
                    {
                        // With two maps downloaded, slot 3 gives loadMapIndex 1, the second
                        // undownloaded map.
                        loadMapIndex = index - hasBigMapCount;
                        if (AchievementName.starCount >= starCost[unMapIndex[loadMapIndex]]
                            || checkCanLoad(loadMapIndex))
                        {
                            // Once saved in mapLock the unlock holds through checkCanLoad, even if
                            // the star count later drops.
                            int flag = 1 << unMapIndex[loadMapIndex];
                            AchievementName.mapLock |= flag;
                            FileStorage.setInt("mapLock", AchievementName.mapLock);
                            loadMapStart();
                        }
                        else
                        {
                            tipStart();
                        }
                    }
                }
                else if (index == LOADING_OK)
                {
                    // LOADING_OK comes from two places. From the dialog it starts the download;
                    // from the post-download confirm it closes the panel and rebuilds the list, so
                    // a finished map shows as downloaded.
                    if (n_cState == ChooseState.dialog)
                    loadMapStarting();
                    else
                    {
                        n_cState = ChooseState.chooseBigMap;
                        loadMapAllObj.SetActiveRecursively(false);
                        loadMapAllObj.active = true;
                        ProgressObj.active = true;
                        modeMaster.setState(ModeMaster.ChooseState.chooseBigMap);
                        destoryDownloadDetial();
                        newTextureInit();
                    }
                        
                }
                else if (index == DOWNDLOADING_CANCEL)
                {
                    // killLoadmap runs first so the abandoned download's callbacks are dropped;
                    // input returns 0.5 s later, after loadMapEnd has hidden the panel.
                    killLoadmap();
                    loadMapEnd();
                    n_cState = ChooseState.wait;
                    Invoke("setBigMapStateInvoke", .5f);
                }
                else {
                    // LOADING_CANCEL and any other negative code close the panel the same way
                    // without touching a download.
                    loadMapEnd();
                    n_cState = ChooseState.wait;
                    Invoke("setBigMapStateInvoke", .5f);
                }
                break;
            case ClickState.chooseSmallMap:
                if (index > -1)   //choose small map
                {
                    // The tile opens only if its bit is set in the current big map's courtLock
                    // mask; index 4, for example, tests the value 16.
                    int curTo = 1<<index;
                    int holeOpen=(curTo & AchievementName.courtLock[SceneMessage.sceneBigIndex - 1]);
                    if (holeOpen == 0)
                    {
                        return false;
                    }
                    // Input stays off while the grid animates out. Invoke passes no argument, so
                    // clickIndex carries the choice to the parameterless chooseOneBigMap 0.5 s
                    // later.
                    n_cState = ChooseState.wait;
                    clickIndex = index;
                    smallMapUnDisplayInvoke();
                    modeMaster.disAppear();
                    Invoke("chooseOneBigMap", .5f);
                }
                else if (index == BACK_BUTTON)
                {
                    backButton.animation.Play("button_icon_unpressed");
                    n_cState = ChooseState.wait;
                    smallMapUnDisplayInvoke();
                    modeMaster.leftDisAppear();
                    // After 0.5 s, bigMapInvoke rebuilds the list through init.
                    Invoke("bigMapInvoke", .5f);

                }
                break;
        }
        return true;
    }
    /// <summary>
    /// index is a position in unMapIndex, not a map number. Returns true when that map's bit is
    /// already set in mapLock.
    /// </summary>
    private bool checkCanLoad(int index)
    {
        int flag = 1 << unMapIndex[index];
        if ((flag&AchievementName.mapLock) != 0)
            return true;
        return false;
    }
    private void setBigMapStateInvoke()
    {
        n_cState = ChooseState.chooseBigMap;
    }
    /// <summary>
    /// True at either end of the list: from startIndex 1 a step of -1 would reach 2, and from 0 a
    /// step of 1 would reach -1. In those cases startLerp only bounces.
    /// </summary>
    private bool checkCanLerp(int index)
    {
        if (startIndex == 1 && index == -1)
            return true;
        if (startIndex == 0 && index == 1)
            return true;
        return false;
    }
    /// <summary>
    /// index 1 moves the list down by mapMove and lowers startIndex; -1 moves it up and raises
    /// startIndex. At an end the list instead moves 0.4 of a step (0.128) over 0.1 s and comes
    /// back, leaving startIndex alone. The state before the scroll is saved in n_rState.
    /// </summary>
    void startLerp(int index){
    float mapMove=0.32f;
    if (checkCanLerp(index)){
	    lerpStart=bigMapParent.transform.position;
	    lerpEnd=lerpStart-new Vector3(0,index*mapMove*0.4f,0);
	    lerpTime=0.1f;
	    nowTime=Time.time;
	    lerpObj=bigMapParent;
	    n_rState=n_cState;
	    lerpIndex=-1;
	    // This first call has zero elapsed time, so it sets n_cState to lerp and Update keeps
	    // driving the animation.
	    lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time-nowTime, lerpObj,lerpIndex);
	    return;
    }
    startIndex -=index;
    lerpStart=bigMapParent.transform.position;
    lerpEnd=lerpStart-new Vector3(0,index*mapMove,0);
    lerpTime=0.2f;
    nowTime=Time.time;
    lerpObj=bigMapParent;
    n_rState=n_cState;
    lerpIndex=0;
    lerpAnimation(lerpStart, lerpEnd, lerpTime, Time.time-nowTime, lerpObj, lerpIndex);
	}

    /// <summary>
    /// Moves obj linearly from start to end as nowTime (elapsed seconds, shadowing the field) runs
    /// from 0 to lerpTime; at 0.05 of 0.2 s it is a quarter of the way. When time is up on a
    /// bounce's outward leg (index -1), lerpStart and lerpEnd swap and lerpIndex becomes 0. On the
    /// next frame, with elapsed time already past lerpTime, it is placed back at the start and the
    /// animation ends. A normal leg restores n_rState and clears isSlip.
    /// </summary>
    void lerpAnimation(Vector3 start, Vector3 end, float lerpTime, float nowTime, GameObject obj,int index)
    {
        if (nowTime >= lerpTime)
        {
            nowTime = lerpTime;
            if (index == -1)
            {
                lerpIndex = 0;
                Vector3 tmp = lerpStart;
                lerpStart = lerpEnd;
                lerpEnd = tmp;
            }
            else
            {
                n_cState = n_rState;
                isSlip = false;
            }
        }
        else { n_cState = ChooseState.lerp; }  
        obj.transform.position = (end - start) * nowTime / lerpTime + start;
    }
    
    /// <summary>
    /// Shows the big-map list again after the grid's back button.
    /// </summary>
    public void bigMapInvoke()
    {
        init();
        modeMaster.resumeChooseMap();
        modeMaster.setState(ModeMaster.ChooseState.chooseBigMap);
        modeMaster.leftAppear();
    }

    public void chooseOneBigMap()
    {
        modeMaster.chooseOneSmallMap(clickIndex);
    }

    /// <summary>
    /// Pressing on the button, or dragging onto it, sets its flag and calls press once. Releasing
    /// on it with the flag set calls click. Moving off it with the flag set drops the flag and
    /// calls normal, so a release elsewhere clicks nothing.
    /// </summary>
    bool buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click, int index, ClickState state)
    {
        if (inArea(position, button))
        {
            switch (phase)
            {
                case (int)TouchPhase.Began:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    
                    break;

                case (int)TouchPhase.Moved:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;
                case (int)TouchPhase.Stationary:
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
        return true;
    }


    /// <summary>
    /// Handles the scrolling list: press records the start, and drag runs while the flag holds. A
    /// release on the area clears the flag and isSlip. Leaving the area while pressed clears both
    /// and calls drag one last time with the pointer's coordinate.
    /// </summary>
    bool arrowDragBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressListMethod press, DragMethod drag, NormalMethod normal, float newX)
    {
        if (inArea(position, button))
        {
            switch (phase)
            {
                case (int)TouchPhase.Began:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button, newX);
                    }
                    break;

                case (int)TouchPhase.Moved:
                    if (pressedFlag)
                    {
                        pressedFlag = true;
                        drag(newX);
                    }
                    break;
                case (int)TouchPhase.Stationary:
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
            if (pressedFlag)
            {
                isSlip = false;
                pressedFlag = false;
                drag(newX);
            }

        }
        return true;
    }

    /// <summary>
    /// Hit test against the GUITexture's screen rectangle, with exclusive bounds. In inCamera mode
    /// the object's y is scaled by 0.56 and offset by 0.23 for the test, so 0.5 becomes 0.51, and
    /// the original position is restored before returning.
    /// </summary>
    public bool inArea(Vector2 position, GameObject mArea)
    //该函数为判断触摸点是否在给定区域内，在返回true,不在返回false
    {
        Vector3 tmp = mArea.transform.position;
        if (b_state == ButtonState.inCamera)
        {
            mArea.transform.position = new Vector3(mArea.transform.position.x, mArea.transform.position.y * 0.56f + 0.23f, mArea.transform.position.z);
        }
        bool flag = position.x > mArea.guiTexture.GetScreenRect().xMin && position.x<mArea.guiTexture.GetScreenRect().xMax
            && position.y > mArea.guiTexture.GetScreenRect().yMin && position.y < mArea.guiTexture.GetScreenRect().yMax;
        mArea.transform.position = tmp;
        return flag;
    }

    #endregion

    #region chooseBigMap
    /// <summary>
    /// index is a big-map number from 0 to 3. Only downloaded maps open, and
    /// SceneMessage.sceneBigIndex stores it one-based.
    /// </summary>
    public void chooseOneBigMap(int index)
    {
        if (checkBigMapDownLoad(index))
        {
            SceneMessage.sceneBigIndex = index + 1;
            smallMapDisplay();
        }
    }

    /// <summary>
    /// modeMaster and the back button are dereferenced by nearly every path, so these must be
    /// supplied before the screen is used.
    /// </summary>
    public void setObj(ModeMaster modeMaster,GameObject backbutton)
    {
        this.modeMaster = modeMaster;
        backButton =  backbutton;
    }

	/// <summary>
	/// Opens straight into the small-map grid for the current sceneBigIndex, with the big-map list
	/// and all panels hidden.
	/// </summary>
	public void smallMapInit(){
        n_cState = ChooseState.wait;
        bigMapBackGround.SetActiveRecursively(false);
        loadMapAllObj.SetActiveRecursively(false);
        loadMapAllObj.active = true;
        ProgressObj.active = true;
        unLoadTipsObj.SetActiveRecursively(false);
        smallMapDisplayInvoke();
        modeMaster.setState(ModeMaster.ChooseState.wait);

    }

    /// <summary>
    /// Resets to the big-map list: sets the costs, hides the panels and rebuilds the list.
    /// initInvoke enables input 0.5 s later while the appear animation plays.
    /// </summary>
    public void init()
    {
        n_cState = ChooseState.wait;
        // For example, map 3 costs 15 stars and map 2 costs none.
        starCost[0] = 40;
        starCost[1] = 75;
        starCost[3] = 15;
        starCost[2] = 0;
        unLoadTipsObj.SetActiveRecursively(false);
        loadMapAllObj.SetActiveRecursively(false);
        loadMapAllObj.active = true;
        ProgressObj.active = true;
        bigMapBackGround.SetActiveRecursively(true);
        smallMapBackGround.SetActiveRecursively(false);
        newTextureInit();
        Invoke("initInvoke", 0.5f);
        appear();
    }
    /// <summary>
    /// Returns true when a should come before b, giving the order 2, 3, 0, 1: compare(3,0) is true
    /// and compare(0,3) is false.
    /// </summary>
    public bool compare(int a, int b)
    {
        if (a == 2)
            return true;
        if (a == 3)
        {
            if (b == 0 || b == 1)
                return true;
        }
        if (a == 0 && b == 1)
            return true;
        return false;
    }


    /// <summary>
    /// Rebuilds the list from the netLoadGame mask: indexes the downloaded maps (bits 0 to 3),
    /// lists the rest, sorts both by compare, then labels and textures the four slots. For mask
    /// 0b0101, mapIndex becomes [2,0] and unMapIndex [3,1] after sorting.
    /// </summary>
    public void newTextureInit()
    {
        bigMapBackGround.transform.position = Vector3.zero;
        hasBigMapCount = 0;
        for (int i = 0; i < 4; i++)
        {
            int flag = 1 << i;
            if ((flag&AchievementName.netLoadGame)!= 0)
            {
                hasBigMapCount++;
            }
        }
        // The first pass only sizes the array; the second fills it in bit order.
        mapIndex = new int[hasBigMapCount];
        hasBigMapCount = 0;
        for (int i = 0; i < 4; i++)
        {
            int flag = 1 << i;

            if ((flag&AchievementName.netLoadGame)!=0)
            {
                mapIndex[hasBigMapCount] = i;
                hasBigMapCount++;
            }
        }

        unHasBigMapCount = 4 - hasBigMapCount;

        if (unHasBigMapCount != 0)
        {
            unMapIndex = new int[unHasBigMapCount];
            unHasBigMapCount = 0;
            for (int i = 0; i < 4; i++)
            {
                int flag = 1 << i;

                if ((flag & AchievementName.netLoadGame) == 0)
                {
                    unMapIndex[unHasBigMapCount] = i;
                    unHasBigMapCount++;
                }
            }
            // A bubble sort that carries toward the front any entry compare places earlier.
            for (int i = 1; i < unHasBigMapCount; ++i)
            {
                for (int j = unHasBigMapCount - 1; j > i - 1; --j)
                {
                    if (compare(unMapIndex[j ], unMapIndex[j - 1]))
                    {
                        int tmp = unMapIndex[j];
                        unMapIndex[j] = unMapIndex[j - 1];
                        unMapIndex[j - 1] = tmp;
                    }
                }
            }

        }

        for (int i = 1; i < hasBigMapCount; ++i)
        {
            for (int j = hasBigMapCount - 1; j > i - 1; --j)
            {
                if (compare(mapIndex[j ], mapIndex[j - 1]))
                {
                    int tmp = mapIndex[j];
                    mapIndex[j] = mapIndex[j - 1];
                    mapIndex[j - 1] = tmp;
                }
            }
        }

        int[] packStars=getAllLStar(mapIndex);
        // Destroys every child of bigMapParent whose name contains "Game" before the labels below
        // are drawn again.
        foreach (Transform child in  bigMapParent.GetComponentsInChildren<Transform>())
        {
            if (child.name.Contains("Game"))
                DestroyImmediate(child.gameObject);
        }
        // Label rows start at y 0.725 and step 0.32, matching the slot spacing; they shift up one
        // row when the list is scrolled (startIndex 1).
        float number = 0.725f;
        if (startIndex == 1)
            number += 0.32f;
        for (int i = 0; i < hasBigMapCount; i++)
        {
            // Always two digits out of 54 possible stars (18 small maps × 3), so a total of 7
            // shows as "07/54".
            int first = packStars[i] / 10;
            int second = packStars[i] % 10;

            string s = first + "" + second + "/54";
            modeMaster.commonUI.wordDisplay(s, new Vector3(0.68f, number - i * 0.32f, 14), bigMapParent, "Map",0.9f,1f);
        }
        for (int i = 0; i < hasBigMapCount; i++)
        {
            bigMapStar[i].active = true;
            bigMapSign[i ].active = true;
            bigMapPicObj[i].active = true;
            bigMapObj[i].active = true;
            bigMapCanload[i].active = false;
            bigMapToLock[i].active = false;
            bigMapToLockNum[i].active = false;
            bigMapToLockStar[i].active = false;
            bigMapObj[i ].guiTexture.texture = oldBigMap[mapIndex[i]];
            bigMapSign[i].guiTexture.texture = oldBigMapSignPic[mapIndex[i]];
            bigMapPicObj[i].guiTexture.texture = oldBigMapSmallPic[mapIndex[i]];

        }
        // Undownloaded slots show a blank banner. Unlocked ones get the downloadable picture, and
        // the rest get the locked picture with cost markers. Meeting the star cost here also sets
        // and saves the unlock bit.
        for (int i = hasBigMapCount; i < 4; i++)
        {
            bigMapStar[i].active = false;
            bigMapSign[i ].active = false;
            bigMapPicObj[i].active = true;
            bigMapObj[i].active = true;
            bigMapObj[i].guiTexture.texture = oldBigMap[4];
            
            if (checkCanLoad(i - hasBigMapCount)||AchievementName.starCount >= starCost[unMapIndex[i - hasBigMapCount]])
            {
                int flag = 1 << unMapIndex[i - hasBigMapCount];
                AchievementName.mapLock |= flag;
                FileStorage.setInt("mapLock", AchievementName.mapLock);
                bigMapPicObj[i].guiTexture.texture = oldBigMapSmallPic[4];
                bigMapCanload[i].active = true;
                bigMapToLock[i ].active = false;
                bigMapToLockNum[i].active = false;
                bigMapToLockStar[i].active = false;
            }
            else {
                bigMapPicObj[i].guiTexture.texture = oldBigMapSmallPic[5];
                bigMapCanload[i].active = false;
                bigMapToLock[i].active = true;
                bigMapToLockNum[i].active = true;
                bigMapToLockStar[i].active = true;
            }
        }
    }

    /// <summary>
    /// Alpha-blends num over the same-size block of painted at (x, y): each pixel becomes a·num +
    /// (1−a)·painted, so a = 0.25 keeps three quarters of the old colour. As with any SetPixels,
    /// the result reaches the GPU only after painted.Apply().
    /// </summary>
    private void setPixels(Texture2D painted,int  x,int y,Texture2D num)
    {
        int width = num.width;
        int height = num.height;
        Color[] tmp = num.GetPixels();
        Color[] tmp1 = painted.GetPixels(x, y, width, height);
        for (int i = 0; i < width * height; i++)
        {
            tmp[i] = tmp[i].a * tmp[i] + (1 - tmp[i].a) * tmp1[i];

        }
        painted.SetPixels(x, y, width, height, tmp);
    }




    /// <summary>
    /// For each big-map number in sum, adds getMapStarCount over its 18 small maps, giving a total
    /// from 0 to 54.
    /// </summary>
    public int[] getAllLStar(int[] sum)
    {
        int eachCount = sum.Length;
        int[] bigIndex = new int[eachCount];
        for (int i = 0; i < eachCount; i++)
            bigIndex[i] = 0;

        for (int curBig = 0; curBig < eachCount; curBig++)
        {
            for (int curSmall = 0; curSmall < 18; curSmall++)
            {
		        int count = getMapStarCount(sum[curBig],curSmall);
                   bigIndex[curBig] += count;
            }
    }

        return bigIndex;
    }

    /// <summary>
    /// For each zero-based big-map number in sum, counts its open small maps: the set bits among
    /// the low 18 of its courtLock mask.
    /// </summary>
    public int[] getAllHole(int[] sum)
    {
        int eachCount = sum.Length;
        int[] bigIndex = new int[eachCount];
        for (int i = 0; i < eachCount; i++)
            bigIndex[i] = 0;

        for (int curBig = 0; curBig < eachCount; curBig++)
        {
                int count = 0;
                for (int curSmall = 0; curSmall < 18; curSmall++)
                {

                    int mFlag = 1 << curSmall;
                    if ((mFlag & AchievementName.courtLock[sum[curBig]]) != 0)
                        count++;
                }
                bigIndex[curBig] = count;
            }

        return bigIndex;
    }

    /// <summary>
    /// Re-enables list input once the appear animation has had time to play.
    /// </summary>
    public void initInvoke()
    {
        n_cState = ChooseState.chooseBigMap;
    }

    public void appear()
    {
        bigMapBackGround.animation.Play("bigMapRightAppear");
    }

    public void disAppear()
    {
        bigMapBackGround.animation.Play("bigMapRightDisAppear");
    }

    public void hideBigMap()
    {
        bigMapBackGround.animation.Play("bigMapRightDisAppear");
    }
    #region smallMap
    /// <summary>
    /// Delayed so taps do not reach the grid during its 0.7 s appear.
    /// </summary>
    public void smallMapStateInvoke()
    {
        n_cState = ChooseState.chooseSmallMap;
    }

    /// <summary>
    /// Second half of the switch to the grid, run 0.5 s after smallMapDisplay: tells modeMaster
    /// which map, builds the tiles, then enables input 0.7 s later.
    /// </summary>
    public void smallMapDisplayInvoke()
    {
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH);
        smallMapBackGround.SetActiveRecursively(true);
        modeMaster.setChooseMap(SceneMessage.sceneBigIndex);
        createSmallMap();
        Invoke("smallMapStateInvoke", .7f);
        smallMapBackGround.animation.Play("smallMapRightAppear");
    }

    public void smallMapUnDisplayInvoke()
    {
        smallMapBackGround.animation.Play("smallMapRightDisAppear");
    }

    /// <summary>
    /// First half of the switch: input goes off and the list hides.
    /// </summary>
    public void smallMapDisplay()
    {
        n_cState = ChooseState.wait;
        hideBigMap();
        modeMaster.setState(ModeMaster.ChooseState.wait);
        modeMaster.leftDisAppear();
        Invoke("smallMapDisplayInvoke", .5f);
    }


    /// <summary>
    /// Tiles are instantiated once and then reused. Tile i sits at column i%6 and row i/6, spaced
    /// 0.13 and 0.215 apart, so tile 8 is at (0.26, -0.215). Each tile's lit stars come from
    /// getMapStarCount; open tiles get the map's background and locked ones get background 4.
    /// </summary>
    public void createSmallMap()
    {
        smallMapBackGround.transform.position = Vector3.zero;
        for (int i = 0; i < 18; i++)
        {
            if (smallMapObj[i] == null)
            {
                smallMapObj[i] = Instantiate(smallMapPrefab) as GameObject;
                smallMapObj[0].gameObject.transform.position = Vector3.zero;
                smallMapObj[i].gameObject.transform.position = new Vector3(smallMapObj[0].gameObject.transform.position.x + 0.13f * (i % 6), smallMapObj[0].gameObject.transform.position.y - 0.215f * (i / 6),0);
            }
            smallMapObj[i].transform.parent = smallMapParent.transform;
            hasStarDisplay(i, smallMapObj[i].gameObject, i, 6);
            int flag = getMapStarCount(SceneMessage.sceneBigIndex-1, i);
            for (int j = 0; j < flag; j++)
            {
                smallMapObj[i].gameObject.GetComponent<SmallMapPrefab>().star[j].gameObject.active = true;
            }
            for (int j = flag; j < 3; j++)
            {
                smallMapObj[i].gameObject.GetComponent<SmallMapPrefab>().star[j].gameObject.active = false;
            }
            int currentFlag = 1 << i;
            if ((currentFlag & AchievementName.courtLock[SceneMessage.sceneBigIndex - 1]) != 0)
            smallMapObj[i].gameObject.GetComponent<SmallMapPrefab>().background.texture = smallMapBackground[SceneMessage.sceneBigIndex-1];
            else 
            smallMapObj[i].gameObject.GetComponent<SmallMapPrefab>().background.texture = smallMapBackground[4];
        }
    }
    /// <summary>
    /// Draws a tile's number label, built from number+1, at the tile's grid offset. When number is
    /// 10 or more, the label starts 0.006 further left.
    /// </summary>
    public void hasStarDisplay(int number, GameObject parent, int i, int lie)
    {
        string s = "," + (number + 1) + "";
        Vector3[] a = new Vector3[2];
        a[0] = new Vector3(0.145f, 0.717f, 3f);
        a[1] = new Vector3(0.139f, 0.717f, 3f);
        float off = 0.13f;//width
        float off2 = 0.215f;//height
        if (number >= 10)
        {
            modeMaster.commonUI.numDisplayFuncOptical(s, a[1] + new Vector3(i % lie * off, (-i / lie) * off2, 0f), parent,0.83f);
        }
        else
        {
            modeMaster.commonUI.numDisplayFuncOptical(s, a[0] + new Vector3(i % lie * off, (-i / lie) * off2, 0f), parent, 0.83f);
        }
    }

    public bool checkSmallMapCanCheck(int index)
    {
        int flag = 1 << index;
        if ((flag & AchievementName.courtLock[SceneMessage.sceneBigIndex - 1]) != 0)
            return true;
        return false;
    }
	//0,no star 1 one star ,2 two stars ,3 three stars
	public int getMapStarCount(int bigMapIndex, int smallMapIndex)
    {
		// Best counts for each big map are stored in three ints of bestBarInt, one per row of six
		// small maps, with four bits per map. With a standard bar of 4, a best of 3 gives 2 stars,
		// 4 gives 1, 5 gives 0, and 2 or less gives 3. A best of 0 means none is recorded and
		// yields 0 stars.
		int starCount=1;
        int bestBarCount=1;
        int times = 0;
        if(smallMapIndex<6){
            times= 0;  
        }else if(smallMapIndex<12){
            times=1;
        }else{
            times=2;
        }
        bestBarCount = AchievementName.bestBarInt[bigMapIndex*3+times];
        bestBarCount = parseBestBarCount(bestBarCount,smallMapIndex%6);
        if (bestBarCount == 0)
        {
            return 0;
        }
        if (SceneMessage.sceneStandardBar[bigMapIndex, smallMapIndex] < bestBarCount)
        {
            starCount = 0;
        }
        else if (SceneMessage.sceneStandardBar[bigMapIndex, smallMapIndex] == bestBarCount)
        {
            starCount = 1;
        }
        else if (SceneMessage.sceneStandardBar[bigMapIndex, smallMapIndex] == bestBarCount + 1)
        {
            starCount = 2;
        }
        else
        {
            starCount = 3;
        }
        return starCount;
	}
    /// <summary>
    /// Extracts the 4-bit field at position smallIndex: for smallIndex 1 and 0x0350 the mask is
    /// 0xF0, which leaves 5. The result ranges from 0 to 15.
    /// </summary>
    private int parseBestBarCount(int bestBarCount, int smallIndex)
    {
        int flag=15;
        int offSet = 4 * smallIndex;
        if (offSet < 0) offSet = 0;
        flag<<= offSet;
        flag &= bestBarCount;
        flag >>= offSet;
        return flag;

    }
    /// <summary>
    /// Returns true when the zero-based big-map index has its downloaded bit set in netLoadGame.
    /// </summary>
    public bool checkBigMapDownLoad(int index)
    {
        int flag = 1 << index;
        if ((AchievementName.netLoadGame & flag) != 0)
            return true;
        return false;
    }

    /// <summary>
    /// Shows the not-enough-stars tip. modeMaster is set to nouse while it is open, and any release
    /// outside its background closes it.
    /// </summary>
    public void tipStart()
    {
        n_cState = ChooseState.tip;
        modeMaster.setState(ModeMaster.ChooseState.nouse);
        unLoadTipsObj.SetActiveRecursively(true);
        foreach (Transform child in unLoadDesParent.GetComponentsInChildren<Transform>())
        {
            if (child.name.Contains("Game"))
                DestroyImmediate(child.gameObject);
        }
        string a = "tip:";

        modeMaster.commonUI.wordDisplay(a.ToUpper(), new Vector3(0.305f, 0.560f, 20), unLoadDesParent, "Setting");
        a = "you can get stars via";
        modeMaster.commonUI.wordDisplay(a.ToUpper(), new Vector3(0.335f, 0.510f, 20), unLoadDesParent, "Setting");
        a = "tourism and mini game!";
        modeMaster.commonUI.wordDisplay(a.ToUpper(), new Vector3(0.335f, 0.460f, 20), unLoadDesParent, "Setting");

        
    }
    public void tipEnd()
    {
        // Returns to the list with input enabled at once, with no delay.
        modeMaster.setState(ModeMaster.ChooseState.chooseBigMap);
        unLoadTipsObj.SetActiveRecursively(false);
        n_cState = ChooseState.chooseBigMap;
    }
   

    /// <summary>
    /// Opens the download confirmation. The text is split on '|', so each part goes on its own
    /// line, 0.055 below the previous one.
    /// </summary>
    public void loadMapStart()
    {
        n_cState = ChooseState.dialog;
        modeMaster.setState(ModeMaster.ChooseState.nouse);
        comfirmLoad.SetActiveRecursively(true);
         strDestroy();
        string s = "begin to download?";
        string[] sArr = s.Split('|');
        for (int i = 0; i < sArr.Length; i++)
            modeMaster.commonUI.wordDisplay(sArr[i].ToUpper(), new Vector3(0.343f, 0.57f - i * 0.055f, 15), comfirmLoad, "Setting");
    }

    /// <summary>
    /// Destroys the children of comfirmLoad whose name contains "Game", so the dialog text is drawn
    /// fresh each time.
    /// </summary>
    public void strDestroy()
    {
        foreach (Transform child in comfirmLoad.GetComponentsInChildren<Transform>())
        {
            if (child.name.Contains("Game"))
                DestroyImmediate(child.gameObject);
        }

    }

    /// <summary>
    /// Closes the download panel: loadMapAllObj's children are turned off, while loadMapAllObj
    /// itself and ProgressObj stay active.
    /// </summary>
    public void loadMapEnd()
    {
        strDestroy();
        modeMaster.setState(ModeMaster.ChooseState.chooseBigMap);
        loadMapAllObj.SetActiveRecursively(false);
        loadMapAllObj.active = true;
        ProgressObj.active = true;
    }

    /// <summary>
    /// Callback from a download, carrying its map number; reports from a download that is no longer
    /// current are ignored. When flag is set, the error is shown and a wait note is drawn.
    /// </summary>
    public void downLoadTipsStart(string s,int index,bool flag)
    {
        if (index != downLoadIndex)
            return;
        foreach (Transform child in progressTipsParent.GetComponentsInChildren<Transform>())
        {
            if (child.name.Contains("Game"))
                Destroy(child.gameObject);
        }
        if (flag)
        {
            Platform.showDownLoadError(s);
            modeMaster.commonUI.wordDisplay("please wait!".ToUpper(), new Vector3(0.45f, 0.395f, 16), progressTipsParent, "Setting", 0.7f, 1f);
        }
    }
    public void downLoadTipsEnd()
    {
        // Only the tip's words go; the parent stays for the next download's tips.
        foreach (Transform child in progressTipsParent.GetComponentsInChildren<Transform>())
        {
            if (child.name.Contains("Game"))
                Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// Starts downloading unMapIndex[loadMapIndex] through the SceneDownLoad on bigMapObj at that
    /// map's number, passing this object for callbacks; Update then polls its progress.
    /// </summary>
    public void loadMapStarting()
    {
        n_cState = ChooseState.loading;
        strDestroy();
        // sceneBigIndex is one-based, while downLoadIndex and the banner used are zero-based.
        SceneMessage.sceneBigIndex = unMapIndex[loadMapIndex] + 1;
        downLoadIndex = SceneMessage.sceneBigIndex - 1;
        bigMapObj[SceneMessage.sceneBigIndex - 1].GetComponent<SceneDownLoad>().startDownLoad(this, SceneMessage.sceneBigIndex - 1);
        sceneDownload = bigMapObj[SceneMessage.sceneBigIndex - 1].GetComponent<SceneDownLoad>();
        loadStartTime= Time.time;
        startProgress = 0;
        // The download has already reported back here, so the readout starts from the whole size.
            startProgress = 1;
        startTime = Time.time;
        destoryDownloadDetial();
        displayDownloadDetail();
        for (int i = 0; i < 9; i++)
            loadProgress[i].active = true;
    }

    private void destoryDownloadDetial()
    {
        foreach (Transform child in progressDetail.GetComponentsInChildren<Transform>())
        {
            if (child.name.Contains("Game"))
                DestroyImmediate(child.gameObject);
        }
    }
    /// <summary>
    /// Size readout: the total from GameData.mapQuailty times progress, rounded to one decimal. A
    /// total of 23.5 at progress 0.4 gives "9.4M / 23.5M ", and full progress shows the exact
    /// total.
    /// </summary>
    private void displayDownloadDetail()
    {
        float all = GameData.mapQuailty[unMapIndex[loadMapIndex]];
        float now = all * startProgress;
        now = float.Parse(now.ToString("#0.0"));
        if(startProgress==1)
            now = all;
        string s = now + "M / " + GameData.mapQuailty[unMapIndex[loadMapIndex]] + "M ";
        foreach (Transform child in progressDetail.GetComponentsInChildren<Transform>())
        {
            if (child.name.Contains("Game"))
                Destroy(child.gameObject);
        }
        modeMaster.commonUI.wordDisplay(s.ToUpper(), new Vector3(0.420f, 0.48f, 16), progressDetail, "Setting");
    }
    private void displayDownloadDetail(string s)
    {
        modeMaster.commonUI.wordDisplay(s.ToUpper(), new Vector3(0.420f, 0.48f, 16), progressDetail, "Setting");
    }
    /// <summary>
    /// Marks no download as current, so loadMapEnding and downLoadTipsStart drop any later reports.
    /// </summary>
    public void killLoadmap()
    {
        downLoadIndex = -1;
    }

    /// <summary>
    /// Called when a download finishes; the result goes to Platform.flurrySend before the stale
    /// check. Success sets and saves the map's netLoadGame bit, while failure replaces the size
    /// with "error". Either way only OK remains, and it leads back to a rebuilt list.
    /// </summary>
    public void loadMapEnding(bool isOk, int loadIndex)
    {
        Platform.flurrySend("download scene " + loadIndex + "  result :" + isOk);
        if (loadIndex != downLoadIndex)
            return;
        n_cState = ChooseState.loadingComfirm;

        if (isOk)
        {
            AchievementName.netLoadGame |= 1 << unMapIndex[loadMapIndex];
            FileStorage.setInt("netLoadGame", AchievementName.netLoadGame);
        }
        else
        {
            destoryDownloadDetial();
            displayDownloadDetail("error");
        }
        loadMapOkDisplay();
    }

    /// <summary>
    /// Switches to the finished layout: cancel off, OK on, tips cleared.
    /// </summary>
    public void loadMapOkDisplay()
    {
        cancel.active = false;
        ok.active = true;
        downLoadTipsEnd();
    }
    /// <summary>
    /// The opposite layout, for a running download: cancel on, OK off, with the progress frame and
    /// sign shown.
    /// </summary>
    public void loadMapStartDisplay()
    {
        cancel.active = true;
        ok.active = false;
        progressKuang.active = true;
        progressSign.active = true;

    }
    #endregion

    #endregion

}
