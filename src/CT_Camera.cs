/*
 * Drives the game's main camera through a state machine. Public methods called by the game set
 * n_cState and seed start and end positions and times. Update then moves the camera for the
 * current state each frame, and LateUpdate aims it, usually at the ball or the goal. Several
 * states hand motion to an Animation on cameraParent: the object is reparented under the player or
 * the scene root to play a named clip, then put back under mainParent once the clip stops. The
 * interpolation states share lerpStartPosition, lerpEndPosition and lerpStartTime, so starting a
 * new interpolation replaces the previous one. Ground clearance is kept by casting a ray straight
 * down from above the camera and lifting the camera when terrain is too close.
 */
using UnityEngine;

public class CT_Camera : MonoBehaviour
{
    /**
     * 相机的状态
     */
    private CameraState n_cState;
    /**
     * 线性插值
     * - 保存完成后的开始位置
     */
    private Vector3 lerpStartPosition = new Vector3();
    /**
     * 线性插值
     * - 保存完成后的结束位置
     */
    private Vector3 lerpEndPosition = new Vector3();
    /** 线性插值开始时间 */
    private float lerpStartTime;

    /** 第二个插值需要的变量 */
    private Vector3 startLookMapPosition = new Vector3();
    /// <summary>
    /// End point and start time of the endLookMap interpolation; endLookMap sets both and the
    /// endLookMap case in Update reads them.
    /// </summary>
    private Vector3 endLookMapPosition = new Vector3();
    private float lookMapTime;

    /**
     * 第一个插值出来的一个基变量，我用这个变量来觉得摄像头水平移动的限度
     * - 作用只是单纯的帮摄像头进入lookMap状态时的水平移动，调节摄像头的移动和位置的归一
     */
    private Vector3 moveTmpVec = new Vector3();
    
    /**
     * 在调用 lookAtMap （方向为左右）的时候改变的值
     * - 方向改变时重置为 0.14f
     * - 当连续调用时，会加上 0.0016f
     * - 在所有游戏逻辑中会重新设置
     */
    private float startMoveRigi;

    /**
     * 在调用 lookAtMap （方向为上下）的时候改变的值
     * - 方向改变时重置为 0.027f
     * - 当连续调用时，会加上 0.00144f
     * - 在所有游戏逻辑中会重新设置
     */
    private float startChangeDir;

    /** 在改变移动的过程中保存上一次改变的方向 */
    private int oldDirection = 0;
    
    /** 保存示例的速度 */
    private Vector3 oldVel = new Vector3();

    ////////////////////////////////////////////////////////////////
    /** 看球状态的时候的索引 */
    private int lookAtStageIndex;

    /** 来回摄像头中移动的距离 */
    private float moveCameraTime;

    /** 移动的距离 */
    private Vector3 deltaMove = new Vector3();

    /** 保存任务可能要使用的中间变量 */
    private Vector3 tmp = new Vector3();
    /** 球的高度 */
    private Vector3 ballHighPosition = new Vector3();

    ////////////////////////////////////////////////////////////
    /**
     * 开始界面的中间位置
     * - 就是一个 gameObject 赋值而已
     */
    public GameObject m_cameraAround;
    public GameObject m_travelMap;

    private Vector3 ballVel = new Vector3();

    /// <summary>
    /// Used only by changeDirection: width is the horizontal distance from the base point behind
    /// the ball, height is the camera's height above ct_start, and dis pushes the base point that
    /// far beyond ct_start on the side away from the player.
    /// </summary>
    public float height = 1.3f;
    public float width = 4f;
    public float dis = 0.15f;
    public Transform prepareTransform;

    private float groundHigh;
    public CT_Start ct_start;
    public CT_Goal ct_goal;
    public CT_Ball ct_ball;
    public CT_Game ct_game;
    public CT_Player ct_player;
    public SceneBuild sceneBuild;
    public CT_ChangeCue ct_changeCue;
    public DeflectAngleInfo deflectAngleInfo;

    //////////////////////////////////////////////////////////////////
    /** 是否应该转向球 */
    private bool lookAtFlag = false;

    /// <summary>
    /// dropGround sets dropTime and dropFlag when the ball lands, and hitBall clears dropFlag. With
    /// stage index 10, the lookAtBallStage2 case gives up waiting 5 seconds after landing even if
    /// the ball is still moving.
    /// </summary>
    private float dropTime;
    private bool dropFlag;

    /** 是否是新的lerpAnimation */
    private bool newLerpFlag = false;

    /** 是否应该更改摄像头 */
    private bool cameraFlag = false;
    /** 摄像头两侧的距离速度 */
    private float cameraSide;
    /// <summary>
    /// Set when putHit is called a second time; traceBallRoll holds still for 0.5 s after it before
    /// easing toward the ball.
    /// </summary>
    private float traceTimeStart;

    public GameObject niceshotParent;
    public GameObject cameraParent;
    public GameObject mainParent;

    private float niceShotTime;
    private Vector3 startVec;
    private bool niceshotFlag;

    /// <summary>
    /// Each state picks one case in Update (placement) and one in LateUpdate (aim). States without
    /// a case there, such as prepare, put, over, wait, changeDir, ballDropHole and newLerp, leave
    /// that step untouched, so the camera holds its last pose. lookAtBallStage4 is aimed in
    /// LateUpdate but never moved in Update.
    /// </summary>
    public enum CameraState
    {
        /** 正确的入洞动画 */
        niceShot,

        wait,

        /** 开始界面 */
        startGame,

        /** 进场之前显示的场景 */
        cameraPrepare,

        /** 地图的移动的动画 */
        travelMap,

        /** 观察期 */
        prepare,

        /** 普通的线性插值过程 */
        lerp,

        /** 专门为lookAtGoal设计的插值 */
        newLerp,

        /** 观察金色箭头和球洞的过程摄像头动画 */
        lookMap,

        /** 观察金色箭头和球洞的结束摄像头动画 */
        endLookMap,

        /** 进场第一个动画 */
        lookAtBallStage1,

        /** 进场第二个动画 */
        lookAtBallStage2,

        /** 进场第四个动画 */
        lookAtBallStage4,

        /** 进场第五个动画 */
        lookAtBallStage5,

        /** 过程中用来视角转换到球洞中心的插值动画 */
        lookAtGoal,

        /** 放置的动画 */
        put,

        /** 放置时候显示地图，让自己调节角度 */
        putLookAtMap1,

        /** 放置时候显示地图，让自己调节到可以放置的角度 */
        putLookAtMap2,

        /** 结果显示动画 */
        result,

        /** 结束 */
        over,

        /** 开球动画 */
        autoPutHit,

        /** 改变方向 */
        changeDir,

        /** 一杆进洞动画 */
        putHit,

        /** 结果显示的动画 - 入洞或者出界 */
        ballDropHole,

        /** 在球动起来前的短暂摄像动画 */
        traceBallRoll,

        sad
    };

    void Update ()
    {
        switch (n_cState)
        {
            case CameraState.startGame:
                // Orbits m_cameraAround about the world up axis at 12 degrees per second, so a
                // full turn takes 30 s; LateUpdate keeps the camera facing the same centre.
                this.transform.RotateAround(m_cameraAround.transform.position, Vector3.up, 12 * Time.deltaTime);
                break;
            case CameraState.travelMap:
                // The clip started in travelMap uses WrapMode.Once, so it stops by itself. This
                // check then repeats every frame until n_cState leaves travelMap. Play mode 5 goes
                // to airDrop and every other mode to enterCourt.
                if (!cameraParent.animation.isPlaying)
                {
                    if (GameData.PLAY_MODE != 5)
                    {
                        ct_game.enterCourt();
                    }
                    else
                    {
                        ct_game.airDrop();  
                    }
                }
                break;
            case CameraState.cameraPrepare:
                if (!cameraParent.animation.isPlaying)
                {
                    // Once the greeting clip ends, cameraParent goes back under mainParent; this
                    // reparent repeats each frame while the state stays cameraPrepare.
                    cameraParent.transform.parent = mainParent.transform;
                }
                break;
            /** 能动的线性插值 */
            case CameraState.lerp:
                // Vector3.Lerp clamps t to 0..1, so with factor 1.5 the move completes 2/3 s after
                // lerpStartTime. For example, 0.4 s in gives t = 0.6.
                transform.position = Vector3.Lerp(lerpStartPosition, lerpEndPosition, 1.5f * (Time.time - lerpStartTime));
                getCameraRightPosition();
                break;
            /** 能动的线性插值 */
            case CameraState.endLookMap:
                // Factor 1 means this move takes exactly one second from lookMapTime, after which
                // the camera rests on endLookMapPosition.
                transform.position = Vector3.Lerp(startLookMapPosition, endLookMapPosition, Time.time - lookMapTime);

                getCameraRightPosition();
                break;

            case CameraState.lookMap:
                // In lookMap the position is changed only by lookAtMap calls; each frame just
                // keeps the camera at least 6 units above the ground.
                getCameraRightPosition();
                break;

                /** 视角在第一排箭头上 面 */
            case CameraState.lookAtBallStage1:
                // moveCameraTime is the time the ball needs to reach the top of its flight (set in
                // hitBall), so the switch happens at 80% of it. For example, an upward speed of
                // 9.81 with gravity -9.81 gives 1 s, so the switch comes after 0.8 s.
                // lookAtBallAnimation changes the state, so this branch fires once.
                if ((Time.time - lerpStartTime) > moveCameraTime * 0.8f)
                {
                    niceshotFlag = false;
                    animation.Stop();
                    lookAtBallAnimation(lookAtStageIndex);
                }
                break;

                /** 视角在向球洞看球的位置 */
            case CameraState.lookAtBallStage2:
                // Index 10 keeps the fixed spot placed by lookAtBallAnimation6 until the ball
                // stops or 5 s have passed since landing. Index 5 re-places the camera beside the
                // ball every frame. Both hand over to lookAtGoal through lerpToStatic.
                if (lookAtStageIndex == 10)
                {
                    if (GameData.ballStop || ((Time.time - dropTime) > 5 && dropFlag))
                    {
                        lerpToStatic();
                    }
                }
                else if (lookAtStageIndex == 5)
                {
                    if (GameData.ballStop)
                    {
                        lerpToStatic();
                    }
                    else
                    {
                        lookAtBallAnimation8();
                    }
                }
                // A smaller clearance of 0.7 lets this chase view stay low near the ball.
                getCameraRightPosition(0.7f);
                break;

            case CameraState.lookAtBallStage5:
                // Reached through dropGround for stage index 5 after landing: the camera chases
                // the rolling ball with lookAtBallAnimation7 until it stops, then eases into the
                // resting view.
                if (GameData.ballStop)
                {
                    lerpToStatic();
                }
                else
                {
                    lookAtBallAnimation7();
                }
                getCameraRightPosition(0.7f);
                break;

                /** 视角在向球洞看球的位置 */
            case CameraState.lookAtGoal:
                // Without the flag, each frame closes a deltaTime*0.5 fraction of the remaining
                // gap, so the approach slows as it nears the target. With the flag, newLerp swings
                // the camera along a half circle and the clamped t finishes it 2.5 s after
                // lerpStartTime.
                if (!newLerpFlag)
                {
                    transform.position = Vector3.Lerp(transform.position, lerpEndPosition, Time.deltaTime * 0.5f); // 将摄像头的位置移到球的正面
                }
                else
                {
                    transform.position = newLerp(lerpStartPosition, lerpEndPosition, Mathf.Clamp01(0.4f * (Time.time - lerpStartTime)));
                }
                getCameraRightPosition(0.7f);
                break;

            /** 进场地图调节变化的动画 */
            case CameraState.putLookAtMap1:
                // Factor 1.2 finishes this move in about 0.83 s.
                transform.position = Vector3.Lerp(lerpStartPosition, lerpEndPosition, 1.2f * (Time.time - lerpStartTime));
                break;

            /** 进场地图调节变化的动画 */
            case CameraState.putLookAtMap2:
                // Factor 1 finishes this move in one second.
                transform.position = Vector3.Lerp(lerpStartPosition, lerpEndPosition, (Time.time - lerpStartTime));
                break;

                /** 跟随球的一个摄像头位置的过度动作 */
            case CameraState.traceBallRoll:
                // After a 0.5 s pause, the camera eases toward the point 3 units from the ball on
                // the line from the ball to the camera. This keeps it trailing at about that
                // distance while LateUpdate keeps the ball in view.
                if ((Time.time - traceTimeStart) > 0.5f)
                {
                    transform.position = Vector3.Lerp(transform.position, ct_ball.ball.transform.position - ((ct_ball.ball.transform.position - transform.position).normalized * 3), Time.deltaTime * 1f);
                }
                break;

            case CameraState.niceShot:
                if (!cameraParent.animation.isPlaying)
                {
                    cameraParent.transform.parent = mainParent.transform;
                }
                break;
            case CameraState.sad:
                // The ground clearance of 0.4 is enforced both while the sad clip plays and after
                // it.
                getCameraRightPosition(0.4f);
                if (!cameraParent.animation.isPlaying)
                {
                    cameraParent.transform.parent = mainParent.transform;
                }
                break;
        }
    }

    /// <summary>
    /// Runs after every Update, so the camera is aimed from its final position for the frame.
    /// States that are not listed keep whatever rotation they already have.
    /// </summary>
    void LateUpdate()
    {
        switch (n_cState)
        {
            case CameraState.startGame:
                transform.LookAt(m_cameraAround.transform);
                break;
            case CameraState.cameraPrepare:

                break;
            case CameraState.lerp:
                transform.LookAt(ct_goal.transform);
                break;

            case CameraState.lookMap:
                transform.LookAt(ct_goal.transform);
                break;

            case CameraState.endLookMap:
                transform.LookAt(ct_goal.transform);
                break;

                /** 视角转化为球的正面 */
            case CameraState.lookAtBallStage1:
                // The ball is tracked here only when hitCount is 1; on later shots the camera
                // keeps its current rotation during stage 1.
                if (ct_ball.ct_score.hitCount == 1)
                {
                    transform.LookAt(ct_ball.ball.transform);
                }
                break;
                /** 将视角转化为向球洞的球的正面 */
            case CameraState.lookAtBallStage2:

                transform.LookAt(new Vector3(ct_ball.ball.transform.position.x,
                                             ct_ball.ball.transform.position.y,
                                             ct_ball.ball.transform.position.z));

                break;

            case CameraState.niceShot:

                break;

            case CameraState.lookAtBallStage4:
                transform.LookAt(new Vector3(ct_ball.ball.transform.position.x,
                                             ct_ball.ball.transform.position.y,
                                             ct_ball.ball.transform.position.z));
                break;

                /** 将视角转化为向球洞的球的正面 */
            case CameraState.lookAtBallStage5:
                transform.LookAt(new Vector3(ct_ball.ball.transform.position.x,
                                             ct_ball.ball.transform.position.y,
                                             ct_ball.ball.transform.position.z));
                break;

            case CameraState.lookAtGoal:
                transform.LookAt(new Vector3(ct_ball.ball.transform.position.x,
                                              ct_ball.ball.transform.position.y,
                                              ct_ball.ball.transform.position.z));

                break;

            case CameraState.putLookAtMap1:
                transform.LookAt(ct_ball.ball.transform);
                break;

            case CameraState.putLookAtMap2:
                // Aims at the midpoint between the goal and ct_start, the same pair putLookMap2
                // uses to place the overhead view.
                transform.LookAt(ct_goal.goalTran.transform.position * 0.5f + ct_start.transform.position * 0.5f);
                break;

            case CameraState.result:
                break;

            case CameraState.putHit:
                transform.LookAt(ct_ball.ball.transform);
                break;

            case CameraState.traceBallRoll:
                transform.LookAt(ct_ball.ball.transform);

                break;

            case CameraState.autoPutHit:
                transform.LookAt(ct_ball.ball.transform);
                break;
        }
    }

    /**
     * 游戏的开始界面
     * - 将摄像头的位置固定到中心点的位置
     * - 修改自己的状态为 NState.startGame
     */
    public void startGame()
    {
        // Fixed starting spot at z = -5, level with m_cameraAround; from here Update orbits the
        // camera around that object.
        n_cState = CameraState.startGame;
        transform.position = new Vector3(0, m_cameraAround.transform.position.y, -5);
    }

    /**
     * 开始游戏后的地图变化的摄像头的动画
     * - 修改自己的状态为 NState.travelMap
     */
    public void travelMap()
    {
        n_cState = CameraState.travelMap;
        // resumeAnimation resets cameraParent and the camera before the reparent, so the clip
        // starts from the same pose each time.
        resumeAnimation();
        cameraParent.transform.parent = sceneBuild.root.transform;
        // Play once, so the clip stops by itself; the travelMap case in Update waits for exactly
        // that.
        cameraParent.animation.wrapMode = WrapMode.Once;
        // The clip name joins the two scene indices with an underscore; indices 2 and 3 give the
        // clip "2_3".
        cameraParent.animation.Play(string.Empty + SceneMessage.sceneBigIndex + "_" + SceneMessage.sceneSmallIndex);
    }

    /**
     * 显示给玩家的第一个控制界面的动画
     * - 1 - 得到数据
     * - 2 - 将摄像头放在玩家身后
     * - 3 - 判断性别，根据性别播放相应的动画
     * - 4 - 将自己的状态设置为 NState.cameraPrepare
     */
    public void cameraPrepare()
    {
        // Sex index 0 or 1 plays the boy greeting at 2.2 times speed; any other index plays the
        // girl greeting at half speed.
        animation.Stop();
        resumeAnimation();
        cameraParent.transform.parent = ct_player.player.transform;
        if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
        {
            cameraParent.animation["boySayHello"].speed = 2.2f;
            cameraParent.animation.Play("boySayHello");
        }
        else
        {
            cameraParent.animation["girlSayHello"].speed = 0.5f;
            cameraParent.animation.Play("girlSayHello");
        }
        n_cState = CameraState.cameraPrepare;
    }

    
    /** 选择左方向 */
    public void putHitChangeDirectionLeft(float angle)
    {
        // 左
        this.transform.RotateAround(ct_start.transform.position, Vector3.up, angle);
    }

    /** 选择右方向 */
    public void putHitChangeDirectionRight(float angle)
    {
        // 右
        this.transform.RotateAround(ct_start.transform.position, Vector3.up, -angle);
    }

    /** 在进入准备状态打击	的时候利用此方法旋转一定的角度 */
    public void changeDirectionLeft(float angle)
    {
        // Both directional variants rebuild the view through changeDirection, which places the
        // camera from the current deflection instead of rotating it by a step.
        changeDirection();
    }

    /** 在进入准备状态打击	的时候利用此方法旋转一定的角度 */
    public void changeDirectionRight(float angle)
    {
        changeDirection();
    }

    /// <summary>
    /// Places the camera behind the ball for aiming. It stops any clip, switches to prepare, turns
    /// ct_start toward the goal, and positions and aims the camera from that frame. If terrain is
    /// too close, it falls back to a spot behind the ball away from the player.
    /// </summary>
    public void changeDirection()
    {
        /** 当直接拨动方向键来改变方向的时候，在更新 changeDirection 的同时要改变摄像头的动画播放状态 */
        resumeCamera();
        n_cState = CameraState.prepare;
        animation.Stop();
        // Turning ct_start toward the goal makes its forward and right vectors the aiming frame
        // used below.
        ct_start.gameObject.transform.LookAt(ct_goal.transform);

        // The direction is built from deflectAngleInfo's K and B values, then flattened to the XZ
        // plane and scaled to width. If getK() gave 1 and getB() gave 0, the camera would sit
        // width (4) units straight behind ct_start, away from the goal.
        Vector3 vec = -deflectAngleInfo.getK() * ct_start.transform.forward + deflectAngleInfo.getB() * ct_start.transform.right;
        Vector2 tmpVec = new Vector2(vec.x, vec.z);
        tmpVec.Normalize();

        tmpVec *= width;

        // The base point is dis units past ct_start on the side away from the player. Its y is
        // zeroed so that only height sets the camera's altitude.
        Vector3 tmp = (ct_start.transform.position - ct_player.player.transform.position).normalized * dis + ct_start.transform.position;
        tmp = new Vector3(tmp.x, 0, tmp.z);

        transform.position = new Vector3(tmpVec.x + tmp.x, height + ct_start.transform.position.y, tmpVec.y + tmp.z);

        // The look target is one unit along the direction from the camera through ct_start and one
        // unit above it, so the view tilts slightly down past the ball.
        vec = -(transform.position - ct_start.transform.position).normalized;
        vec = ct_start.transform.position + new Vector3(vec.x, 1, vec.z);
        transform.LookAt(vec);

        // The ray starts 100 units above the camera and points down. The fallback runs when the
        // camera would be less than 0.65 above the ground: it moves 3.2 units past ct_start away
        // from the player, then is pushed to 0.3 above the hit if still too low.
        RaycastHit hit;
        Vector3 ray = new Vector3(transform.position.x, transform.position.y + 100, transform.position.z);

        if (Physics.Raycast(ray, Vector3.down, out hit))
        {
            if (hit.point.y + 0.65f > transform.position.y)
            {
                tmp = (ct_start.transform.position - ct_player.player.transform.position).normalized * 3.2f + ct_start.transform.position;
                tmp = new Vector3(tmp.x, 0, tmp.z);

                transform.position = new Vector3(tmp.x, height + ct_start.transform.position.y, tmp.z);

                ray = new Vector3(transform.position.x, transform.position.y + 100, transform.position.z);
                if (Physics.Raycast(ray, Vector3.down, out hit))
                {
                    if (hit.point.y + 0.3f > transform.position.y)
                    {
                        transform.position = hit.point + new Vector3(0, 0.3f, 0);
                    }
                }
                transform.LookAt(ct_start.transform.position + new Vector3(0, 0.6f, 0));
            }            
        }
    }

    /// <summary>
    /// Stops any clip and puts cameraParent back under mainParent, so the camera is no longer moved
    /// by an animation.
    /// </summary>
    public void resumeCamera()
    {
        cameraParent.animation.Stop();
        cameraParent.transform.parent = mainParent.transform;
    }

    /// <summary>
    /// Clearing oldDirection makes the next lookAtMap call treat its direction as new, which resets
    /// the step size.
    /// </summary>
    public void setOldDirection()
    {
        oldDirection = 0;
    }

    /**
     * 显示地图的动画
     * - 根据参数，设置摄像头移动的距离
     * - 根据参数改变摄像头的位置
     */
    public void lookAtMap(int direction)
    {
        // Holding the same direction speeds the motion up. Sliding (1, 2) starts at 0.14 per call,
        // grows by 0.0016 per call and is capped at 0.2 after 38 repeats. Rotation (3, 4) starts
        // at 0.027 degrees and grows by 0.00144 up to 0.18, reached after 107 repeats.
        n_cState = CameraState.lookMap;
        if (direction == 1 || direction == 2)
        {
            if (oldDirection != direction)
            {
                oldDirection = direction;
                startMoveRigi = 0.14f;
                // moveTmpVec is a struct, so this takes ct_goal's value only when the direction
                // changes; the step vector stays fixed during a run of repeats.
                moveTmpVec = ct_goal.moveTmpVec;
            }
            else
            {
                startMoveRigi += 0.0016f;
                if (startMoveRigi > 0.2f)
                {
                    startMoveRigi = 0.2f;
                }
            }
        }
        else
        {
            // Any direction other than 1 or 2 lands here, but only 3 and 4 have a case in the
            // switch below; other values only reset the rotation speed.
            if (oldDirection != direction)
            {
                oldDirection = direction;
                GameData.changeDir = 0.027f;
                startChangeDir = GameData.changeDir;
            }
            else
            {
                GameData.changeDir += 0.00144f;
                if (GameData.changeDir > 0.18f)
                {
                    GameData.changeDir = 0.18f;
                }
                startChangeDir = GameData.changeDir;
            }
        }
        switch (direction)
        {
            case 1:
                transform.position += new Vector3(moveTmpVec.x * startMoveRigi, 0, moveTmpVec.z * startMoveRigi);  // 左移动
                // Sliding moves only x and z, so the camera's height is unchanged.
                // ct_goal.dynamicChooseGoal runs after every side step.
                ct_goal.dynamicChooseGoal();
                break;
            case 2:
                transform.position -= new Vector3(moveTmpVec.x * startMoveRigi, 0, moveTmpVec.z * startMoveRigi);  // 右移动
                ct_goal.dynamicChooseGoal();
                break;
            case 3:
                transform.RotateAround(ct_start.transform.position, Vector3.up, startChangeDir);     // 左
                break;
            case 4:
                transform.RotateAround(ct_start.transform.position, Vector3.up, -startChangeDir);    // 右
                break;
        }
    }

    /**
     * 看过路的金色箭头和的动画的结束动画，慢慢的插值
     * - 1 - 取出初始位置和结束位置
     * - 2 - 通过需要调整的值将y值取出
     * - 3 - 设置时间
     * - 4 : 修改状态为 endLookMap
     */
    public void endLookMap()
    {
        // Sets up a one-second move from the current position to ct_goal's end position while
        // LateUpdate keeps facing the goal.
        n_cState = CameraState.endLookMap;
        startLookMapPosition = transform.position;
        endLookMapPosition = ct_goal.getCameraEndPosition();

        RaycastHit hit;
        Vector3 ray = new Vector3(endLookMapPosition.x, endLookMapPosition.y + 10, endLookMapPosition.z);
        Physics.Raycast(ray, Vector3.down, out hit);
        // The ray is cast from 10 units above the target; if the target is less than 6 units above
        // the hit point, it is raised to exactly 6 above it.
        if (endLookMapPosition.y - hit.point.y < 6f)
        {
            endLookMapPosition = new Vector3(endLookMapPosition.x, hit.point.y + 6, endLookMapPosition.z);
        }

        lookMapTime = Time.time;
    }
    
    #region 线性插值
    /// <summary>
    /// This overload leaves newLerpFlag untouched, and the plain lerp state in Update never reads
    /// it.
    /// </summary>
    public void lerpAnimation(Vector3 startPosition, Vector3 endPosition)
    {
        n_cState = CameraState.lerp;
        lerpStartPosition = startPosition;
        lerpEndPosition = endPosition;
        lerpStartTime = Time.time;
    }

    /// <summary>
    /// Only the lookAtGoal case in Update reads newLerpFlag; setting it makes that state follow the
    /// newLerp half circle instead of a straight approach.
    /// </summary>
    public void newLerpAnimation(Vector3 startPosition, Vector3 endPosition, CameraState state)
    {
        n_cState = state;
        newLerpFlag = true;
        lerpStartPosition = startPosition;
        lerpEndPosition = endPosition;
        lerpStartTime = Time.time;
    }

    /** 线性插值的动画 */
    public void lerpAnimation(Vector3 startPosition, Vector3 endPosition, CameraState state)
    {
        // Clearing newLerpFlag makes lookAtGoal use the straight easing approach. putLookAtMap1
        // and putLookAtMap2 apply their own rates in Update.
        n_cState = state;
        newLerpFlag = false;
        lerpStartPosition = startPosition;
        lerpEndPosition = endPosition;
        lerpStartTime = Time.time;
    }

    /** 矫正摄像头的位置 */
    public void getCameraRightPosition()
    {
        // The ray is cast down from 10 units above the camera. If the camera is 6 or fewer units
        // above the hit, it is lifted to exactly 6; for example, ground at 2 and camera at 5 moves
        // the camera to 8.
        RaycastHit hit;
        Vector3 ray = new Vector3(transform.position.x, transform.position.y + 10, transform.position.z);
        Physics.Raycast(ray, Vector3.down, out hit);
        if (transform.position.y - hit.point.y <= 6f)
        {
            transform.position = new Vector3(transform.position.x, hit.point.y + 6, transform.position.z);
        } 
    }

    /** 矫正摄像头的位置 */
    public void getCameraRightPosition(float h)
    {
        // Same as the overload above with clearance h; for example, with h = 0.7, ground at 1 and
        // camera at 1.5, the camera moves to 1.7.
        RaycastHit hit;
        Vector3 ray = new Vector3(transform.position.x, transform.position.y + 10, transform.position.z);
        Physics.Raycast(ray, Vector3.down, out hit);
        if (transform.position.y - hit.point.y <= h)
        {
            transform.position = new Vector3(transform.position.x, hit.point.y + h, transform.position.z);
        } 
    }
    #endregion

    #region 动画状态
    public void dropGround()
    {
        // The landing time feeds the 5 s timeout in lookAtBallStage2. Clearing lookAtFlag lets
        // lookAtBallAnimation6 turn ct_goal toward the ball again. Stage index 5 switches to the
        // lookAtBallStage5 chase.
        dropTime = Time.time;
        dropFlag = true;
        lookAtFlag = false;
        switch (lookAtStageIndex)
        {
            case 5:
                lookAtBallAnimation9();
                break;
        }
    }

    /// <summary>
    /// Switches to lookAtBallStage2 and places the camera once: index 5 puts it beside the ball and
    /// index 10 at a fixed spot near the goal. Any other index only changes the state.
    /// </summary>
    public void lookAtBallAnimation(int index)
    {
        n_cState = CameraState.lookAtBallStage2;
        switch (index)
        {
            case 5:
                lookAtBallAnimation8();
                break;
            case 10:
                lookAtBallAnimation6();
                break;
        }
    }

    /** 模仿真实摄像头的动画 - 敢直视高尔夫球 */
    public void lookAtBallAnimation6()
    {
        // ct_goal is turned toward the ball once per flight, guarded by lookAtFlag, so its axes
        // stay fixed while the camera position is recomputed.
        if (!lookAtFlag)
        {
            ct_goal.transform.LookAt(ct_ball.ball.transform);
            lookAtFlag = true;
        }
        // With ct_goal facing the ball, the camera sits 10 units behind the goal on the side away
        // from the ball, 3 to its left and 8 up, looking back over the goal.
        Vector3 tmp = -ct_goal.transform.right.normalized * 3 + ct_goal.transform.position - ct_goal.transform.forward.normalized * 10 + new Vector3(0, 8, 0);
        transform.position = tmp;
    }

    /** 
     * 摄像头这个人不是傻子啦
     * 专门为向东，北，西，南设计的 
     */
    public void lookAtBallAnimation7()
    {
        // goalTran faces the ball, so its flat forward points from the goal through the ball.
        ct_goal.goalTran.transform.LookAt(ct_ball.ball.transform);
        // The preferred spot is 4.5 units past the ball on the side away from the goal and 1 unit
        // above the ball.
        Vector3 tmp = new Vector3(ct_goal.goalTran.forward.x, 0, ct_goal.goalTran.forward.z).normalized * 4.5f;
        tmp = ct_ball.ball.transform.position + tmp;
        tmp = new Vector3(tmp.x, ct_ball.ball.transform.position.y + 1, tmp.z);

        // Until a side is chosen, the preferred spot is used as is while the camera's direction
        // from the ball is within 120 degrees of it. Past that, the camera keeps the side of
        // goalTran it is already on (6 for right, -6 for left) rather than swinging across the
        // ball.
        if (!cameraFlag)
        {
            if (Vector2.Angle(new Vector2(transform.position.x  - ct_ball.ball.transform.position.x, transform.position.z -  ct_ball.ball.transform.position.z) ,
                new Vector2(tmp.x - ct_ball.ball.transform.position.x, tmp.z -  ct_ball.ball.transform.position.z)) < 120)
            {
            }
            else
            {
                if (Vector2.Angle(
                          new Vector2(ct_goal.goalTran.right.x, ct_goal.goalTran.right.z),
                          new Vector2(transform.position.x - ct_ball.ball.transform.position.x, transform.position.z - ct_ball.ball.transform.position.z))
                    < 90)
                {
                    cameraSide = 6;
                }
                else
                {
                    cameraSide = -6;
                }

                // On the frame the side is chosen, the offset is applied on this line and again on
                // the next, 12 units in all. Later frames add it once, 6 units, until
                // lookAtBallAnimation9 clears cameraFlag.
                tmp = new Vector3(tmp.x + (ct_goal.goalTran.right.normalized * cameraSide).x, tmp.y, tmp.z + (ct_goal.goalTran.right.normalized * cameraSide).z);
                tmp += ct_goal.goalTran.right.normalized * cameraSide;
                cameraFlag = true;
            }
        }
        else
        {
            tmp += ct_goal.goalTran.right.normalized * cameraSide;
        }
        // Closes a deltaTime*4 fraction of the gap each frame, so the chase smooths out jumps of
        // the target.
        transform.position = Vector3.Lerp(transform.position, tmp, Time.deltaTime * 4);
    }

    public void lookAtBallAnimation9()
    {
        // Clearing cameraFlag makes lookAtBallAnimation7 pick the camera's side again from
        // scratch.
        n_cState = CameraState.lookAtBallStage5;
        cameraFlag = false;
    }

    /**
     * 会导致摄像头抖动，因为自身的流程逻辑有一点的问题
     */
    public void lookAtBallAnimation8()
    {
        if (!lookAtFlag)
        {
            lookAtFlag = true;
        }

        // ct_goal was turned toward the ball in hitBall, so its flat forward points from the goal
        // toward where the ball was hit. The camera is set directly, with no easing, 9 units past
        // the ball along it and 1.5 above the ball.
        Vector3 tmp = new Vector3(ct_goal.transform.forward.x, 0, ct_goal.transform.forward.z).normalized;
        tmp = 9 * tmp;
        tmp = ct_ball.ball.transform.position + tmp;
        tmp = new Vector3(tmp.x, ct_ball.ball.transform.position.y + 1.5f, tmp.z);
        transform.position = tmp;
    }

    public void lookAtBallAnimation10()
    {
    }
    #endregion


    /**
     * 当某个击球结束之后的放置线性插值动画
     */
    private void lerpToStatic()
    {
        // Builds the resting view after the ball stops: 7 units behind the ball on the side away
        // from the goal, then eases there from the current spot.
        Vector3 vec = Vector3.zero;
        // 该动画比较特殊，比较体现球进球洞的感觉，需要有特殊的处理
        ct_ball.ball.transform.LookAt(ct_goal.goalTran.transform);
        // The Vector2 becomes a Vector3 with z = 0, so vec.y below holds the world z offset.
        vec = new Vector2(-ct_ball.ball.transform.forward.x, -ct_ball.ball.transform.forward.z).normalized * 7;
        Vector3 tmp = new Vector3(vec.x + ct_ball.ball.transform.position.x, ct_ball.ball.transform.position.y + 1, vec.y + ct_ball.ball.transform.position.z);
        RaycastHit hit;
        Vector3 ray = new Vector3(tmp.x, tmp.y + 100, tmp.z);
        Physics.Raycast(ray, Vector3.down, out hit);
        // If the target is less than 0.2 above the ground hit from a ray 100 units above it, it is
        // set to exactly 0.2 above the ground.
        if (hit.point.y - tmp.y > -0.2f)
        {
            tmp = new Vector3(tmp.x, hit.point.y + 0.2f, tmp.z);
        }
        // Under 90 degrees between the current and target directions from the ball, the straight
        // easing is enough. Wider turns use the newLerp half circle so the camera swings around
        // the ball instead of cutting past it.
        if (Vector2.Angle(
                    new Vector2(transform.position.x - ct_ball.ball.transform.position.x, transform.position.z - ct_ball.ball.transform.position.z),
                    new Vector2(tmp.x - ct_ball.ball.transform.position.x, tmp.z - ct_ball.ball.transform.position.z)) < 90)
        {
            // 这个是线性插值
            lerpAnimation(transform.position, tmp, CameraState.lookAtGoal);
        }
        else
        {
            // 这个是个 newLerp 插值
            newLerpAnimation(transform.position, tmp, CameraState.lookAtGoal);
        }
    }

    public void niceShotHit()
    {
        // niceshotFlag is cleared again when lookAtBallStage1 hands over. The clip plays at 0.8
        // speed, and Update returns cameraParent to mainParent once it stops.
        n_cState = CameraState.niceShot;
        niceshotFlag = true;
        resumeAnimation();
        cameraParent.transform.parent = ct_player.player.transform;
        cameraParent.animation["niceshot"].speed = 0.8f;
        cameraParent.animation.Play("niceshot");
    }

    /** 配置摄像头的动画的 - 动画的动作 */
    public void hitBall()
    {
        // hitState 1 starts the flight sequence, 2 goes to putHit and any other value to
        // autoPutHit.
        if (GameData.hitState == 1)
        {
            lerpStartTime = Time.time;
            lerpStartPosition = camera.transform.position;
            lerpEndPosition = camera.transform.position + new Vector3(transform.forward.normalized.x * 4.5f, 1.5f, transform.forward.normalized.z * 4.5f);
            // Dividing the ball's upward speed by gravity gives the time to the top of the flight;
            // the minus sign makes it positive because gravity's y is negative.
            moveCameraTime = - (ct_ball.ball.rigidbody.velocity.y / Physics.gravity.y);
            n_cState = CameraState.lookAtBallStage1;
            lookAtFlag = false;
            dropFlag = false;
            lerpEndPosition = lerpStartPosition;
            lookAtStageIndex = 5;

            ct_goal.transform.LookAt(ct_ball.ball.transform);
        }
        else if (GameData.hitState == 2)
        {
            putHit();
        }
        else
        {
            autoPutHit();
        }
    }

    /** 结果动画 - 根据索引播放相应的动作 */
    public void result()
    {
        // Index 4 plays "faild" at 0.75 speed, 0 to 2 pick their own clips, and anything else
        // plays "girlHappy2". Update has no result case, so cameraParent stays under the player
        // after the clip ends.
        n_cState = CameraState.result;
        resumeAnimation();
        cameraParent.transform.parent = ct_player.player.transform;

        if (GameData.resultCameraIndex == 4)
        {
            cameraParent.animation["faild"].speed = 0.75f;
            cameraParent.animation.Play("faild");
        }
        else if (GameData.resultCameraIndex == 0)
        {
            cameraParent.animation.Play("boyHapp1");
        }
        else if (GameData.resultCameraIndex == 1)
        {
            cameraParent.animation.Play("boyHapp2");
        }
        else if (GameData.resultCameraIndex == 2)
        {
            cameraParent.animation.Play("girlHappy1");
        }
        else
        {
            cameraParent.animation.Play("girlHappy2");
        }
    }

    public void resumeAnimation()
    {
        // Zeroes cameraParent's pose and then the camera's world position, with a -90 degree yaw,
        // so every clip starts from the same pose.
        cameraParent.transform.position = Vector3.zero;
        cameraParent.transform.eulerAngles = Vector3.zero;
        transform.position = Vector3.zero;
        transform.eulerAngles = new Vector3(0, -90, 0);
    }

    public void over()
    {
        // No case in Update or LateUpdate handles over, so the camera stays where it is.
        n_cState = CameraState.over;
    }

    /** 稍作准备的摄像头的动画 */
    public void put()
    {
        // changeDirection sets n_cState to prepare, so the state after this call is prepare, not
        // put.
        n_cState = CameraState.put;
        changeDirection();
    }

    public void putLookMap1()
    {
        // The camera moves to 8 units behind the goal (away from ct_start) and 2 above it over
        // about 0.83 s, looking at the ball. Passing n_cState keeps the state as putLookAtMap1.
        n_cState = CameraState.putLookAtMap1;
        ct_goal.goalTran.transform.LookAt(ct_start.transform);
        Vector3 tmp = -ct_goal.goalTran.transform.forward.normalized * 8;
        tmp = ct_goal.goalTran.transform.position + tmp;
        tmp = new Vector3(tmp.x, ct_goal.goalTran.transform.position.y + 2, tmp.z);

        lerpAnimation(transform.position, tmp, n_cState);
    }

    public void putLookMap2()
    {
        n_cState = CameraState.putLookAtMap2;

        // The view height is 2.5 times the goal-to-start distance with a floor of 4: a distance of
        // 1 gives 4, and 10 gives 25. This local dis hides the field of the same name.
        float dis = Vector3.Distance(ct_goal.goalTran.transform.position, ct_start.transform.position) * 2.5f;
        if (dis < 4)
        {
            dis = 4;
        }
        // The horizontal point lies 52% toward the goal and 48% toward ct_start, close to their
        // midpoint, which LateUpdate aims at.
        Vector3 tmp = ct_goal.goalTran.transform.position * 0.52f + ct_start.transform.position * 0.48f;
        tmp = new Vector3(tmp.x, ct_goal.goalTran.transform.position.y + dis, tmp.z);

        lerpAnimation(transform.position, tmp, n_cState);
    }

    /**
     * 进场的摄像头动画
     * - 状态已经变为真正击球的状态了，开始跟着球滚动起来
     */
    public void putHit()
    {
        // The first call places the camera once. A second call while already in putHit switches to
        // traceBallRoll and starts its 0.5 s delay.
        if (n_cState != CameraState.putHit)
        {
            n_cState = CameraState.putHit;
            ct_goal.transform.LookAt(ct_start.transform.position);
            // The integer Random.Range excludes its upper bound, so n is 0 or 1. Short holes (6
            // units or less) always take the side view.
            int n = UnityEngine.Random.Range(0, 2);
            float dis = Vector3.Distance(ct_start.transform.position, ct_goal.transform.position);

            if (n == 0 || dis <= 6)
            {
                // Side view: halfway from the goal toward ct_start and 8 units to the goal's left.
                // The height is 2.5 above the camera's current height, and the shared field tmp is
                // overwritten.
                tmp = ct_goal.transform.forward.normalized * (dis / 2) - ct_goal.transform.right * 8 + ct_goal.transform.position;
                tmp = new Vector3(tmp.x, transform.position.y + 2.5f, tmp.z);

                transform.position = tmp;
            }
            else
            {
                // Far view: dis units behind the goal on the side away from ct_start and 4 to its
                // left, looking back down the whole hole at the ball.
                tmp = -ct_goal.transform.forward.normalized * dis + ct_goal.transform.position - ct_goal.transform.right * 4;
                tmp = new Vector3(tmp.x, transform.position.y + 2.5f, tmp.z);

                transform.position = tmp;
            }
        }
        else
        {
            n_cState = CameraState.traceBallRoll;
            traceTimeStart = Time.time;
        }
    }

    /**
     * - 开球动画
     */
    public void autoPutHit()
    {
        // ct_goal faces ct_start, so the camera lands 5 units behind the goal away from ct_start,
        // 3 to its left and 4 above the goal, while LateUpdate aims at the ball.
        n_cState = CameraState.autoPutHit;
        ct_goal.transform.LookAt(ct_start.transform.position);

        Vector3 tmp = -ct_goal.transform.forward.normalized * 5 + (-ct_goal.transform.right) * 3 + ct_goal.transform.position;
        tmp = new Vector3(tmp.x, ct_goal.transform.position.y + 4, tmp.z);

        transform.position = tmp;
    }

    public void sad()
    {
        // Sex index 0 or 1 plays "boySad" and any other index "girlSad". The sad case in Update
        // keeps clearance and reparents cameraParent once the clip ends.
        n_cState = CameraState.sad;
        resumeAnimation();
        cameraParent.transform.parent = ct_player.player.transform;

        if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
        {
            cameraParent.animation.Play("boySad");
        }
        else
        {
            cameraParent.animation.Play("girlSad");
        }
    }

    public void ballDropHole(GameObject s)
    {
        // Only the state changes; neither Update nor LateUpdate has a case for ballDropHole, so
        // the camera holds its pose.
        n_cState = CameraState.ballDropHole;
    }

    /**
    * t越趋近与1动作幅度越大
    */
    public Vector3 newLerp(Vector3 start, Vector3 end, float time)
    {
        // This moves the camera itself. It starts at start and turns 180*time degrees around the
        // midpoint, about a vertical axis. At time 1 the horizontal position is the mirror of
        // start through the midpoint, which matches end's x and z, and time 0.5 puts it a quarter
        // turn around.
        transform.position = start;
        transform.RotateAround((start + end) / 2, Vector3.down, 180 * time);
        // The rotation keeps start's height, so y is interpolated separately; LateUpdate re-aims
        // afterwards, replacing the rotation RotateAround applied.
        Vector3 vec = new Vector3(transform.position.x, start.y + (end.y - start.y) * time, transform.position.z);

        return vec;
    }
}
