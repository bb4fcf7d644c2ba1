/*
 * Declares getLastDay with an empty body, so its ref arguments stay unchanged.
 */
using UnityEngine;

public class CommonFunction : MonoBehaviour 
{
 public void getLastDay(ref int day, ref int month, ref int year)//获取上个月的时间
 {

 }
}
