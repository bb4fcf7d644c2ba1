/*
 * Plays the game's sound effects, voices, music and ambience through AudioSource channels, each
 * the audio component of one injected GameObject. Callers pass a STATE_AUDIO_NAME to playSound,
 * which first rewrites muted names to NULL_VOICE based on the settings flags, then sets a clip,
 * loop flag and sometimes volume on one channel and plays it. Scene ambience is one looping main
 * clip plus two randomly delayed layers. Update polls the layer channels and schedules
 * playFit1Voice or playFit2Voice with Invoke, and those calls re-arm the flags so the cycle
 * repeats. Pause, stop and resume methods cancel those Invokes and set isPause or isFitEnvi, which
 * Update checks first.
 */
using System;
using UnityEngine;

//所有关于播放声音逻辑的代码都在这里
//其他脚本要播放声音，调用接口就可以了

public class CT_Audio : MonoBehaviour
{

    //宏定义
    private const int COUNTRY = 13;
    private const int STONE = 18;
    private const int HILL = 17;
    private const int AFRICA = 15;
    /// <summary>
    /// getNextTime returns WATER_FLOW, WIND_HILL, WIND_AFRICA and BIRD. These are plain ints that
    /// share names with STATE_AUDIO_NAME members, so inside this class an unqualified WATER_FLOW
    /// means the constant 3, not the enum member.
    /// </summary>
    private const int WATER_FLOW = 3;
    private const int WIND_HILL = 6;
    private const int WIND_AFRICA = 3;
    private const int BIRD = 3;
    /// <summary>
    /// Layer kinds 0 to 3. Each is both the value stored in fit1Index or fit2Index and the slot
    /// read from fitEnvir, so fitEnvir needs a clip in each of its four slots in this order; -1 in
    /// a layer index means that layer has no sound. WIND_AFRICA_AUDIO and WIND_AFRICA are both 3
    /// but play different roles.
    /// </summary>
    private const int WATER_AUDIO = 0;
    private const int BIRD_AUDIO = 1;
    private const int WIND_HILL_AUDIO = 2;
    private const int WIND_AFRICA_AUDIO = 3;

    //公开实例注入类
    public Camera mainCamera;
    /// <summary>
    /// Each OBJ_ field is used only through its audio component, as one playback channel. Giving a
    /// channel a new clip replaces whatever it was playing. This one carries the looping BACKGROUND
    /// music but also the one-shots BALL_FLY, CATCH_BALL, QTE and GAMEOVER, so any of those ends
    /// the music until BACKGROUND is requested again.
    /// </summary>
    public GameObject OBJ_background;
    public GameObject OBJ_GUI;
    public GameObject OBJ_OTHER_GUI;
    /// <summary>
    /// Carries the looping scene clip for all four scene names, plus WIN, FAILD and the looping
    /// COIN_INCREASE. A new request on this channel replaces the others, and stopCoin and
    /// stopEnvironment stop whichever of them is playing.
    /// </summary>
    public GameObject OBJ_environment;
    public GameObject OBJ_hit;
    public GameObject OBJ_Number;
    public GameObject OBJ_cheers;
    /// <summary>
    /// OBJ_FIT_environment and OBJ_FIT2_environment are the two ambient layer channels, filled by
    /// the kind in fit1Index and fit2Index. Update reads their isPlaying to decide when a layer may
    /// be scheduled again.
    /// </summary>
    public GameObject OBJ_FIT_environment;
    public GameObject OBJ_FIT2_environment;
    /// <summary>
    /// Only INTERVAL plays here. Awake does not reparent this object, unlike most channels.
    /// </summary>
    public GameObject OBJ_Interval;
    /// <summary>
    /// Plays the looping ENVIRONMENT clip. It is not reparented in Awake, and
    /// stopSound(ENVIRONMENT) and ALL_SOUND leave it running; resumePause restarts it when
    /// environmentPlaying is true.
    /// </summary>
    public GameObject OBJ_back_background;

    //1.GUI声音
    public AudioClip GUI_bigbutton_pressed;
    /// <summary>
    /// Inspector-assigned GUI clips. playSound plays most of them on OBJ_GUI; GUI_dialog and
    /// GUI_lottery_end_back go to OBJ_OTHER_GUI.
    /// </summary>
    public AudioClip GUI_normalbutton_pressed;
    public AudioClip GUI_smallbutton_pressed;
    public AudioClip GUI_interface_switch;
    public AudioClip GUI_dialog;
    public AudioClip GUI_lottery_end_back;
    public AudioClip GUI_lottery_reward_appear;
    public AudioClip GUI_Pause;
    public AudioClip GUI_Quit;
    public AudioClip GUI_Restart;
    public AudioClip GUI_Start;
    public AudioClip GUI_button_unpressed;

    //2.其他声音
    public AudioClip win;
    /// <summary>
    /// Inspector-assigned clips for gameplay events. Several sounds come from
    /// AudioUnload.audioManager instead of these fields: mainAudio, lotteryStartAudio,
    /// playGamingAudio, numberAddAudio and niceShotAudio.
    /// </summary>
    public AudioClip faild;
    public AudioClip ball_drop1;
    public AudioClip ball_drop2;
    public AudioClip swing_big_power;
    public AudioClip swing_small_power;
    public AudioClip hit_ball;
    public AudioClip water;
    public AudioClip staff;
    public AudioClip ballInter;
    public AudioClip startAppear;
    public AudioClip purchase;
    public AudioClip arrow;
    public AudioClip level_add;
    public AudioClip levelEd;
    public AudioClip gameOver;
    public AudioClip environment_background_1;
    public AudioClip coin_increase;
    public AudioClip hitBall_strike;
    public AudioClip hitBall_normal;
    public AudioClip hitBall_homerun;
    public AudioClip hitBall_crash;
    public AudioClip cheers_homerun_1;
    public AudioClip cheers_homerun_2;
    public AudioClip cheers_hit_1;
    public AudioClip cheers_hit_2;
    public AudioClip cheers_out_1;
    public AudioClip cheers_out_2;
    public AudioClip cheers_fail;
    public AudioClip ball_fly;
    public AudioClip score;
    public AudioClip catchball;
    public AudioClip qteStart;
    public AudioClip eachInterval;
    public AudioClip exchange;
    public AudioClip progress;

    //人物声音
    public AudioClip boy_sigh;
    /// <summary>
    /// Character voices all play on OBJ_cheers, the same channel as the crowd cheers, so a voice
    /// and a cheer cut each other off. peopleVoice picks the boy or girl set.
    /// </summary>
    public AudioClip girl_sigh;
    public AudioClip boy_sad;
    public AudioClip girl_sad;
    public AudioClip boy_happy;
    public AudioClip girl_happy;
    public AudioClip boy_welcome;
    public AudioClip boy_voice1;
    public AudioClip boy_voice2;
    public AudioClip girl_voice1;
    public AudioClip girl_voice2;
    public AudioClip boy_haha;
    public AudioClip girl_haha;
    public AudioClip boy_sayhello;
    public AudioClip girl_sayhello;

    //4.环境混合声音
    public AudioClip[] fitEnvir = new AudioClip[4];

    //避免频繁播放声音的辅助函数
    bool backgroundInvokeFlag = true;
    /// <summary>
    /// Arming flags for the two layers. While a flag is true, Update may schedule that layer once;
    /// Update clears it when it calls Invoke, and playFit1Voice or playFit2Voice set it again when
    /// the call fires. This keeps at most one Update-scheduled call per layer waiting.
    /// </summary>
    bool fit1InvokeFlag = true;
    bool fit2InvokeFlag = true;

    /// <summary>
    /// The bounce number last passed to dropGround. The BALL_DROP2 case reads it to scale the
    /// volume, and it keeps its value until the next dropGround call.
    /// </summary>
    int count;
    /// <summary>
    /// Parents most channel objects to the camera and moves them to its position, so they travel
    /// with it afterwards. Every field used here must be assigned in the Inspector, or Awake throws
    /// before any sound can play.
    /// </summary>
    private void Awake()
    {

        OBJ_background.transform.parent = mainCamera.transform;
        OBJ_background.transform.position = mainCamera.transform.position;

        OBJ_FIT_environment.transform.parent = mainCamera.transform;
        OBJ_FIT_environment.transform.parent = mainCamera.transform;

        OBJ_FIT2_environment.transform.parent = mainCamera.transform;
        OBJ_FIT2_environment.transform.parent = mainCamera.transform;

        OBJ_environment.transform.parent = mainCamera.transform;
        OBJ_environment.transform.position = mainCamera.transform.position;

        OBJ_OTHER_GUI.transform.parent = mainCamera.transform;
        OBJ_OTHER_GUI.transform.position = mainCamera.transform.position;

        OBJ_Number.transform.parent = mainCamera.transform;
        OBJ_Number.transform.position = mainCamera.transform.position;

        OBJ_hit.transform.parent = mainCamera.transform;
        OBJ_hit.transform.position = mainCamera.transform.position;

        OBJ_cheers.transform.parent = mainCamera.transform;
        OBJ_cheers.transform.position = mainCamera.transform.position;

        OBJ_GUI.transform.parent = mainCamera.transform;
        OBJ_GUI.transform.position = mainCamera.transform.position;

    }


    //说话声音
    public void peopleVoice(int index)
    {
        int index1 = GameData.getNowClothIndex();

        // Maps a mood index to a voice. nowSexIndex 0 or 1 selects the boy clip and any other
        // value the girl clip, except case 4, which always plays the boy welcome. Indexes outside
        // 0 to 6 match no case and play nothing.
        switch (index)
        {
            //高兴
            case 0:
                if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
                {
                    playSound(STATE_AUDIO_NAME.BOY_HAPPY);
                }
                else
                {
                    playSound(STATE_AUDIO_NAME.GIRL_HAPPY);
                }
                break;
            //难过，伤心
            case 1:
                if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
                {
                    playSound(STATE_AUDIO_NAME.BOY_SAD);
                }
                else
                {
                    playSound(STATE_AUDIO_NAME.GIRL_SAD);
                }
                break;
            //叹气
            case 2:
                if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
                {
                    playSound(STATE_AUDIO_NAME.BOY_SIGH);
                }
                else
                {
                    playSound(STATE_AUDIO_NAME.GIRL_SIGH);
                }
                break;
            //大笑
            case 3:
                if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
                {
                    playSound(STATE_AUDIO_NAME.BOY_HAHA);
                }
                else
                {
                    playSound(STATE_AUDIO_NAME.GIRL_HAHA);
                }
                break;
            //小孩惊喜
            case 4:
                playSound(STATE_AUDIO_NAME.BOY_WELCOME);
                break;
            //抚摸球棒(选择球棒)
            case 5:
                if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
                {
                    playSound(STATE_AUDIO_NAME.BOY_SAYHELLO);
                }
                else
                {
                    playSound(STATE_AUDIO_NAME.GIRL_SAYHELLO);
                }
                break;
            //待机声音
            case 6:
                //男性
                if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
                {
                    // The integer Random.Range excludes its maximum, so it returns 0 or 1 and each
                    // idle line has an even chance. Both idle-voice cases in playSound return
                    // early while OBJ_cheers is busy, so idle chatter never interrupts another
                    // voice or a cheer.
                    if (UnityEngine.Random.Range(0, 2) == 1)
                    {
                        playSound(STATE_AUDIO_NAME.BOY_VOICE1);
                    }
                    else
                    {
                        playSound(STATE_AUDIO_NAME.BOY_VOICE2);
                    }
                }
                //女性
                else
                {
                    if (UnityEngine.Random.Range(0, 2) == 1)
                    {
                        playSound(STATE_AUDIO_NAME.GIRL_VOICE1);
                    }
                    else
                    {
                        playSound(STATE_AUDIO_NAME.GIRL_VOICE2);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// GUI声音
    /// </summary>
    /// <param name="index">按钮类型(0小按钮,1普通按钮,2大按钮)</param>
    public void playGuiPressed(int index)
    {
        //小按钮
        if (index == 0)
        {
            // Any index other than 0, 1 or 2 falls through all three branches and plays nothing.
            playSound(STATE_AUDIO_NAME.GUI_SMALLBUTTON_PRESSED);
        }
        //普通按钮
        else if (index == 1)
        {
            playSound(STATE_AUDIO_NAME.GUI_NORMALBUTTON_PRESSED);
        }
        //大按钮
        else if (index == 2)
        {
            playSound(STATE_AUDIO_NAME.GUI_BIGBUTTON_PRESSED);
        }
    }

    /// <summary>
    /// The count is stored before playSound runs because the BALL_DROP2 case reads the field.
    /// Volume is 1 − 0.4 × count with a floor of 0.1. For example, count 0 gives 1.0, 1 gives 0.6,
    /// 2 gives about 0.2, and 3 gives −0.2, which is at or below 0, so the volume becomes 0.1.
    /// </summary>
    public void dropGround(int count)
    {
        this.count = count;
        playSound(STATE_AUDIO_NAME.BALL_DROP2);
    }

    /// <summary>
    /// Set by playEnvironment and cleared by stopMusice; while it is false, Update schedules no
    /// layers.
    /// </summary>
    bool isFitEnvi;
    /// <summary>
    /// Frame counter that Update uses to run its layer check only on some frames.
    /// </summary>
    int fixCount;
    int nextIndex;
    int toNextTime;

    //记录当前环境类型
    //补充环境类型
    //补充环境
    bool isEnvironment;
    bool isFit1;
    bool isFit2;
    int fitCount;
    int fitIndex1 = 0;
    int fitIndex2 = 0;
    float startEnvironmentTime;
    //播放大类
    public void playEnvironmentVoice()
    {
        // Clears backgroundInterval and re-arms backgroundInvokeFlag, which stopEnvironment
        // clears, then chooses the main loop from sceneBigIndex: 1 gives GERMANY, 2 AFRICA, 3
        // ENGLAND, and any other value STONE. In playSound all four play the same playGamingAudio
        // clip looping on OBJ_environment, and the settings filters treat them alike.
        backgroundInterval = 0f;
        backgroundInvokeFlag = true;

        if (SceneMessage.sceneBigIndex == 1)
        {
            playSound(STATE_AUDIO_NAME.GERMANY);
            return;
        }

        if (SceneMessage.sceneBigIndex == 2)
        {

            playSound(STATE_AUDIO_NAME.AFRICA);
            return;
        }

        if (SceneMessage.sceneBigIndex == 3)
        {


            playSound(STATE_AUDIO_NAME.ENGLAND);
            return;
        }

        //石头战场
        playSound(STATE_AUDIO_NAME.STONE);
    }

    //播放公共环境声音  决定播放环境1还是环境2
    public void playCommon(int fit1Index)
    {
        // -1 marks a layer with no sound and returns silently. Otherwise 0 is water, 1 bird, 2
        // hill wind and anything else Africa wind. The matching playSound case starts every layer
        // channel whose index holds that kind. playEnvironment never gives both layers the same
        // kind, so each call starts only its own channel.
        if (fit1Index == -1)
        {
            return;
        }

        if (fit1Index == WATER_AUDIO)
        {
            playSound(STATE_AUDIO_NAME.WATER_FLOW);
            return;
        }
        if (fit1Index == BIRD_AUDIO)
        {
            playSound(STATE_AUDIO_NAME.BIRD);
            return;
        }
        if (fit1Index == WIND_HILL_AUDIO)
        {
            playSound(STATE_AUDIO_NAME.WIND_HILL);
            return;
        }
        playSound(STATE_AUDIO_NAME.WIND_AF);

    }

    //播放小类1
    public void playFit1Voice()
    {
        // Invoke calls this by its string name from Update and resumeSound(ENVIRONMENT), so
        // renaming the method stops the layer from playing without a compile error. The flag is
        // re-armed before playing, so the first poll after the clip ends can schedule the next
        // play.
        fit1InvokeFlag = true;
        playCommon(fit1Index);

    }
    //播放小类2
    public void playFit2Voice()
    {
        fit2InvokeFlag = true;
        playCommon(fit2Index);
    }

    float backgroundInterval;
    float fit1Interval;
    float fit2Interval;
    int fit1Index;
    int fit2Index;
    float startFit1Time;
    float startFit2Time;

    /// <summary>
    /// Rolls a new ambience: the delays and kinds of both layers, whether the layers are armed, and
    /// then the main loop. Calling it again, as resumeMusice does, rerolls everything.
    /// </summary>
    public void playEnvironment()
    {

        backgroundInterval = 0;

        fit1Interval = UnityEngine.Random.Range(0f, 4f);
        fit2Interval = UnityEngine.Random.Range(0f, 10f);

        startFit1Time = UnityEngine.Random.Range(0f, 6f);
        startFit2Time = UnityEngine.Random.Range(0f, 10f);

        isFitEnvi = true;

        // When isDeleteAudio is true, both layer flags stay false and Update never schedules a
        // layer. The main loop still starts, because that filter mutes only the two lottery
        // sounds.
        if (!GameData.isDeleteAudio())
        {
            fit1InvokeFlag = true;
            fit2InvokeFlag = true;
        }
        else
        {
            fit1InvokeFlag = false;
            fit2InvokeFlag = false;
        }

        // The integer Range(0, 2) yields 0 or 1, a coin flip. On 0, layer 1 waits 8 to 14 s before
        // each play; on 1, it replays with no delay. Layer 2 does the same with 10 to 12 s. These
        // values replace the draws made a few lines above.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            fit1Interval = UnityEngine.Random.Range(8f, 14f);
        }
        else
        {
            fit1Interval = 0;
        }

        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            fit2Interval = UnityEngine.Random.Range(10f, 12f);
        }
        else
        {
            fit2Interval = 0;
        }

        // With water, layer 1 is always water, with its delay redrawn to 6 to 14 s. Layer 2 is
        // then either bird or hill wind in scenes 1 and 3, because Range(1, 3) returns 1 or 2;
        // Africa wind in scene 2; and bird in any other scene. Without water, scenes 1 and 3 get
        // bird plus hill wind, scene 2 only Africa wind, and other scenes only bird.
        if (GameData.isWater)
        {
            fit1Index = WATER_AUDIO;
            fit1Interval = UnityEngine.Random.Range(6f, 14f);

            if (SceneMessage.sceneBigIndex == 1)
            {
                fit2Index = UnityEngine.Random.Range(1, 3);
            }
            else if (SceneMessage.sceneBigIndex == 2)
            {
                fit2Index = WIND_AFRICA_AUDIO;
            }
            else if (SceneMessage.sceneBigIndex == 3)
            {
                fit2Index = UnityEngine.Random.Range(1, 3);
            }
            else
            {
                fit2Index = BIRD_AUDIO;
            }
        }
        else
        {
            if (SceneMessage.sceneBigIndex == 1)
            {
                //鸟叫
                fit1Index = BIRD_AUDIO;
                fit2Index = WIND_HILL_AUDIO;
            }
            else if (SceneMessage.sceneBigIndex == 2)
            {
                fit2Index = WIND_AFRICA_AUDIO;
                fit1Index = -1;
            }
            else if (SceneMessage.sceneBigIndex == 3)
            {
                //鸟叫
                fit1Index = BIRD_AUDIO;
                fit2Index = WIND_HILL_AUDIO;
            }
            else
            {
                fit1Index = -1;
                fit2Index = BIRD_AUDIO;

            }
        }


        // Only the main loop starts here. The layers begin on Update's next polls, because their
        // channels are idle and their flags are armed, and each first play waits for its delay.
        playEnvironmentVoice();

    }

    /// <summary>
    /// Maps a layer kind to a name as playCommon does, but has no -1 check, so -1 falls to WIND_AF.
    /// </summary>
    void playFitEn(int index)
    {
        if (index == WATER_AUDIO)
        {
            playSound(STATE_AUDIO_NAME.WATER_FLOW);
        }
        else if (index == BIRD_AUDIO)
        {
            playSound(STATE_AUDIO_NAME.BIRD);
        }
        else if (index == WIND_HILL_AUDIO)
        {
            playSound(STATE_AUDIO_NAME.WIND_HILL);
        }
        else
        {
            playSound(STATE_AUDIO_NAME.WIND_AF);
        }
    }

    //得到下一次延迟的时间
    int getNextTime(int index)
    {

        // Returns the per-kind constant: 3 for water, 3 for bird, 6 for hill wind, and 3 for any
        // other value, including -1.
        if (index == WATER_AUDIO)
        {
            return WATER_FLOW;
        }
        else if (index == BIRD_AUDIO)
        {
            //鸟叫
            return BIRD;
        }
        else if (index == WIND_HILL_AUDIO)
        {
            return WIND_HILL;
        }
        else
        {
            return WIND_AFRICA;
        }
    }

    //注销环境1播放
    public void stopEnvironment()
    {

        // Stops only the main-loop channel, clears backgroundInvokeFlag and zeroes both layer
        // delays. isFitEnvi stays true, so Update keeps scheduling layers, now with no wait
        // between plays.
        OBJ_environment.audio.Stop();

        backgroundInvokeFlag = false;

        fit1Interval = 0;
        fit2Interval = 0;
    }

    /// <summary>
    /// isPause is checked first, so after pauseSound(ENVIRONMENT) nothing is scheduled until
    /// resumeSound(ENVIRONMENT) clears it. isFitEnvi stays false until playEnvironment runs.
    /// </summary>
    void Update()
    {
        if (isPause)
        {
            return;
        }

        if (!isFitEnvi)
        {
            return;
        }


        // fixCount grows by two each frame, once here and once at the end, so the tested values
        // are 0, 2, 4, 6, 8, 10 and so on. Only 0, 10, 20 and so on are multiples of 5, so the
        // layer check runs every fifth frame.
        if (fixCount++ % 5 == 0)
        {


            // A layer is scheduled only when its channel is silent and its flag is armed. The
            // channel stays silent during the delay, so without clearing the flag here each later
            // poll would add another Invoke.
            if (!OBJ_FIT_environment.audio.isPlaying && fit1InvokeFlag)
            {
                fit1InvokeFlag = false;
                Invoke("playFit1Voice", fit1Interval);
            }

            if (!OBJ_FIT2_environment.audio.isPlaying && fit2InvokeFlag)
            {
                fit2InvokeFlag = false;
                Invoke("playFit2Voice", fit2Interval);
            }

        }

        fixCount++;
    }


    /// <summary>
    /// 暂停背景音和播放大类环境音小类1和小类2音
    /// </summary>
    public void stopMusice()
    {
        // Clearing isFitEnvi stops Update from scheduling new layers, and the layers already
        // scheduled are cancelled; resumeMusice schedules them anew. stopSound then stops the
        // music, the main loop and both layer channels.
        isFitEnvi = false;
        this.CancelInvoke("playFit1Voice");
        this.CancelInvoke("playFit2Voice");
        stopSound(STATE_AUDIO_NAME.ENVIRONMENT);
    }

    public void stopSound()
    {

    }

    /// <summary>
    /// Scene index 2 rebuilds the whole ambience through playEnvironment, with new random layers,
    /// which also sets isFitEnvi again after stopMusice. Any other scene restarts only the looping
    /// menu music.
    /// </summary>
    public void resumeMusice()
    {
        if (Application.loadedLevel == 2)
        {
            playEnvironment();
        }
        else
        {
            playSound(STATE_AUDIO_NAME.BACKGROUND);
        }

    }

    public void resumeSound()
    {

    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="soundType">播放声音的类型</param>
    public void playSound(STATE_AUDIO_NAME soundType)
    {
        // First filter: when isDeleteAudio is true, the two lottery sounds become NULL_VOICE. No
        // case of the final switch handles that name, so nothing plays.
        if (GameData.isDeleteAudio())
        {
            switch (soundType)
            {
                case STATE_AUDIO_NAME.GUI_LOTTERY_REWARD_APPEAR:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.GUI_LOTTERY_END_BACK:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
            }
        }

        // With the sound setting at 0, every name except nine becomes NULL_VOICE. The nine kept
        // names are the four scene loops, the four layer kinds and BACKGROUND.
        if (AchievementName.sound == 0)
        {
            switch (soundType)
            {
                case STATE_AUDIO_NAME.AFRICA:
                    break;
                case STATE_AUDIO_NAME.ENGLAND:
                    break;
                case STATE_AUDIO_NAME.GERMANY:
                    break;
                case STATE_AUDIO_NAME.STONE:
                    break;
                case STATE_AUDIO_NAME.WATER_FLOW:
                    break;
                case STATE_AUDIO_NAME.BIRD:
                    break;
                case STATE_AUDIO_NAME.WIND_AF:
                    break;
                case STATE_AUDIO_NAME.WIND_HILL:
                    break;
                case STATE_AUDIO_NAME.BACKGROUND:
                    break;
                default:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
            }
        }

        // With the music setting at 0, exactly those nine names are muted. The two settings
        // therefore split the names into separate groups; for example, sound 0 and music 1 leaves
        // only music and ambience audible, and both at 0 silence everything.
        if (AchievementName.music == 0)
        {
            switch (soundType)
            {
                case STATE_AUDIO_NAME.AFRICA:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.ENGLAND:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.GERMANY:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.STONE:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.WATER_FLOW:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.BIRD:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.WIND_AF:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.WIND_HILL:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.BACKGROUND:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
            }
        }


        // Master switch: when isSound is false, no channel changes, whatever the requested name.
        if (GameData.isSound)
        {

            switch (soundType)
            {
                case STATE_AUDIO_NAME.BACKGROUND:
                    // 0.4 is the only volume this file sets on OBJ_background. BALL_FLY,
                    // CATCH_BALL, QTE and GAMEOVER set no volume, so once BACKGROUND has played
                    // they also play at 0.4.
                    OBJ_background.audio.clip = AudioUnload.audioManager.mainAudio;
                    OBJ_background.audio.loop = true;
                    OBJ_background.audio.volume = 0.4f;
                    OBJ_background.audio.Play();
                    break;
                //GUI
                case STATE_AUDIO_NAME.GUI_BIGBUTTON_PRESSED:
                    // A repeat big-button press is dropped while that same clip is still playing,
                    // so fast taps do not keep restarting it.
                    if (OBJ_GUI.audio.isPlaying && OBJ_GUI.audio.clip.name == GUI_bigbutton_pressed.name)
                    {
                        return;
                    }
                    OBJ_GUI.audio.clip = GUI_bigbutton_pressed;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_NORMALBUTTON_PRESSED:
                    // The normal and small cases also compare with the big-button clip name, so
                    // they are dropped only while a big-button sound is playing.
                    if (OBJ_GUI.audio.isPlaying && OBJ_GUI.audio.clip.name == GUI_bigbutton_pressed.name)
                    {
                        return;
                    }
                    OBJ_GUI.audio.clip = GUI_normalbutton_pressed;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_SMALLBUTTON_PRESSED:
                    if (OBJ_GUI.audio.isPlaying && OBJ_GUI.audio.clip.name == GUI_bigbutton_pressed.name)
                    {
                        return;
                    }
                    OBJ_GUI.audio.clip = GUI_smallbutton_pressed;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_INTERFACE_SWITCH:
                    OBJ_GUI.audio.clip = GUI_interface_switch;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_DIOLOG:

                    OBJ_OTHER_GUI.audio.clip = GUI_dialog;
                    OBJ_OTHER_GUI.audio.loop = false;
                    OBJ_OTHER_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_LOTTERY_START:
                    // This case checks OBJ_GUI but plays on OBJ_OTHER_GUI, so the lottery start is
                    // dropped while any button sound is playing.
                    if (OBJ_GUI.audio.isPlaying)
                    {
                        return;
                    }

                    OBJ_OTHER_GUI.audio.clip = AudioUnload.audioManager.lotteryStartAudio;
                    OBJ_OTHER_GUI.audio.loop = false;
                    OBJ_OTHER_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_LOTTERY_END_BACK:
                    OBJ_OTHER_GUI.audio.clip = GUI_lottery_end_back;
                    OBJ_OTHER_GUI.audio.loop = false;
                    OBJ_OTHER_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_LOTTERY_REWARD_APPEAR:
                    OBJ_GUI.audio.clip = GUI_lottery_reward_appear;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                //其他声音
                case STATE_AUDIO_NAME.WIN:
                    OBJ_environment.audio.clip = win;
                    OBJ_environment.audio.loop = false;
                    OBJ_environment.audio.Play();
                    break;
                case STATE_AUDIO_NAME.FAILD:
                    OBJ_environment.audio.clip = faild;
                    OBJ_environment.audio.loop = false;
                    OBJ_environment.audio.Play();
                    break;
                case STATE_AUDIO_NAME.WATER_FLOW:
                    // Water plays at 0.4 and the other kinds at 1. Because each case sets volume
                    // on every play, a channel that switches kinds never keeps the previous level.
                    // Each layer case fills whichever layer channel holds its kind.
                    if (fit1Index == WATER_AUDIO)
                    {
                        //水流
                        OBJ_FIT_environment.audio.volume = 0.4f;
                        OBJ_FIT_environment.audio.clip = fitEnvir[WATER_AUDIO];
                        OBJ_FIT_environment.audio.loop = false;
                        OBJ_FIT_environment.audio.Play();
                    }
                    if (fit2Index == WATER_AUDIO)
                    {
                        //水流
                        OBJ_FIT2_environment.audio.volume = 0.4f;
                        OBJ_FIT2_environment.audio.clip = fitEnvir[WATER_AUDIO];
                        OBJ_FIT2_environment.audio.loop = false;
                        OBJ_FIT2_environment.audio.Play();
                    }

                    break;
                case STATE_AUDIO_NAME.BIRD:
                    if (fit1Index == BIRD_AUDIO)
                    {
                        //鸟
                        OBJ_FIT_environment.audio.volume = 1f;
                        OBJ_FIT_environment.audio.clip = fitEnvir[BIRD_AUDIO];
                        OBJ_FIT_environment.audio.loop = false;
                        OBJ_FIT_environment.audio.Play();

                    }

                    if (fit2Index == BIRD_AUDIO)
                    {
                        //鸟
                        OBJ_FIT2_environment.audio.volume = 1f;
                        OBJ_FIT2_environment.audio.clip = fitEnvir[BIRD_AUDIO];
                        OBJ_FIT2_environment.audio.loop = false;
                        OBJ_FIT2_environment.audio.Play();
                    }

                    break;
                case STATE_AUDIO_NAME.WIND_HILL:

                    if (fit1Index == WIND_HILL_AUDIO)
                    {
                        //风
                        OBJ_FIT_environment.audio.volume = 1f;
                        OBJ_FIT_environment.audio.clip = fitEnvir[WIND_HILL_AUDIO];
                        OBJ_FIT_environment.audio.loop = false;
                        OBJ_FIT_environment.audio.Play();

                    }

                    if (fit2Index == WIND_HILL_AUDIO)
                    {
                        //风
                        OBJ_FIT2_environment.audio.volume = 1f;
                        OBJ_FIT2_environment.audio.clip = fitEnvir[WIND_HILL_AUDIO];
                        OBJ_FIT2_environment.audio.loop = false;
                        OBJ_FIT2_environment.audio.Play();
                    }

                    break;
                case STATE_AUDIO_NAME.WIND_AF:
                    if (fit1Index == WIND_AFRICA_AUDIO)
                    {
                        //风
                        OBJ_FIT_environment.audio.volume = 1f;
                        OBJ_FIT_environment.audio.clip = fitEnvir[WIND_AFRICA_AUDIO];
                        OBJ_FIT_environment.audio.loop = false;
                        OBJ_FIT_environment.audio.Play();

                    }

                    if (fit2Index == WIND_AFRICA_AUDIO)
                    {
                        //风
                        OBJ_FIT2_environment.audio.volume = 1f;
                        OBJ_FIT2_environment.audio.clip = fitEnvir[WIND_AFRICA_AUDIO];
                        OBJ_FIT2_environment.audio.loop = false;
                        OBJ_FIT2_environment.audio.Play();
                    }

                    break;
                // All four scene names load the same looping clip; only the filters see the name.
                case STATE_AUDIO_NAME.AFRICA:
                    OBJ_environment.audio.clip = AudioUnload.audioManager.playGamingAudio;
                    OBJ_environment.audio.loop = true;
                    OBJ_environment.audio.Play();
                    break;
                case STATE_AUDIO_NAME.ENGLAND:
                    OBJ_environment.audio.clip = AudioUnload.audioManager.playGamingAudio;
                    OBJ_environment.audio.loop = true;
                    OBJ_environment.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GERMANY:
                    OBJ_environment.audio.clip = AudioUnload.audioManager.playGamingAudio;
                    OBJ_environment.audio.loop = true;
                    OBJ_environment.audio.Play();
                    break;
                case STATE_AUDIO_NAME.STONE:
                    OBJ_environment.audio.clip = AudioUnload.audioManager.playGamingAudio;
                    OBJ_environment.audio.loop = true;
                    OBJ_environment.audio.Play();
                    break;
                case STATE_AUDIO_NAME.HIT_BALL:
                    OBJ_hit.audio.volume = 1f;
                    OBJ_hit.audio.clip = hit_ball;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.BALL_INTER:
                    OBJ_hit.audio.volume = 1f;
                    OBJ_hit.audio.clip = ballInter;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.STAFF:
                    OBJ_hit.audio.volume = 1f;
                    OBJ_hit.audio.clip = staff;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.STAR_APPEAR:
                    OBJ_hit.audio.volume = 1f;
                    OBJ_hit.audio.clip = startAppear;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.DROP_WATER:
                    OBJ_hit.audio.volume = 1f;
                    OBJ_hit.audio.clip = water;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.BALL_DROP1:
                    OBJ_hit.audio.volume = 1f;
                    OBJ_hit.audio.clip = ball_drop1;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.BALL_DROP2:
                    OBJ_hit.audio.clip = ball_drop2;
                    OBJ_hit.audio.loop = false;

                    // Example from dropGround: count 2 gives 1 − 0.8, so about 0.2, which is above
                    // 0 and is used directly.
                    if (1 - count * 0.4f <= 0)
                    {
                        OBJ_hit.audio.volume = 0.1f;
                    }
                    else
                    {
                        OBJ_hit.audio.volume = 1 - count * 0.4f;
                    }

                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.SWING_BIG_POWER:
                    OBJ_hit.audio.volume = 1f;
                    OBJ_hit.audio.clip = swing_big_power;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.SWING_SMALL_POWER:
                    OBJ_hit.audio.volume = 1f;
                    OBJ_hit.audio.clip = swing_small_power;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                // Loops on OBJ_Number until stopSound(GUI_NUMBER_ADD) or ALL_SOUND. GUI_LEVEL_ADD
                // also loops on this channel, so stopping GUI_NUMBER_ADD stops it too.
                case STATE_AUDIO_NAME.GUI_NUMBER_ADD:
                    OBJ_Number.audio.clip = AudioUnload.audioManager.numberAddAudio;
                    OBJ_Number.audio.loop = true;
                    OBJ_Number.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_PURCHASE:
                    OBJ_OTHER_GUI.audio.clip = purchase;
                    OBJ_OTHER_GUI.audio.loop = false;
                    OBJ_OTHER_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_ARROW:
                    // GUI_ARROW and GUI_LEVELED are dropped while OBJ_OTHER_GUI is playing
                    // anything, so they never cut off a dialog, purchase or lottery sound on that
                    // channel.
                    if (OBJ_OTHER_GUI.audio.isPlaying)
                    {
                        return;
                    }
                    OBJ_OTHER_GUI.audio.clip = arrow;
                    OBJ_OTHER_GUI.audio.loop = false;
                    OBJ_OTHER_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.NICE_SHOT:
                    OBJ_cheers.audio.clip = AudioUnload.audioManager.niceShotAudio;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_LEVEL_ADD:

                    OBJ_Number.audio.clip = level_add;
                    OBJ_Number.audio.loop = true;
                    OBJ_Number.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_LEVELED:
                    if (OBJ_OTHER_GUI.audio.isPlaying)
                    {
                        return;
                    }
                    OBJ_OTHER_GUI.audio.clip = levelEd;
                    OBJ_OTHER_GUI.audio.loop = false;
                    OBJ_OTHER_GUI.audio.Play();
                    break;

                case STATE_AUDIO_NAME.BOY_HAHA:
                    OBJ_cheers.audio.clip = boy_haha;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;

                case STATE_AUDIO_NAME.BOY_HAPPY:
                    OBJ_cheers.audio.clip = boy_happy;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.BOY_SIGH:
                    OBJ_cheers.audio.clip = boy_sigh;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.BOY_SAD:
                    OBJ_cheers.audio.clip = boy_sad;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.BOY_WELCOME:
                    OBJ_cheers.audio.clip = boy_welcome;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;

                // Both idle voices are skipped while OBJ_cheers is busy, unlike the mood voices,
                // which replace whatever is playing.
                case STATE_AUDIO_NAME.BOY_VOICE1:
                    if (OBJ_cheers.audio.isPlaying)
                    {
                        return;
                    }

                    OBJ_cheers.audio.clip = boy_voice1;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;

                case STATE_AUDIO_NAME.BOY_VOICE2:
                    if (OBJ_cheers.audio.isPlaying)
                    {
                        return;
                    }

                    OBJ_cheers.audio.clip = boy_voice2;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.BOY_SAYHELLO:
                    OBJ_cheers.audio.clip = boy_sayhello;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;


                case STATE_AUDIO_NAME.GIRL_SIGH:
                    OBJ_cheers.audio.clip = girl_sigh;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GIRL_SAD:
                    OBJ_cheers.audio.clip = girl_sad;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;

                case STATE_AUDIO_NAME.GIRL_HAHA:
                    OBJ_cheers.audio.clip = girl_haha;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;

                case STATE_AUDIO_NAME.GIRL_HAPPY:
                    OBJ_cheers.audio.clip = girl_happy;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;

                case STATE_AUDIO_NAME.GIRL_VOICE2:
                    if (OBJ_cheers.audio.isPlaying)
                    {
                        return;
                    }
                    OBJ_cheers.audio.clip = girl_voice2;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GIRL_VOICE1:
                    if (OBJ_cheers.audio.isPlaying)
                    {
                        return;
                    }
                    OBJ_cheers.audio.clip = girl_voice1;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GIRL_SAYHELLO:
                    OBJ_cheers.audio.clip = girl_sayhello;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;




                case STATE_AUDIO_NAME.BALL_FLY:
                    OBJ_background.audio.clip = ball_fly;
                    OBJ_background.audio.loop = false;
                    OBJ_background.audio.Play();
                    break;
                case STATE_AUDIO_NAME.CATCH_BALL:
                    OBJ_background.audio.clip = catchball;
                    OBJ_background.audio.loop = false;
                    OBJ_background.audio.Play();
                    break;
                case STATE_AUDIO_NAME.QTE:
                    OBJ_background.audio.clip = qteStart;
                    OBJ_background.audio.loop = false;
                    OBJ_background.audio.Play();
                    break;
                case STATE_AUDIO_NAME.EXCHANGE:
                    OBJ_cheers.audio.clip = exchange;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.CHANGEPLAYER:
                    // The crowd clip plays at 0.4 volume and setEnvironment stops the channel 1.4 s
                    // later, so only the first 1.4 s is heard. The other cheers cases do not set
                    // volume, so this 0.4 stays on the channel for them.
                    OBJ_cheers.audio.Stop();

                    OBJ_cheers.audio.volume = 0.4f;
                    OBJ_cheers.audio.clip = cheers_hit_1;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    // setEnvironment is also found by its string name here.
                    Invoke("setEnvironment", 1.4f);
                    break;
                case STATE_AUDIO_NAME.GAMEOVER:
                    OBJ_background.audio.clip = gameOver;
                    OBJ_background.audio.loop = false;
                    OBJ_background.audio.Play();
                    break;
                case STATE_AUDIO_NAME.ENVIRONMENT:
                    // Loops on its own channel. stopSound(ENVIRONMENT) stops four other channels
                    // but not this one.
                    OBJ_back_background.audio.clip = environment_background_1;
                    OBJ_back_background.audio.loop = true;
                    OBJ_back_background.audio.Play();
                    break;
                case STATE_AUDIO_NAME.COIN_INCREASE:
                    // The loop replaces the scene loop on OBJ_environment and runs until stopCoin,
                    // stopEnvironment or a stop of ENVIRONMENT or ALL_SOUND.
                    OBJ_environment.audio.clip = coin_increase;
                    OBJ_environment.audio.loop = true;
                    OBJ_environment.audio.Play();
                    break;
                case STATE_AUDIO_NAME.SCORE:
                    OBJ_hit.audio.clip = score;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;

                case STATE_AUDIO_NAME.HIT_BALL_STRIKE:
                    // The four hit-result cases, SCORE and PROGRESS set no volume, so they play at
                    // whatever volume the last OBJ_hit case left. After BALL_DROP2 that can be as
                    // low as 0.1.
                    OBJ_hit.audio.Stop();
                    OBJ_hit.audio.clip = hitBall_strike;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.HIT_BALL_NORMAL:
                    OBJ_hit.audio.Stop();
                    OBJ_hit.audio.clip = hitBall_normal;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.HIT_BALL_HOMERUN:
                    OBJ_hit.audio.Stop();
                    OBJ_hit.audio.clip = hitBall_homerun;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.HIT_BALL_CRASH:
                    OBJ_hit.audio.Stop();
                    OBJ_hit.audio.clip = hitBall_crash;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;
                case STATE_AUDIO_NAME.PROGRESS:
                    OBJ_hit.audio.clip = progress;
                    OBJ_hit.audio.loop = false;
                    OBJ_hit.audio.Play();
                    break;


                // This channel is used only by INTERVAL, so its Stop and Play never cut off
                // another sound; ALL_SOUND does not stop it.
                case STATE_AUDIO_NAME.INTERVAL:

                    OBJ_Interval.audio.Stop();
                    OBJ_Interval.audio.clip = eachInterval;
                    OBJ_Interval.audio.loop = false;
                    OBJ_Interval.audio.Play();

                    break;


                case STATE_AUDIO_NAME.CHEERS_HIT:
                    OBJ_cheers.audio.clip = cheers_hit_2;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;

                case STATE_AUDIO_NAME.CHEERS_HOMERUN:
                    OBJ_cheers.audio.clip = cheers_homerun_2;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.CHEERS_CRASH:
                    OBJ_cheers.audio.clip = cheers_homerun_1;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.CHEERS_OUT:

                    // Random.value lies between 0 and 1, so each out cheer is picked about half
                    // the time.
                    if (UnityEngine.Random.value > 0.5f)
                    {
                        OBJ_cheers.audio.clip = cheers_out_1;
                    }
                    else
                    {
                        OBJ_cheers.audio.clip = cheers_out_2;
                    }
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.CHEERS_FAIL:
                    OBJ_cheers.audio.clip = cheers_fail;
                    OBJ_cheers.audio.loop = false;
                    OBJ_cheers.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_START:
                    OBJ_GUI.audio.clip = GUI_Start;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_PAUSE:
                    OBJ_GUI.audio.clip = GUI_Pause;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_RESTART:
                    OBJ_GUI.audio.clip = GUI_Restart;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_QUIT:
                    OBJ_GUI.audio.clip = GUI_Quit;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
                case STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED:
                    // Dropped while the same clip is still playing. GUI_BUTTON_CLICK below plays
                    // the same clip without this check.
                    if (OBJ_GUI.audio.isPlaying && OBJ_GUI.audio.clip.name == GUI_button_unpressed.name)
                    {
                        return;
                    }
                    else
                    {
                        OBJ_GUI.audio.clip = GUI_button_unpressed;
                        OBJ_GUI.audio.loop = false;
                        OBJ_GUI.audio.Play();
                    }
                    break;
                case STATE_AUDIO_NAME.GUI_BUTTON_CLICK:
                    OBJ_GUI.audio.clip = GUI_button_unpressed;
                    OBJ_GUI.audio.loop = false;
                    OBJ_GUI.audio.Play();
                    break;
            }
        }
    }

    /// <summary>
    /// Only ENVIRONMENT has an effect. Pausing the three ambience channels would not be enough on
    /// its own: pending layer Invokes are cancelled, and isPause stops Update from scheduling new
    /// ones. Other names do nothing.
    /// </summary>
    public void pauseSound(STATE_AUDIO_NAME soundType)
    {
        switch (soundType)
        {
            case STATE_AUDIO_NAME.ENVIRONMENT:
                OBJ_environment.audio.Pause();
                OBJ_FIT_environment.audio.Pause();
                OBJ_FIT2_environment.audio.Pause();

                this.CancelInvoke("playFit1Voice");
                this.CancelInvoke("playFit2Voice");
                isPause = true;
                break;
        }

    }



    /// <summary>
    /// Calls Play on the three ambience channels and schedules both layers directly with their
    /// current delays, without Update's flag check. A layer whose index is -1 does nothing when its
    /// call fires. Clearing isPause lets Update poll again.
    /// </summary>
    public void resumeSound(STATE_AUDIO_NAME soundType)
    {
        switch (soundType)
        {
            case STATE_AUDIO_NAME.ENVIRONMENT:
                OBJ_environment.audio.Play();
                OBJ_FIT_environment.audio.Play();
                OBJ_FIT2_environment.audio.Play();
                Invoke("playFit1Voice", fit1Interval);
                Invoke("playFit2Voice", fit2Interval);
                isPause = false;
                break;
        }
    }

    /// <summary>
    /// Each name stops a fixed set of channels. Names without a case, including most one-shots, do
    /// nothing.
    /// </summary>
    public void stopSound(STATE_AUDIO_NAME soundType)
    {
        switch (soundType)
        {
            case STATE_AUDIO_NAME.GUI_NUMBER_ADD:
                OBJ_Number.audio.Stop();
                break;
            case STATE_AUDIO_NAME.ENVIRONMENT:
                OBJ_background.audio.Stop();
                OBJ_environment.audio.Stop();
                OBJ_FIT_environment.audio.Stop();
                OBJ_FIT2_environment.audio.Stop();
                break;
            case STATE_AUDIO_NAME.BOY_SAYHELLO:
                OBJ_cheers.audio.Stop();
                break;
            case STATE_AUDIO_NAME.GIRL_SAYHELLO:
                OBJ_cheers.audio.Stop();
                break;
            // Stops nine channels. OBJ_back_background and OBJ_Interval are not among them, so the
            // ENVIRONMENT and INTERVAL sounds keep playing.
            case STATE_AUDIO_NAME.ALL_SOUND:
                OBJ_background.audio.Stop();
                OBJ_environment.audio.Stop();
                OBJ_FIT_environment.audio.Stop();
                OBJ_FIT2_environment.audio.Stop();
                OBJ_hit.audio.Stop();
                OBJ_cheers.audio.Stop();
                OBJ_GUI.audio.Stop();
                OBJ_OTHER_GUI.audio.Stop();
                OBJ_Number.audio.Stop();
                break;
            case STATE_AUDIO_NAME.BACKGROUND:
                OBJ_background.audio.Stop();
                break;
            case STATE_AUDIO_NAME.HIT_BALL:
                OBJ_hit.audio.Stop();
                break;
            case STATE_AUDIO_NAME.GUI_SOUND:
                OBJ_GUI.audio.Stop();
                break;

            case STATE_AUDIO_NAME.INTERVAL:
                OBJ_Interval.audio.Stop();
                break;

     
            case STATE_AUDIO_NAME.QTE:
                OBJ_background.audio.Stop();
                break;
            case STATE_AUDIO_NAME.PROGRESS:
                OBJ_hit.audio.Stop();
                break;

            case STATE_AUDIO_NAME.EXCHANGE:
                OBJ_cheers.audio.Stop();
                break;


        }
    }

    void setCheerStartEnd()
    {
        OBJ_cheers.audio.Stop();

    }

    void setEnvironment()
    {
        OBJ_cheers.audio.Stop();

    }

    /// <summary>
    /// OBJ_environment also carries the scene loop, WIN and FAILD, so this stops whichever of them
    /// is currently on the channel.
    /// </summary>
    public void stopCoin()
    {
        OBJ_environment.audio.Stop();
    }

    bool backgroundPlaying;
    bool environmentPlaying;
    bool hitPlaying;
    bool cheersPlaying;
    bool guiPlaying;
    /// <summary>
    /// Set by pauseSound(ENVIRONMENT) and cleared by resumeSound(ENVIRONMENT); Update returns at
    /// once while it is true.
    /// </summary>
    bool isPause;

    /// <summary>
    /// Calls Play on each channel whose flag is true. environmentPlaying restarts
    /// OBJ_back_background, not OBJ_environment.
    /// </summary>
    public void resumePause()
    {
        if (backgroundPlaying)
        {
            OBJ_background.audio.Play();
        }

        if (environmentPlaying)
        {
            OBJ_back_background.audio.Play();
        }

        if (hitPlaying)
        {
            OBJ_hit.audio.Play();
        }

        if (cheersPlaying)
        {
            OBJ_cheers.audio.Play();
        }

        if (guiPlaying)
        {
            OBJ_GUI.audio.Play();
        }
    }

}
