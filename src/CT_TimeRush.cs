/*
 * Picks a random level from the packs whose bits are set in netLoadGame and records that level's
 * standard hit count. It turns the difficulty index into a round length in seconds, then asks
 * ModeMaster to download the map.
 */
using UnityEngine;

public class CT_TimeRush : MonoBehaviour {
	public static int standardHit;
	public static float easy_xishu = 2;
	public static float normal_xishu = 1;
	public static float hard_xishu = 0.5f;
	public static float base_time = 5.0f;
	public static float xishu_time = 2.0f;
	public static int sec;
	public ModeMaster modeMaster;

	public void setObj(ModeMaster modeMaster){
		this.modeMaster=modeMaster;
	}
	public void init(int index){
		int unlockedCount=0;
		for(int i=0;i<SceneMessage.SCENE_BIG_NUM;i++){
			int packBit=1<<i;
			if((packBit & AchievementName.netLoadGame)!=0){
				unlockedCount++;
			}
		}
		int[] unlockedPacks=new int[unlockedCount];
		// At least one pack bit must be set, or indexing the empty unlockedPacks array throws.
		int packChoice=Random.Range (0, unlockedCount);
		unlockedCount=0;
		for(int i=0;i<SceneMessage.SCENE_BIG_NUM;i++){
			int packBit=1<<i;
			if((packBit & AchievementName.netLoadGame)!=0){
				unlockedPacks[unlockedCount]=i;
				unlockedCount++;
			}
		}
		
		int bigIndex =unlockedPacks[packChoice];
		int smallIndex = Random.Range (0, 17);

		// This reads the 0-based indices before they are turned into the 1-based values stored in
		// SceneMessage.
		standardHit = SceneMessage.sceneStandardBar[bigIndex,smallIndex];

		SceneMessage.sceneBigIndex = bigIndex+1;
		SceneMessage.sceneSmallIndex = smallIndex+1;

		float xishu = 0;
		// Any index other than 0 or 1 uses the hard factor.
		if(index==0) xishu = easy_xishu;
		else if(index==1) xishu = normal_xishu;
		else xishu = hard_xishu;
		// Easy gives 5+2*2=9 seconds, normal 5+1*2=7, and hard 5+0.5*2=6.
		sec = (int)(base_time+xishu*xishu_time);

		startLoadMap ();
	}
	
	public void startLoadMap(){
		modeMaster.startDownLoad ();
	}
}
