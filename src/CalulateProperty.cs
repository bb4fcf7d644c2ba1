/*
 * Declares three public methods whose bodies are empty, so calls do nothing.
 */
using UnityEngine;

public class CalulateProperty : MonoBehaviour 
{
 public void calulateCue()
 {
  
 }
 public void calueteCloth()//判断服饰
 {
  
 }
 public void propertyTree()//技能树属性加点
 {
 }
}
