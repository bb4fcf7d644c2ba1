using UnityEngine;

/// <summary>
/// Air drop: one shot from the tee, to drop the ball onto a random hole's green.
/// </summary>
public class CT_AirDrop : MonoBehaviour {
	public static bool isReach;
	public static int getStar;
	public static int difficulty;//0=easy 1=normal 2=difficult
	public ModeMaster modeMaster;

	public void setObj(ModeMaster modeMaster){
		this.modeMaster=modeMaster;
	}

	public void init(int index){
		getStar=index+1;
		difficulty=index;
		int bigIndex=CT_Aerial.randomOwnedCourse();
		int smallIndex=Random.Range(0, 18);
		SceneMessage.sceneBigIndex=bigIndex+1;
		SceneMessage.sceneSmallIndex=smallIndex+1;
		isReach=false;
		modeMaster.startDownLoad();
	}
}
