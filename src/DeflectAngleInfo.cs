/*
 * Gives CT_Player.changeDirection its placement weights: getK returns a fixed 28.47 for the
 * sideways part and getB a fixed 1 for the forward part. At Start, setK stores in k the absolute
 * z-over-x slope from start to goal.
 */
using UnityEngine;

public class DeflectAngleInfo : MonoBehaviour {
 public CT_Start ct_start;
 public CT_Goal ct_goal;
 private float k;
 void Start () 
 {
  init();
 }

 void Update () 
 {
  
 }     
 public void init()//初始化
 {
  setK();
 }

 public void setK()//设置角度偏移量
 {
  Vector3 dis = ct_goal.transform.position - ct_start.transform.position;
  k = Mathf.Abs((dis.z / dis.x));
 }

 public float getK()//左右
 {
  return 28.47f;
 }

 public float getB()//前后
 {
  return 1;
 }

}
