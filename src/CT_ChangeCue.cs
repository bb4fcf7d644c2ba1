/*
 * Keeps the index of the selected cue, from 0 to 9, and reads that cue's distance, angle and name
 * from CueInfo. Changing the cue copies its angle into the ball path, then picks the matching
 * goal, sizes the path to the goal's distance from its start, and turns the camera and player to
 * face it. It also applies and reverts accAllowCount penalties that depend on GameData.hitMaterial
 * and the current cue.
 */
using UnityEngine;

public class CT_ChangeCue : MonoBehaviour {
	public int cueIndex;
	public BallPathControler ballPathControler;
	public CueInfo cueInfo;
	public CT_Goal ct_goal;
	public CT_Camera ct_camera;
	public CT_Player ct_player;
	
	// Use this for initialization
	void Start () {
		initCue();
	}
	
	public void initCue () {
		cueIndex = 0;
	}
	
	public void setCueIndex (int index) {
		cueIndex = index;
	}
	
	/// <summary>
	/// Steps to the next cue and wraps 9 back to 0; an index above 9, set through setCueIndex, is
	/// left unchanged.
	/// </summary>
	public void changeCue () {
		if (cueIndex < 9) {
			cueIndex++;
		}
		else if (cueIndex == 9) {
			cueIndex = 0;
		}
		freshBallPath();
		freshBallGoal();
	}
	
	/// <summary>
	/// Takes the index as given with no range check.
	/// </summary>
	public void changeCue (int index) {
		cueIndex = index;
		freshBallPath();
		freshBallGoal();
	}
	
	public int getAllCueCount () {
		return 10;
	}
	
	/// <summary>
	/// For cues 0 to 7 this is the next cue's distance, so cue 3 gives the distance of cue 4; cues
	/// 8 and 9 give half their own distance.
	/// </summary>
	public float getBeforeThisCueDistance () {
		float dis = 0;		
		if (cueIndex < 8) {
			int index = cueIndex + 1;
			dis = cueInfo.getCueDis(index);
		} else {
			dis = cueInfo.getCueDis(cueIndex) / 2;
		}
		return dis;
	}
		
	public float getCueDistance () {
		return cueInfo.getCueDis(cueIndex);
	}
	
	public float getCueDistance (int index) {
		return cueInfo.getCueDis(index);
	}

	public float getCueAngle () {
		return cueInfo.getCueAngle(cueIndex);
	}
	
	public string getCueName () {
		return cueInfo.getCueName(cueIndex);
	}
	
	public int getCueType () {
		if (cueIndex < 3) {
			return 1;
		}
		return 2;
	}
	
	public bool checkThisCue (int index) {
		if (index == 9) {
			return false;
		}
		return true;
	}
	
	public void freshBallPath () {
		ballPathControler.up_to_forward_velocity = cueInfo.getCueAngle(cueIndex);
	}
	
	public void freshBallGoal () {
		ct_goal.choiceGoal(cueIndex);
		float distance = Vector3.Distance(ct_goal.transform.position, ct_goal.ct_start.transform.position);
		// The distance is truncated to int, so 12.9 gives a path count of 12.
		ballPathControler.setPathCount((int)distance);
		ct_camera.changeDirection();
		ct_player.changeDirection();
	}
	
	public bool checkMaterial (int material) {
		if (material == 0 && cueIndex == 8) {
			return true;
		} else if (material == 2 && cueIndex > 2) {
			return true;
		}
		
		return false;
	}
	
	public void setMaterialAccData () {
		// Must be paired with resumeMaterialAccData under the same hitMaterial and cueIndex, or
		// accAllowCount drifts. The penalties apply exactly where checkMaterial returns false for
		// materials 0 and 2.
		if (GameData.hitMaterial == 0 && cueIndex != 8) {
			GameData.accAllowCount -= 48;
		} else if (GameData.hitMaterial == 2 && cueIndex <= 2){
			GameData.accAllowCount -= 30;
		}
	}
	
	public void resumeMaterialAccData () {
		if (GameData.hitMaterial == 0 && cueIndex != 8) {
			GameData.accAllowCount += 48;
		} else if (GameData.hitMaterial == 2 && cueIndex <= 2){
			GameData.accAllowCount += 30;
		}
	}
}
