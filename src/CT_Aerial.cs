using UnityEngine;

/// <summary>
/// The challenge series: holes of one course pack played in a row within a stroke budget.
/// nowHoleIndex is the 1-based step, hole[] the hole of each step, hitCount the strokes so far.
/// </summary>
public class CT_Aerial : MonoBehaviour {
	public const int HOLE_COUNT = 3;
	// Strokes over the holes' total par that each difficulty allows.
	public static int[] spareHit = new int[3] {3, 1, 0};

	public static int hitCount;
	public static int allHitCount;
	public static int nowHoleIndex;
	public static int allHoleIndex;
	public static int holeIndex;
	public static int[] hole = new int[HOLE_COUNT];
	public static int getStar;
	public static int difficulty;//0=easy 1=normal 2=difficult
	public ModeMaster modeMaster;

	public void setObj(ModeMaster modeMaster){
		this.modeMaster=modeMaster;
	}

	// A course pack the player has, 0-based.
	public static int randomOwnedCourse(){
		int count=0;
		int[] owned=new int[4];
		for(int i=0;i<4;i++){
			if(((1<<i) & AchievementName.netLoadGame)!=0){
				owned[count]=i;
				count++;
			}
		}
		return owned[Random.Range(0, count)];
	}

	public void init(int index){
		difficulty=index;
		getStar=index+1;
		holeIndex=randomOwnedCourse();
		allHoleIndex=HOLE_COUNT;
		allHitCount=spareHit[index];
		for(int i=0;i<HOLE_COUNT;i++){
			bool used;
			do{
				hole[i]=Random.Range(0, 18);
				used=false;
				for(int j=0;j<i;j++){
					if(hole[j]==hole[i]) used=true;
				}
			}while(used);
			allHitCount+=SceneMessage.sceneStandardBar[holeIndex, hole[i]];
		}
		nowHoleIndex=1;
		hitCount=0;
		SceneMessage.sceneBigIndex=holeIndex+1;
		SceneMessage.sceneSmallIndex=hole[0]+1;
		modeMaster.startDownLoad();
	}
}
