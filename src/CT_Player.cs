/*
 * Drives the golfer character: its wait, moveIn and prepare states, the idle preparation loop,
 * swing and result animations, standing spots around the ball (ct_start), cue models, wind leaf
 * particles and shader swaps. initPeople must run first, because Update does nothing until isInit
 * is set. enterCourt starts the walk-in, and Prepare ends it after moveInTime seconds or on a
 * mouse press. Prepare sets prepareStartFlag, which turns on the idle cycle and leaf gusts in
 * Update. Every swing, result and put method clears that flag again.
 */
using UnityEngine;

public class CT_Player : MonoBehaviour 
{
 public enum PlayerState
 {
  wait,
  moveIn,
  prepare,
 };

 /// <summary>
 /// Seconds the walk-in lasts before Update moves on to prepare by itself.
 /// </summary>
 private float moveInTime = 2f;
 private float moveDistance = 1.7f;
 public GameObject player;
 public CT_Audio ct_audio;
 public Transform moveInStartTransform;
 public Transform prepareTransform;
 public Transform ballTransform;
 private float startTime;
 private PlayerState n_pState;
 const int prepareCount = 3;
 /// <summary>
 /// Clip names in play order: 0 is foot, 1 is head and 2 is use cue; Start fills them in.
 /// </summary>
 private string[] prepareStr = new string[prepareCount];
 /// <summary>
 /// How many times each clip repeats in one idle cycle, rolled again at the start of each cycle.
 /// </summary>
 private int[] prepareStrCount = new int[prepareCount];
 /// <summary>
 /// Becomes true 0.5 s after enterCourt, so a press in that first half second cannot skip the
 /// walk-in.
 /// </summary>
 private bool checkCanTouch;
 public CT_Start ct_start;
 public CT_Goal ct_goal;
 public DeflectAngleInfo deflectAngleInfo;
 public CT_Ball ct_ball;
 public CT_ChangeCue ct_changeCue;
 public GameObject arrow;
 private float prepareStartTime;
 private bool prepareStartFlag;
 /// <summary>
 /// index counts clips started since Prepare, and sum is the length of one cycle; index % sum gives
 /// the slot within the current cycle.
 /// </summary>
 private int index;
 /// <summary>
 /// When true, the next clip start rolls new repeat counts.
 /// </summary>
 private bool startPrepare;
 private int sum;
 public PeopleDisplay peopleDisplay;

 private GameObject leaf1;
 private GameObject leaf2;
 public Material leaf1Material;
 public Material leaf2Material;
 public bool leafStartFlag;
 public float leafStartTime;
 public float leafTime = 4;
 /// <summary>
 /// Picked by SceneMessage.sceneBigIndex - 1, so that index must be 1 to 4.
 /// </summary>
 public Texture[] yezi = new Texture[4];
 private RaycastHit rayHit;
 public GameObject shader;
 private bool isInit;
 void Start ()
 {
  n_pState = PlayerState.wait;
  prepareStr[0] = "prepareFoot";
  prepareStr[2] = "prepareUseCue";
  prepareStr[1] = "prepareHead";
  prepareStartFlag = false;
 }

 /// <summary>
 /// Parks the model at x = -100, away from the course, and makes the shadow object its child so the
 /// shadow follows it. displayVisible(true) sets its materials back to Diffuse. From the next
 /// frame, Update shows the cue that matches cueIndex.
 /// </summary>
 public void initPeople()
 {
  peopleDisplay.displayInit();
  player = peopleDisplay.peoplePrefab;
  player.GetComponent<PeopleAnimation>().enabled = false;
  player.transform.position = new Vector3(-100, 0.6f, -0.7f);
  shader.transform.parent = player.transform;
  shader.transform.position = player.transform.position + new Vector3(0, 0.012f, 0);
  isInit = true;
  displayVisible(true);
  hideCue();
 }
 void Update ()
 {
  if(!isInit)
  {
   return;
  }
  // Runs every frame, so the cue model in the hand always matches ct_changeCue.cueIndex.
  hideCue(ct_changeCue.cueIndex);
  switch (n_pState)
  {
   case PlayerState.moveIn:
    if (Time.time - startTime >= moveInTime)
    {
     n_pState = PlayerState.prepare;
     Prepare();
     player.transform.position = prepareTransform.position;
     checkCanTouch = false;
    }
    if (checkCanTouch)
    {
     if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
     {
      n_pState = PlayerState.prepare;
      Prepare();
      // Sex index 0 or 1 uses the boy voice; any other value uses the girl voice.
      if (GameData.nowSexIndex == 0 || GameData.nowSexIndex == 1)
      {
       ct_audio.stopSound(STATE_AUDIO_NAME.BOY_SAYHELLO);
      }
      else
      {
       ct_audio.stopSound(STATE_AUDIO_NAME.GIRL_SAYHELLO);
      }
      player.transform.position = prepareTransform.position;
      checkCanTouch = false;
     }
    }
    break;
   case PlayerState.prepare:
    break;
  }

  if (prepareStartFlag)
  {
   // hitState 1 runs the randomized cycle; every other state just loops the foot clip.
   if (GameData.hitState == 1)
   {
    // A new clip starts only after the last one ends, which is why each plays with WrapMode.Once.
    if (!player.animation.IsPlaying(prepareStr[0]) && !player.animation.IsPlaying(prepareStr[1]) && !player.animation.IsPlaying(prepareStr[2]))
    {
     if (startPrepare)
     {
      // Integer Random.Range leaves out its upper bound, so the counts are 2-4, 1-2 and exactly 1.
      prepareStrCount[0] = Random.Range(2, 5);
      prepareStrCount[1] = Random.Range(1, 3);
      prepareStrCount[2] = Random.Range(1, 2);
      sum = prepareStrCount[0] + prepareStrCount[1] + prepareStrCount[2];
      startPrepare = false;
     }
     player.animation.wrapMode = WrapMode.Once;
     // Example: counts 3, 1, 1 give a sum of 5. Slots 0-2 play foot, slot 3 plays head and slot 4
     // plays use cue; slot 4 is sum - 1, so it also triggers a new roll.
     if (index % sum < prepareStrCount[0])
     {
      player.animation.CrossFade(prepareStr[0]);
     }
     else if (index % sum - prepareStrCount[0] < prepareStrCount[1])
     {
      player.animation.CrossFade(prepareStr[1]);
     }
     else
     {
      player.animation.CrossFade(prepareStr[2]);
      if (index % sum == sum - 1)
      {
       startPrepare = true;
      }
     }
     index++;
    }
   }
   else
   {
    player.animation.wrapMode = WrapMode.Loop;
    player.animation.Play(prepareStr[0]);
   }
   // Gusts need the flag set by changeDirection, a screen wider than 480, some wind, and leafTime
   // seconds since the last gust. Each gust picks the next gap at random from 2 to 10 s and stops
   // emitting after 1 s.
   if (leafStartFlag && Screen.width > 480 && GameData.windCount > 0 && Time.time - leafStartTime > leafTime)
   {
    leafTime = Random.Range(2f, 10f);
    leafStart();
    leafStartTime = Time.time;
    Invoke("hideLeaf", 1);
   }
  }
 }
 public void init()
 {
  player.SetActiveRecursively(true);
 }
 public void gameEnter()
 {
  player.SetActiveRecursively(false);
 }
 public void enterCourt()
 {
  n_pState = PlayerState.moveIn;
  sayHello();
  player.transform.position = moveInStartTransform.position;
  player.transform.rotation = moveInStartTransform.rotation;
  startTime = Time.time;
  checkCanTouch = false;
  Invoke("checkTouchInvoke", 0.5f);
 }
 private void checkTouchInvoke()
 {
  checkCanTouch = true;
 }
 /// <summary>
 /// The guard keeps a repeated call from resetting a cycle that is already running.
 /// </summary>
 public void Prepare()
 {
  n_pState = PlayerState.prepare;
  if (!prepareStartFlag)
  {
   prepareStartFlag = true;
   index = 0;
   startPrepare = true;
  }
 }
 public void walk()
 {
  ct_audio.peopleVoice(5);
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Loop;
  player.animation.Play("walk");
 }
 public void hitPrepare()
 {
  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  player.animation.Play("hitPrepare");
 }
 public void lowerSwing1Ani()
 {
  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  // Cue indexes up to 2 use cue1 (see hideCue), and this wind-up plays at 0.8 speed for them.
  if (ct_changeCue.cueIndex <= 2)
  {
   player.animation["minPowerHitBefore"].speed = 0.8f;
  }
  else
  {
   player.animation["minPowerHitBefore"].speed = 1.0f;
  }
  player.animation.Play("minPowerHitBefore");
 }
 public void lowerSwing2Ani()
 {
  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  player.animation.Play("minPowerHit");
 }
 public void swing1Ani()
 {
  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  if (ct_changeCue.cueIndex <= 2)
  {
   player.animation["maxPowerHitBefore"].speed = 0.8f;
  }
  else
  {
   player.animation["maxPowerHitBefore"].speed = 1.0f;
  }
  player.animation.Play("maxPowerHitBefore");
 }

 public void swing2Ani()
 {
  prepareStartFlag = false;
  ct_audio.playSound(STATE_AUDIO_NAME.SWING_BIG_POWER);
  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  player.animation.Play("maxPowerHit");
 }
 /// <summary>
 /// The pose is 0 or 1. Sex index 2 or 3 uses the girl clips, and each choice sets its own result
 /// camera, 0 to 3. The win sound follows 1.2 s later through Invoke.
 /// </summary>
 public void Win()
 {

  prepareStartFlag = false;
  ct_audio.peopleVoice(0);
  Invoke("succEviPlay", 1.2f);
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  int pose = Random.Range(0, 2);
  if (GameData.nowSexIndex == 2 || GameData.nowSexIndex == 3)
  {

   
   if (pose == 0)
   {
    player.animation.Play("win");
    GameData.resultCameraIndex = 2;
   }
   else
   {
    player.animation.Play("happy");
    GameData.resultCameraIndex = 3;
   }
  }
  else
  {
   if(pose == 0)
   {
    GameData.resultCameraIndex = 0;
    player.animation.Play("boy_win");
   }
   else
   {
    GameData.resultCameraIndex = 1;
    player.animation.Play("boy_happy");
   }
  }
 }
 private void succEviPlay()
 {
  ct_audio.stopEnvironment();
  ct_audio.playSound(STATE_AUDIO_NAME.WIN);
 }
 private void faildEviPlay()
 {
  ct_audio.stopEnvironment();
  ct_audio.playSound(STATE_AUDIO_NAME.FAILD);
 }
 public void Faild()
 {

  prepareStartFlag = false;
  ct_audio.peopleVoice(1);
  Invoke("faildEviPlay", 1.6f);
  // Camera 4 is the one result view used for a loss.
  GameData.resultCameraIndex = 4;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  player.animation.Play("faild");

 }

 public void lowerPowerPutAni()
 {

  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  player.animation.Play("minPowerPutHit");
 }
 public void higherPowerPutAni()
 {

  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  player.animation.Play("minPowerPutHit");
 }

 /// <summary>
 /// Direction changes call this again and again; the early return stops the loop from restarting on
 /// each call.
 /// </summary>
 public void footPrepare()
 {
  if (player.animation.IsPlaying("prepareFoot"))
  {
   return;
  }
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Loop;
  player.animation.Play("prepareFoot");
 }
 public void sayHello()
 {
  ct_audio.peopleVoice(5);
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  if (GameData.nowSexIndex == 2 || GameData.nowSexIndex == 3)
  {
   player.animation.Play("sayHello");
  }
  else
  {
   player.animation.Play("boy_sayHello");
  }
 }
 public void sad()
 {
  ct_audio.peopleVoice(2);
  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  if (GameData.nowSexIndex == 2 || GameData.nowSexIndex == 3)
  {
   player.animation.Play("sad");
  }
  else
  {
   player.animation.Play("boy_sad");
  }
 }
 public void happy()
 {
  prepareStartFlag = false;
  player.animation.Stop();
  player.animation.wrapMode = WrapMode.Once;
  GameData.getNowClothIndex();
  if (GameData.nowSexIndex == 2 || GameData.nowSexIndex == 3)
  {
   player.animation.Play("happy");
  }
  else
  {
   player.animation.Play("boy_happy");
  }
 }

 public bool isPrepare() 
 {
  return n_pState == PlayerState.prepare;
 }

 /// <summary>
 /// Casts down from ray and returns false when the ground it hits is more than 0.5 above or below
 /// oldPos.y. It returns true when the drop is within that range or nothing is hit. Example:
 /// oldPos.y 1.0 with a hit at 1.7 gives false.
 /// </summary>
 private bool check(Vector3 ray,Vector3 oldPos)
 {
  RaycastHit hit;
  if (Physics.Raycast(ray, Vector3.down,out hit))
  {
   if(hit.point.y - oldPos.y > 0.5f)
   {
    return false;
   }
   if (hit.point.y - oldPos.y < -0.5f)
   {
    return false;
   }
   
  }
  return true;
 }

 /// <summary>
 /// Casts down from 10 above the player. A player more than 0.18 above the ground drops to ground +
 /// 0.18. A player from 0.18 above down to level stays where it is. A player below the ground rises
 /// to the ground. Example: with ground at 1.0, a y of 1.3 becomes 1.18, 1.1 stays, and 0.8 becomes
 /// 1.0.
 /// </summary>
 public void setPlayerPosition()
 {
  Vector3 ray = player.transform.position + new Vector3(0, 10, 0);
  Physics.Raycast(ray, Vector3.down, out rayHit);
  if (rayHit.point.y + 0.18f < player.transform.position.y)
  {
   player.transform.position = new Vector3(player.transform.position.x, rayHit.point.y + 0.18f, player.transform.position.z);
  }
  else if (rayHit.point.y - 0.5f > player.transform.position.y)
  {
   player.transform.position = new Vector3(player.transform.position.x, rayHit.point.y, player.transform.position.z);
  }
  else if (rayHit.point.y - 0.8f > player.transform.position.y)
  {
   player.transform.position = player.transform.position;
  }
  else if (player.transform.position.y > rayHit.point.y)
  {
   player.transform.position = player.transform.position;
  }
  else
  {
   player.transform.position = new Vector3(player.transform.position.x, rayHit.point.y, player.transform.position.z);
  }
 }

 /// <summary>
 /// A trial turn around the ball that always puts the transform back. It reports whether the new
 /// spot's ground lies within 0.5 of the current height; the matching True method does the real
 /// move.
 /// </summary>
 public bool changeDirectionLeft(float angle)
 {
  Vector3 oldPos = player.transform.position;
  Vector3 oldRot = player.transform.eulerAngles;
  player.transform.RotateAround(ct_start.transform.position, Vector3.up, angle);
  Vector3 ray = player.transform.position + new Vector3(0, 10, 0);
  if (check(ray,oldPos))
  {
   player.transform.position = oldPos;
   player.transform.eulerAngles = oldRot;
   return true;
  }
  player.transform.position = oldPos;
  player.transform.eulerAngles = oldRot;
  return false;
 }
 public bool changeDirectionRight(float angle)
 {
  Vector3 oldPos = player.transform.position;
  Vector3 oldRot = player.transform.eulerAngles;
  player.transform.RotateAround(ct_start.transform.position, Vector3.up, -angle);
  Vector3 ray = player.transform.position + new Vector3(0, 10, 0);
  if (check(ray, oldPos))
  {
   player.transform.position = oldPos;
   player.transform.eulerAngles = oldRot;
   
   return true;
  }
  player.transform.position = oldPos;
  player.transform.eulerAngles = oldRot;
  return false;
 }
 /// <summary>
 /// Turns around the ball, sets the height, faces the ball, then moves to 0.76 (hitState 1) or 0.55
 /// from the ball along the line back from it. The final height follows that line, not the height
 /// from setPlayerPosition.
 /// </summary>
 public void changeDirectionLeftTrue(float angle)
 {
  Vector3 oldPos = player.transform.position;
  Vector3 oldRot = player.transform.eulerAngles;
  player.transform.RotateAround(ct_start.transform.position, Vector3.up, angle);
  
  //checkPosition
  setPlayerPosition();
  player.transform.LookAt(ct_start.transform);
  Vector3 _dir = - player.transform.forward.normalized;
  if (GameData.hitState == 1)
  {
   player.transform.position = ct_start.transform.position + _dir * 0.76f;
  }
  else
  {
   player.transform.position = ct_start.transform.position + _dir * 0.55f;
  }
  footPrepare();
 }
 public void changeDirectionRightTrue(float angle)
 {
  Vector3 oldPos = player.transform.position;
  Vector3 oldRot = player.transform.eulerAngles;
  player.transform.RotateAround(ct_start.transform.position, Vector3.up, -angle);
  setPlayerPosition();
  player.transform.LookAt(ct_start.transform);
  Vector3 _dir = -player.transform.forward.normalized;
  
  if (GameData.hitState == 1)
  {
   player.transform.position = ct_start.transform.position + _dir * 0.76f;
  }
  else
  {
   player.transform.position = ct_start.transform.position + _dir * 0.55f;
  }
  
  footPrepare();
 }
 
 /// <summary>
 /// Aims ct_start at the goal, then steps back along -(1 x forward + 28.47 x right). That points
 /// behind and to the left, about 88 degrees from straight back, so the player stands nearly square
 /// to the target line. The direction is flattened to the ground plane before scaling. It also
 /// starts the leaf-gust timer.
 /// </summary>
 public void changeDirection()
 {
  ct_start.gameObject.transform.LookAt(ct_goal.transform);
  Vector3 _dir = -((deflectAngleInfo.getB() * ct_start.transform.forward) + (deflectAngleInfo.getK() * ct_start.transform.right));
  Vector2 _v2 = new Vector2(_dir.x, _dir.z);
  _v2.Normalize();
  if (GameData.hitState == 1)
  {
   _v2 *= 0.76f;
  }
  else
  {
   _v2 *= 0.55f;
  }
  player.transform.position = new Vector3(ct_start.transform.position.x + _v2.x, ct_start.transform.position.y, ct_start.transform.position.z + _v2.y);
  setPlayerPosition();
  player.transform.LookAt(ct_start.transform);
  _dir = - player.transform.forward.normalized;
  if (GameData.hitState == 1)
  {
   player.transform.position = ct_start.transform.position + _dir * 0.76f;
  }
  else
  {
   player.transform.position = ct_start.transform.position + _dir * 0.55f;
  }

  leafStartFlag = true;
  leafStartTime = Time.time;

 }
 public void leafEnd()
 {
  leafStartFlag = false;
 }
 /// <summary>
 /// For a put the player stands 0.55 to the left of the ball at ball height, facing it.
 /// </summary>
 public void put()
 {
  ct_start.transform.LookAt(ct_goal.transform);
  Vector3 _dir = -ct_start.transform.right.normalized *0.55f;
  player.transform.position = new Vector3(ct_start.transform.position.x+_dir.x,ct_start.transform.position.y,ct_start.transform.position.z+_dir.z);
  player.transform.LookAt(ct_start.transform);
  Prepare();
 }
 /// <summary>
 /// Looks through every child of the cue in use for a name containing the marker. The last match
 /// wins, and the result is null if nothing matches.
 /// </summary>
 public GameObject getCueHead()
 {
  GameObject tempCueHead = null;
  if (ct_changeCue.cueIndex <= 2)
  {
   foreach (Transform trans in player.GetComponent<PeopleAnimation>().cue1.GetComponentsInChildren<Transform>())
   {
    if (trans.name.Contains("polySurface109"))
    {
     tempCueHead = trans.gameObject;
    }
   }
  }
  else
  {
   foreach (Transform trans in player.GetComponent<PeopleAnimation>().cue2.GetComponentsInChildren<Transform>())
   {
    if (trans.name.Contains("polySurface112"))
    {
     tempCueHead = trans.gameObject;
    }
   }
  }
  return tempCueHead;
 }

 public void hideCue()
 {
  player.GetComponent<PeopleAnimation>().cue1.SetActiveRecursively(false);
  player.GetComponent<PeopleAnimation>().cue2.SetActiveRecursively(false);
  player.GetComponent<PeopleAnimation>().cue3.SetActiveRecursively(false);
 }

 /// <summary>
 /// Despite the name, shows exactly one cue: below 3 shows cue1, 9 shows cue3, any other value
 /// shows cue2.
 /// </summary>
 public void hideCue(int cue)
 {
  if (cue < 3)
  {
   player.GetComponent<PeopleAnimation>().cue1.SetActiveRecursively(true);
   player.GetComponent<PeopleAnimation>().cue2.SetActiveRecursively(false);
   player.GetComponent<PeopleAnimation>().cue3.SetActiveRecursively(false);
  }
  else if(cue == 9)
  {
   player.GetComponent<PeopleAnimation>().cue1.SetActiveRecursively(false);
   player.GetComponent<PeopleAnimation>().cue2.SetActiveRecursively(false);
   player.GetComponent<PeopleAnimation>().cue3.SetActiveRecursively(true);
  }
  else
  {
   player.GetComponent<PeopleAnimation>().cue1.SetActiveRecursively(false);
   player.GetComponent<PeopleAnimation>().cue2.SetActiveRecursively(true);
   player.GetComponent<PeopleAnimation>().cue3.SetActiveRecursively(false);
  }
 }
 public void hideLeaf()
 {
  // The two leaves are always created and destroyed together, so checking leaf1 covers both.
  if (leaf1 != null)
  {
   leaf1.particleEmitter.emit = false;
   leaf2.particleEmitter.emit = false;
  }
 }
 public void leafStart()
 {
  if (GameData.hitState != 1)
  {
   return;
  }
  // The arrow's yaw sets where the wind comes from (see leaf).
  leaf(arrow.transform.eulerAngles.y);
 
 }
 /// <summary>
 /// Destroys any earlier pair first, so at most one pair exists. index comes from leaf() as 1 to 4
 /// and picks the wind prefab.
 /// </summary>
 public void createLeaf(int index)
 {
  if (leaf1 != null)
  {
   DestroyImmediate(leaf1);
   DestroyImmediate(leaf2);
   leaf1 = leaf2 = null;
   Resources.UnloadUnusedAssets();
  }

  UnityEngine.Object temp =  Resources.Load("Gaming/Prefab/wind" + index);
  leaf1 = (GameObject)Instantiate(temp);
  leaf2 = (GameObject)Instantiate(temp);
  setPara(leaf1);
  setPara(leaf2);
  leaf1Material.mainTexture = yezi[SceneMessage.sceneBigIndex - 1];
  leaf2Material.mainTexture = yezi[SceneMessage.sceneBigIndex - 1];
  leaf1.GetComponent<ParticleRenderer>().material = leaf1Material;
  leaf2.GetComponent<ParticleRenderer>().material = leaf2Material;
 }
 public void setPara(GameObject obj)
 {
  obj.particleEmitter.minSize = 0.05f;
  obj.particleEmitter.maxSize = 0.2f;
  obj.particleEmitter.minEnergy = 2;
  obj.particleEmitter.maxEnergy = 8;
  obj.particleEmitter.minEmission = 1;
  // Integer range, so the max emission is 2, 3 or 4.
  obj.particleEmitter.maxEmission = Random.Range(2, 5);
 }

 public void leaf(float angle)//angle
 {
  Vector3 _p;
  float dx;
  float dy = 2f;
  float dz;
  float gao = 3;
  dx = gao * Mathf.Sin(angle * Mathf.Deg2Rad);
  dz = gao * Mathf.Cos(angle * Mathf.Deg2Rad);
  float gao1 = 3;
  float dx1 = gao1 * Mathf.Sin(angle * Mathf.Deg2Rad);
  float dz1 = gao1 * Mathf.Cos(angle * Mathf.Deg2Rad);
  float dy1 = -0.5f;
  // The angle ranges pick the prefab: [90,180] is 1, (0,90) is 2, (270,360] is 3, and everything
  // else, including 0 and (180,270], is 4. Each range sets opposite signs for the start offset
  // (dx, dz) and the force (dx1, dz1). Example: 45 degrees gives dx = dz = -2.12 and dx1 = dz1 =
  // 2.12.
  if (angle >= 90 && angle <= 180)//第三象限
  {
   createLeaf(1);
   dx = -Mathf.Abs(dx);
   dz = Mathf.Abs(dz);
   dx1 = Mathf.Abs(dx1);
   dz1 = -Mathf.Abs(dz1);
  }
  else if (angle < 90 && angle > 0)//第二象限
  {
   createLeaf(2);
   dx = -Mathf.Abs(dx);
   dz = -Mathf.Abs(dz);
   dx1 = Mathf.Abs(dx1);
   dz1 = Mathf.Abs(dz1);
  }
  else if (angle > 270 && angle <= 360)//第四
  {
   createLeaf(3);
   dx = Mathf.Abs(dx);
   dz = -Mathf.Abs(dz);
   dx1 = -Mathf.Abs(dx1);
   dz1 = Mathf.Abs(dz1);
  }
  else
  {
   createLeaf(4);
   dx = Mathf.Abs(dx);
   dz = Mathf.Abs(dz);
   dx1 = -Mathf.Abs(dx1);
   dz1 = -Mathf.Abs(dz1);//第一象限
  }
  //力方向
  Vector3 fd = new Vector3(dx1, dy1, dz1);
  // The Vector3 becomes a Vector4 with w = 0, so only ct_start's rotation and scale act on it.
  // Adding the position and then taking it away again cancels, leaving a direction.
  Vector3 fd1 = new Vector3(ct_start.transform.position.x + (ct_start.transform.localToWorldMatrix * fd).x, ct_start.transform.position.y + (ct_start.transform.localToWorldMatrix * fd).y, ct_start.transform.position.z + (ct_start.transform.localToWorldMatrix * fd).z);
  fd1 = fd1 - ct_start.transform.position;
  // The start point sits dx along the player's forward and dz against its right from the ball,
  // then is raised 2 above the ball.
  _p = player.transform.forward.normalized * dx + ct_start.transform.position - player.transform.right.normalized * dz;//计算起点位置
  _p = new Vector3(_p.x, ct_start.transform.position.y + dy, _p.z);
  leaf1.transform.position = _p;
  leaf2.transform.position = _p;
  leaf1.GetComponent<ParticleAnimator>().localRotationAxis = fd1;
  leaf2.GetComponent<ParticleAnimator>().localRotationAxis = fd1;
  leaf1.GetComponent<ParticleAnimator>().force = fd1;
  leaf2.GetComponent<ParticleAnimator>().force = fd1;
 }
 /// <summary>
 /// Sets Diffuse on the shared materials of every renderer not named shadow, so every object using
 /// those materials changes too. With flag false, it stops at the first material that is already
 /// Diffuse and treats the model as already restored.
 /// </summary>
 public void displayVisible(bool flag)
 {
  Material[] mats = null;
  foreach(Transform trans in player.GetComponentsInChildren<Transform>())
  {
   if (trans.name.Contains("shadow"))
   {
    continue;
   }
   if (trans.gameObject.GetComponent<SkinnedMeshRenderer>() != null)
   {
    mats = trans.gameObject.GetComponent<SkinnedMeshRenderer>().sharedMaterials;
    if (mats.Length != 0)
    {
     foreach (Material mat in mats)
     {
      if (mat.shader == Shader.Find("Diffuse") && !flag)
      {
       return;
      }
      mat.shader = Shader.Find("Diffuse");
     }
    }
   }
   if (trans.gameObject.GetComponent<MeshRenderer>() != null)
   {
    mats = trans.gameObject.GetComponent<MeshRenderer>().sharedMaterials;
    if (mats.Length != 0)
    {
     foreach (Material mat in mats)
     {
      if (mat.shader == Shader.Find("Diffuse") && !flag)
      {
       return;
      }
      mat.shader = Shader.Find("Diffuse");
     }
    }
   }
  }
 }
 public void displayInvisible()
 {
  // Screens 480 wide or less never turn see-through.
  if(Screen.width <= 480)
  {
   return;
  }
  Material[] mats = null;
  // hitState 2 or 3 fades the model to Transparent/Diffuse at alpha 0.35. It stops at the first
  // material already changed. Other states put it back through displayVisible(false).
  if (GameData.hitState == 3 || GameData.hitState == 2)
  {
   foreach (Transform trans in player.GetComponentsInChildren<Transform>())
   {
    if (trans.name.Contains("shadow"))
    {
     continue;
    }
    if (trans.gameObject.GetComponent<SkinnedMeshRenderer>() != null)
    {
     mats = trans.gameObject.GetComponent<SkinnedMeshRenderer>().sharedMaterials;
     if (mats.Length != 0)
     {
      foreach (Material mat in mats)
      {
       if (mat.shader == Shader.Find("Transparent/Diffuse"))
       {
        return;
       }
       mat.shader = Shader.Find("Transparent/Diffuse");
       mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, 0.35f);
      }
     }
    }
    if (trans.gameObject.GetComponent<MeshRenderer>() != null)
    {
     mats = trans.gameObject.GetComponent<MeshRenderer>().sharedMaterials;
     if (mats.Length != 0)
     {
      foreach (Material mat in mats)
      {
       if (mat.shader == Shader.Find("Transparent/Diffuse"))
       {
        return;
       }
       mat.shader = Shader.Find("Transparent/Diffuse");
       mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, 0.35f);
      }
     }
    }
   }
  }
  else
  {
   displayVisible(false);
  }
 }
}
