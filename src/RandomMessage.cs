/*
 * Fills static lookup tables once, when init is called. Nine RANDOM entries get their index, a
 * fixed baseData and a randomData copied from AchievementName.randomData, so that array must be
 * filled before init runs. Eight seven-slot int tables get fixed values. Readers of these fields
 * see zeros until init has run.
 */
using UnityEngine;

public class RandomMessage : MonoBehaviour {
	/// <summary>
	/// After init, index always equals the entry's own array position.
	/// </summary>
	public struct RANDOM {
		public int index;
		public int baseData;
		public int randomData;
	}

	/// <summary>
	/// The array length is fixed when the class is loaded, while init loops to RANDOM_NUM, so the
	/// two must agree.
	/// </summary>
	public static int RANDOM_NUM = 9;
	public static RANDOM[] randomMessage = new RANDOM[RANDOM_NUM];
	
	public static int[] easyAI1 = new int[7];
	public static int[] easyAI2 = new int[7];
	public static int[] normalAI1 = new int[7];
	public static int[] normalAI2 = new int[7];
	public static int[] diffAI1 = new int[7];
	public static int[] diffAI2 = new int[7];
	public static int[] weekAI1 = new int[7];
	public static int[] weekAI2 = new int[7];
	
	public static void init(){
		for (int i = 0; i < RANDOM_NUM; i++) {
			randomMessage [i].index = i;
		}

		randomMessage [0].baseData = 5;
		randomMessage [1].baseData = 2;
		randomMessage [2].baseData = 5;
		randomMessage [3].baseData = 2;
		randomMessage [4].baseData = 1;
		randomMessage [5].baseData = 5;
		randomMessage [6].baseData = 3;
		randomMessage[7].baseData = 5;
		randomMessage[8].baseData = 2;

		// Needs AchievementName.randomData to have at least RANDOM_NUM elements, or this throws
		// IndexOutOfRangeException.
		for (int i = 0; i < RANDOM_NUM; i++){
			randomMessage[i].randomData = AchievementName.randomData[i];
		}

		// Each of the eight tables sums to 100, e.g. easyAI1: 0+5+30+20+20+20+5 = 100.
		easyAI1 [0] = 0;
		easyAI1 [1] = 5;
		easyAI1 [2] = 30;
		easyAI1 [3] = 20;
		easyAI1 [4] = 20;
		easyAI1 [5] = 20;
		easyAI1 [6] = 5;
		
		easyAI2 [0] = 0;
		easyAI2 [1] = 10;
		easyAI2 [2] = 25;
		easyAI2 [3] = 25;
		easyAI2 [4] = 15;
		easyAI2 [5] = 15;
		easyAI2 [6] = 10;
		
		normalAI1 [0] = 0;
		normalAI1 [1] = 15;
		normalAI1 [2] = 35;
		normalAI1 [3] = 25;
		normalAI1 [4] = 20;
		normalAI1 [5] = 5;
		normalAI1 [6] = 0;
		
		normalAI2 [0] = 0;
		normalAI2 [1] = 25;
		normalAI2 [2] = 25;
		normalAI2 [3] = 20;
		normalAI2 [4] = 20;
		normalAI2 [5] = 10;
		normalAI2 [6] = 0;
		
		diffAI1 [0] = 20;
		diffAI1 [1] = 25;
		diffAI1 [2] = 25;	
		diffAI1 [3] = 20;
		diffAI1 [4] = 10;
		diffAI1 [5] = 0;
		diffAI1 [6] = 0;

		diffAI2 [0] = 15;
		diffAI2 [1] = 40;
		diffAI2 [2] = 25;	
		diffAI2 [3] = 15;
		diffAI2 [4] = 5;
		diffAI2 [5] = 0;
		diffAI2 [6] = 0;
		
		weekAI1 [0] = 30;
		weekAI1 [1] = 40;
		weekAI1 [2] = 25;	
		weekAI1 [3] = 5;
		weekAI1 [4] = 0;
		weekAI1 [5] = 0;
		weekAI1 [6] = 0;		

		// Weight sits in the low slots here: 45+40+15 fills slots 0 to 2, and slots 3 to 6 stay 0.
		weekAI2 [0] = 45;
		weekAI2 [1] = 40;
		weekAI2 [2] = 15;	
		weekAI2 [3] = 0;
		weekAI2 [4] = 0;
		weekAI2 [5] = 0;
		weekAI2 [6] = 0;		
	}
}
