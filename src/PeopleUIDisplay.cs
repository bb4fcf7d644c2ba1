using UnityEngine;

public class PeopleUIDisplay : MonoBehaviour {
	public bool checkNew(){
		// True while a golfer is open at the player's level but not yet taken.
		for (int i = 0; i < 4; i++) {
			if (AchievementName.nowLevel >= PowerUp.sex[i].level && !GameData.isLock(i)) {
				return true;
			}
		}
		return false;
	}
}
