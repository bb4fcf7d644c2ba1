/*
 * Places a course map and the hole objects on it. Static fields carry state between the three
 * calls, so they must run in order: setMapPosition records the start and end markers,
 * getMapTransform picks a yaw of 0 or 180 degrees from their z order and moves and turns the map,
 * and getGoalPara puts the end point through the same turn and shift to place the goal, then
 * stacks the other hole pieces below it.
 */
using UnityEngine;

public class CT_Para : MonoBehaviour
{
 public static Vector3 mapStartPosition;//球桌表面0
 public static Vector3 mapEndPosition;//置远球底层的点2
 public static Vector3 mapEndAngle;//球桌置远穴角度；
 public static Vector3 mapPosition;//全局变量
 /// <summary>
 /// Yaw in degrees, only ever 0 or 180; getMapTransform writes it and getGoalPara reads it to
 /// choose its branch.
 /// </summary>
 public static float mapEulerY;

 public static void setMapPosition(GameObject start, GameObject end) //设置地图位置，绿色0=(x0,y0,z0),end=(x2,y2,z2)
 {
  mapStartPosition = start.transform.position;
  mapEndPosition = end.transform.position;
  mapEndAngle = end.transform.eulerAngles;
 }
 public static void getMapTransform(GameObject map)//(x0,y0,z0)-(x2,y2,z2)计算出地图位置
 {
  // Example: start (5,1,2) and end (5,1,10) give 2 - 10 = -8, so the yaw is 0, mapPosition is
  // (-5,-1,-2) and the goal lands at (0,0,8).
  if (mapStartPosition.z - mapEndPosition.z > 0) // z左 0 ; z右 180
  {
   mapEulerY = 180;
  }
  else
  {
   mapEulerY = 0;
  }
  // The map turns about its own position, so the shift takes the tee as turned: a 180° yaw sends
  // the tee (x,y,z) to (-x,y,-z), and (x,-y,z) brings it to the origin.
  mapPosition = mapEulerY == 0 ? -mapStartPosition : new Vector3(mapStartPosition.x, -mapStartPosition.y, mapStartPosition.z);//根据 球洞位置
  map.transform.position = mapPosition;
  map.transform.eulerAngles = new Vector3(0, mapEulerY, 0);
 }
 public static void getGoalPara(GameObject goalPosition, GameObject Cylinder, GameObject Trigger, GameObject goalUp,  GameObject spark,GameObject holeColider,GameObject holeRender,GameObject hongqi,GameObject qiuzuodi)//计算球洞位置
 {

  if (mapEulerY == 0)
  {
   goalPosition.transform.position = mapEndPosition + mapPosition;
  }
  else
  {
   // Under the 180 degree turn the end point's x and z flip sign before the shift is added, as in
   // the tee rule above.
   goalPosition.transform.position = new Vector3(-mapEndPosition.x + mapPosition.x, mapEndPosition.y + mapPosition.y, -mapEndPosition.z + mapPosition.z);
  }
  // Each piece hangs a fixed distance below the goal point, from 0.005 for the hole collider down
  // to 1 for the flag.
  Cylinder.transform.position = goalPosition.transform.position - new Vector3(0, 0.25f, 0);
  Trigger.transform.position = goalPosition.transform.position - new Vector3(0 , 0.65f, 0);
  
  spark.transform.position = goalPosition.transform.position - new Vector3(0, 0.3f, 0);
  holeColider.transform.position = goalPosition.transform.position - new Vector3(0,0.005f,0);
  holeRender.transform.position = goalPosition.transform.position;
  holeColider.transform.eulerAngles = mapEndAngle;
  holeRender.transform.eulerAngles = mapEndAngle;
  hongqi.transform.position = goalPosition.transform.position - new Vector3(0,1f,0);
  qiuzuodi.transform.position = goalPosition.transform.position - new Vector3(0,0.09f,0);
  goalUp.active = false;
  
  if(GameData.PLAY_MODE == 5)
  {
   Cylinder.transform.localScale = new Vector3(0.1f, 0.38f, 0.1f);
  }
  else
  {
   Cylinder.transform.localScale = new Vector3(0.1f, 0.38f, 0.1f);
   
  }
 }
}
