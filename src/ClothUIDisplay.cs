/*
 * Reports whether AchievementName.clothNew is 1; endNew clears it and saves it through
 * FileStorage.
 */
using UnityEngine;

public class ClothUIDisplay : MonoBehaviour {
	public bool checkNew(){
		if(AchievementName.clothNew==1){
			return true;
		}
		return false;
	}
	public void endNew(){
		AchievementName.clothNew=0;
		FileStorage.setInt("clothNew",AchievementName.clothNew);
	}
}
