using UnityEngine;

/// <summary>
/// The golfer model's animation in the menus: an idle loop by golfer, the cloth show, and the
/// club models that CT_Player shows during a round.
/// </summary>
public class PeopleAnimation : MonoBehaviour {
	public GameObject cue1;
	public GameObject cue2;
	public GameObject cue3;
	private string idle = "boyIdle";
	private bool isPause;

	void Update () {
		if (!isPause && !animation.isPlaying) {
			animation.Play(idle);
		}
	}

	public void setSex(){
		GameData.getNowClothIndex();
		idle = GameData.nowSexIndex < 2 ? "boyIdle" : "girlIdle";
		animation.Play(idle);
	}

	public void clothAnimationDisplay(){
		animation.Play("clothDisplay");
	}

	public void pause(){
		isPause = true;
		animation.Stop();
	}

	public void resume(){
		isPause = false;
		animation.Play(idle);
	}
}
