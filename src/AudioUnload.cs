/*
 * Keeps one audio holder alive across scenes. Awake destroys any later copy and preloads shared
 * clips from Resources. release compares a map index with GameData.chooseMapIndex to decide
 * whether the last map's clip should be dropped.
 */
using UnityEngine;

public class AudioUnload : MonoBehaviour {
	public static AudioUnload audioManager;
	
	//主场音效
	public AudioClip mainAudio;
	//完美击球
	public AudioClip niceShotAudio;
	//奖励音效（开始摇奖）
	public AudioClip lotteryStartAudio;
	//奖励音效（数字增加）
	public AudioClip numberAddAudio;
	//playGaming场景卸载音效
	public AudioClip playGamingAudio;

	void Awake(){
		if(audioManager != null){
			Destroy(gameObject);
		}else{
			audioManager = this;
			mainAudio = Resources.Load("Gaming/Audio/main") as AudioClip;
			lotteryStartAudio = Resources.Load("Gaming/Audio/lottery") as AudioClip;
			numberAddAudio = Resources.Load("Gaming/Audio/numberAdd") as AudioClip;
			
			gameObject.name = this.GetType().ToString();
			DontDestroyOnLoad(this);
		}
	}
	public void setUIAudio(){
		mainAudio = Resources.Load("Gaming/Audio/main") as AudioClip;
		lotteryStartAudio = Resources.Load("Gaming/Audio/lottery") as AudioClip;
	}
	public void setPlayGamingEn(int index,AudioClip audio){
		GameData.chooseMapIndex = index;
		playGamingAudio = audio;
	}
	//是否释放当前音效(返回true释放，返回false则不释放)
	public bool release(int index){
		// -1 means no map is recorded. An equal index keeps the clip. A different index clears the
		// clip reference and unloads unused assets.
		if(GameData.chooseMapIndex == -1)
		{
			//强制释放内存
			niceShotAudio = Resources.Load("Gaming/Audio/perfectShot")as AudioClip;
			return true;
		}
		if(GameData.chooseMapIndex == index)
		{
			//表示进入前后没有更换地图
			return false;
		}
		else
		{
			playGamingAudio = null;
			Resources.UnloadUnusedAssets();
			return true;
		}
	}
}
