using UnityEngine;
public class CT_ParabolaMaster : MonoBehaviour
{
	private const float LENGTH=3.5f;

	public static int getStar;
	public static Vector3 target;
	public static float trueDis;
	public static int score;
	public static bool isReach;
	public static int difficulty;//0=easy 1=normal 2=difficult
	public ModeMaster modeMaster;
	public static float[] dis=new float[3];

	public void setObj(ModeMaster modeMaster){
		this.modeMaster=modeMaster;
	}
	void Start () {
		dis [0] = 1.4f;
		dis [1] = 2.45f;
		dis [2] = LENGTH;
	}
	void Update () {
		
	}

	/// <summary>
	/// Picks a random level from an unlocked pack. At least one of bits 0-3 in netLoadGame must be
	/// set, or unlockedPacks is empty and unlockedPacks[packChoice] throws.
	/// </summary>
	public void init(int index){
		getStar=index+1;
		difficulty=index;
		int unlockedCount=0;
		for(int i=0;i<SceneMessage.SCENE_BIG_NUM;i++){
			int packBit=1<<i;
			if((packBit & AchievementName.netLoadGame)!=0){
				unlockedCount++;
			}
		}
		int[] unlockedPacks=new int[unlockedCount];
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
		// The int max is exclusive, so this gives 0..16, stored 1-based as 1..17.
		int smallIndex = Random.Range (0, 17);

		SceneMessage.sceneBigIndex = bigIndex+1;
		SceneMessage.sceneSmallIndex = smallIndex+1;
		isReach = false;
		startLoadMap ();
	}

	public void startLoadMap(){
		modeMaster.startDownLoad ();
	}
}
