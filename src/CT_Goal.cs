/*
 * Moves the aim marker, this object's transform, around the course relative to the start point
 * ct_start. choiceGoal picks the first aim from the reference points given by setGoal and the cue
 * distances in ct_changeCue, then sets the cue index and refreshes stateControler's cue picture.
 * The direction and lookAtMap methods rotate or slide the marker around the start and restore the
 * old position when the bound check fails. Downward raycasts from 100 units above snap the marker
 * to the ground, and the hit collider's material name decides whether a spot is accepted.
 * getStandardPower turns the start-to-marker distance into a suggested power, and checkGoal tests
 * the ball against goalTran.
 */
using UnityEngine;

public class CT_Goal : MonoBehaviour {

	public Transform goalTran;
	public CT_Start ct_start;
	public CT_LookMap ct_lookMap;
	public CT_ChangeCue ct_changeCue;
	public CT_Camera ct_camera;
	public CT_Ball ct_ball;
	public CT_Score ct_score;

	public CameraGUI cameraGui;

	public StateControler stateControler;

	public struct GOAL_CHOICE{
		public int cueIndex;
		public int goalIndex;
	}

	GOAL_CHOICE[] goalChoice=new GOAL_CHOICE[10];
	/// <summary>
	/// Filled by setGoal. choiceGoal treats the last element as the point nearest the hole and
	/// handles it specially.
	/// </summary>
	public GameObject[] goalRefer;

	int goalReferCount=0;

	bool b_locusCanDisplay=false;

	public Vector3 moveTmpVec=new Vector3();
	Vector3 ray=new Vector3();
	RaycastHit tmpInfo=new RaycastHit();

	Vector3 raycastPos=new Vector3();

	/// <summary>
	/// Index into goalRefer chosen by the latest choiceGoal call, or -1 before one has run.
	/// Practice modes 6 and 7 read it afterwards.
	/// </summary>
	int bestGoal=-1;

	Vector3 oldPos=new Vector3();

	/// <summary>
	/// Set by setGoal. Its y value replaces the marker height when getTruePosition lands on a
	/// material whose name contains "goal".
	/// </summary>
	Vector3 endPoint=new Vector3();

	public CheckTexture checkTexture;

	// Use this for initialization
	void Start () {
		b_locusCanDisplay = false;
	}

	public GameObject yuanhuan;

	// Update is called once per frame
	void Update () {
	}

	public void init(){
		choiceGoal ();
	}

	// 设置洞的位置
	public void setGoal(int count,GameObject[] g,Vector3 endPoint){
		// Copies only the first count entries, so g must hold at least count elements.
		this.goalReferCount = count;
		goalRefer = new GameObject[goalReferCount];
		for (int i=0;i<goalReferCount;i++){
			goalRefer[i]=g[i];
		}
		this.endPoint = endPoint;
	}

	// 获得正确高度
	public void getTruePosition(){
		RaycastHit hit;
		Vector3 beginFind = new Vector3 (this.transform.position.x,this.transform.position.y+100,this.transform.position.z);
		// Casts straight down from 100 units above the marker and moves it onto the hit point.
		Physics.Raycast(beginFind,Vector3.down, out hit);
		this.transform.position= hit.point;
		if(hit.collider.sharedMaterial!=null&& hit.collider.sharedMaterial.name.Contains("goal"))
			this.transform.position = new Vector3(this.transform.position.x,endPoint.y,this.transform.position.z);

	
	}

	// 设置是否可见
	public void setLocusDisplay(bool flag){
		b_locusCanDisplay = flag;
	} 

	public	bool changeDirectionLeft(float angle){
		// Only tests the rotation: the marker is turned by angle degrees around the vertical axis
		// through the start, checked, and put back. The return value alone says whether the turn
		// stays in bounds. The Right variant does the same with -angle.
		oldPos=transform.position;

		transform.RotateAround(ct_start.transform.position,Vector3.up,angle);
		ray = transform.position + new Vector3(0f,10f,0f);
		if(isOutOfBound(ray)){
			transform.position=oldPos;
			return false;
		}

		transform.position = oldPos;
		return true;

	}

	public bool changeDirectionRight(float angle){
		oldPos=transform.position;
		
		transform.RotateAround(ct_start.transform.position,Vector3.up,-angle);
		ray = transform.position + new Vector3(0f,10f,0f);
		if(isOutOfBound(ray)){ 
			transform.position=oldPos;
			return false;
		}

		transform.position = oldPos;
		return true;
	}

	/// <summary>
	/// Applies the rotation for real and re-snaps the height, with no bound check.
	/// </summary>
	public void changeDirectionLeftTrue(float angle){

		transform.RotateAround(ct_start.transform.position,Vector3.up,angle);
		getTruePosition();
	}

	public void changeDirectionRightTrue(float angle){

		transform.RotateAround(ct_start.transform.position,Vector3.up,-angle);
		getTruePosition();
	}

	public bool lookAtMap(int direction) {
		// Direction 1 moves the marker 0.2 units away from the start and 2 moves it 0.2 units
		// closer. 3 and 4 rotate it by plus or minus GameData.changeDir degrees. For example, a
		// marker 1.5 units from the start asked to move closer returns false and stays put. Other
		// direction values only snap the marker and return true.
		getTruePosition();
		if(Vector3.Distance(transform.position , ct_start.transform.position)<2f&&direction==2){
			return false;
		}

		// Moving away is refused once the horizontal distance already exceeds the current cue's
		// distance.
		if(Vector2.Distance(new Vector2(transform.position.x,transform.position.z),new Vector2(ct_start.transform.position.x,ct_start.transform.position.z))>ct_changeCue.getCueDistance()&&direction==1){
			return false;
		}

		switch (direction) {
		case 1:
			oldPos=transform.position;
			moveTmpVec = (transform.position - ct_start.transform.position).normalized;
			// Only x and z change. The next lookAtMap call re-snaps the height through
			// getTruePosition.
			transform.position +=new Vector3(moveTmpVec.x*0.2f,0f,moveTmpVec.z*0.2f);
			ray = transform.position + new Vector3(0f,10f,0f);
			if(isOutOfBound(ray)){
				transform.position=oldPos;
				return false;
			}

			break;
		case 2:
			oldPos=transform.position;
			moveTmpVec = (transform.position - ct_start.transform.position).normalized;
			transform.position -=new Vector3(moveTmpVec.x*0.2f,0f,moveTmpVec.z*0.2f);
			ray = transform.position + new Vector3(0f,10f,0f);
			if(isOutOfBound(ray)){ 
				transform.position=oldPos;
				return false;
			}

			break;
		case 3:
			oldPos=transform.position;
			transform.RotateAround(ct_start.transform.position,Vector3.up,GameData.changeDir);
			ray = transform.position + new Vector3(0f,10f,0f);
			if(isOutOfBound(ray)){
				transform.position=oldPos;
				return false;
			}

			break;
		case 4:
			oldPos=transform.position;
			transform.RotateAround(ct_start.transform.position,Vector3.up,-GameData.changeDir);
			ray = transform.position + new Vector3(0f,10f,0f);
			if(isOutOfBound(ray)){
				transform.position=oldPos;
				return false;
			}
			break;
		}
		return true;
	}

	/// <summary>
	/// Moves the marker along its current direction from the start to exactly the distance of cue
	/// index. The raycast uses layer mask 1, the Default layer, up to 1000 units. The old position
	/// is restored when nothing is hit, the material is missing, the material is named exactly
	/// "inbound" or "outbound", or checkTexture rejects the spot.
	/// </summary>
	public void choiceGoal(int index) {

		Vector3 tmpVec = (transform.position - ct_start.transform.position).normalized;

		Vector3 newVec = ct_start.transform.position + tmpVec * ct_changeCue.getCueDistance(index);

		Vector3 oldPos = transform.position;
		
		
		transform.position= newVec;
		
		Vector3 rayStart = new Vector3 (transform.position.x,transform.position.y+100,transform.position.z);

		Physics.Raycast(rayStart,Vector3.down, out tmpInfo,1000,1);

		bool flag=true;

		if(tmpInfo.collider!=null&&tmpInfo.collider.sharedMaterial!=null)
		{
			if(tmpInfo.collider.sharedMaterial.name.Equals("inbound")
			   ||tmpInfo.collider.sharedMaterial.name.Equals("outbound")){
				flag=false;
			}else{
				transform.position=tmpInfo.point;
			}
		}else {
			flag=false;
		}

		if(!checkTexture.checkIsOutOfBound(transform.position)){
				   flag=false;
		}
				
		if (!flag) {
						transform.position=oldPos;
				} 
	}

	/// <summary>
	/// Picks the highest index from 8 down to 0 whose cue distance still covers the current marker
	/// distance, or 0 if none does. For example, if only indices 0 to 3 reach, index 3 is chosen.
	/// </summary>
	public void dynamicChooseGoal(){
		float tmp = Vector3.Distance (transform.position, ct_start.transform.position);

		int index = 0;
		
		for (int j=8;j>=0;j--) {
			if(tmp<=ct_changeCue.getCueDistance(j)){
				index=j;
				break;
			}
		}
		
		ct_changeCue.setCueIndex (index);

		stateControler.setCuePic ();
	}

	public void choiceGoal() {
		// When putting or auto-putting, the marker goes straight to the hole with the last cue.
		if (GameData.hitState == 2||GameData.hitState==3) {

			transform.position = goalTran.position;
			ct_changeCue.setCueIndex(ct_changeCue.getAllCueCount()-1);
			stateControler.setCuePic ();
			return;
		}

		bestGoal = -1;

		
		float maxDistance = ct_changeCue.getCueDistance (0);
		// Takes the highest-indexed reference point within the index-0 cue distance, then the
		// highest cue index whose distance covers that point.
		for (int i=goalReferCount-1;i>=0;i--) {

			if(Vector3.Distance(goalRefer[i].transform.position, ct_start.transform.position)<=maxDistance){
				bestGoal = i;
				break;
			}
		}
		
		int index = -1;
		
		if (bestGoal!=-1) {
			
			for (int j=8;j>=0;j--) {
				if(Vector3.Distance(goalRefer[bestGoal].transform.position, ct_start.transform.position)<=ct_changeCue.getCueDistance(j)){
					index=j;
					break;
				}
			}
			
			if (bestGoal!=goalReferCount-1) {
						transform.position = goalRefer[bestGoal].transform.position;
				}else {
				// For the last reference point in mode 5, the marker is set short of goalTran by
				// the start-to-hole distance divided by 10.5, or by 11 when getStar is 1. At 210
				// units that puts it 20 units short.
				if(GameData.PLAY_MODE==5){
					float distance=10.5f;
					if(CT_AirDrop.getStar==1){
						distance=11f;
					}
					transform.position = goalTran.position-(goalTran.position-ct_start.transform.position).normalized*Vector3.Distance(ct_start.transform.position,goalTran.position)/distance;
				}else{
					float distance=0f;
					float tmpDistance=11f;

					// The divisor is 11, or 8 for cue indices 0 to 2 or the first stroke. It is
					// lowered by windCount/5 when arrowAround's yaw is at most 90 or at least 270,
					// and raised otherwise. With 11 and windCount 5, that gives 10 or 12, so a
					// hole 120 units away puts the marker 12 or 10 units back.
					if(index==0||index==1||index==2||ct_score.hitCount==1){
						tmpDistance = 8f;
					}

					if(cameraGui.arrowAround.transform.eulerAngles.y<=90f
					   ||cameraGui.arrowAround.transform.eulerAngles.y>=270f){
						distance = tmpDistance-GameData.windCount/5f;
					}else{
						distance = tmpDistance+GameData.windCount/5f;
					}

					float backFromHole = Vector3.Distance(goalRefer[goalReferCount-1].transform.position, ct_start.transform.position)/distance;

					bool b_flag=false;
					while(!b_flag){
						transform.position = goalRefer[goalReferCount-1].transform.position-(goalRefer[goalReferCount-1].transform.position-ct_start.transform.position).normalized*backFromHole;
						
						raycastPos=new Vector3(transform.position.x,transform.position.y+100,transform.position.z);
			if(Physics.Raycast(raycastPos,Vector3.down,out tmpInfo)
			   &&tmpInfo.collider.sharedMaterial!=null){
			   		if(tmpInfo.collider.sharedMaterial.name.Contains("green")
			   			||tmpInfo.collider.sharedMaterial.name.Contains("greenEdge")
			   			||tmpInfo.collider.sharedMaterial.name.Contains("fairway")){
				   		b_flag=true;
			   		}
				   }
						if(!b_flag){
							// Moves the marker one unit closer to the hole each pass, until the
							// ground below has a material name containing green, greenEdge or
							// fairway.
							backFromHole--;
						}

					}

				}


			}


		}else {

			index=0;

			int minIndex = -1;

			float minDistance = 1000;

			// When no reference point is in range, the nearest one sets the direction and the
			// marker goes out along it at the index-0 cue distance. Ties go to the lower index
			// because of the <= test.
			for (int j=goalReferCount-1;j>=0;j--) {
				if(Vector3.Distance(goalRefer[j].transform.position, ct_start.transform.position)<=minDistance){
					minIndex=j;
					minDistance = Vector3.Distance(goalRefer[j].transform.position, ct_start.transform.position);
				}
			}

			transform.position = ct_start.transform.position + (goalRefer[minIndex].transform.position-ct_start.transform.position).normalized* ct_changeCue.getCueDistance(0);

			bestGoal = minIndex;


		}

					raycastPos=new Vector3(transform.position.x,transform.position.y+100,transform.position.z);
					Physics.Raycast(raycastPos,Vector3.down,out tmpInfo);
					transform.position=tmpInfo.point;

		// The first stroke always uses cue index 0, except in mode 5.
		if(GameData.PLAY_MODE!=5)
		if(ct_score.hitCount==1){
			index=0;
		}

		ct_changeCue.setCueIndex (index);

		stateControler.setCuePic ();

		if(GameData.PLAY_MODE==7){
			// 练习瞄准
			Vector3 start = ct_start.transform.position;
			Vector3 goal = goalRefer[bestGoal].transform.position;
			Vector3 position = start+(goal-start)-(goal-start).normalized*5f;

			transform.position = position;

			raycastPos=new Vector3(transform.position.x,transform.position.y+100,transform.position.z);
			Physics.Raycast(raycastPos,Vector3.down,out tmpInfo);
			transform.position=tmpInfo.point;

			position = transform.position;

			CT_TargetPractice.target = position;

			yuanhuan.SetActiveRecursively(true);

			yuanhuan.transform.position = CT_TargetPractice.target;
		}

		if(GameData.PLAY_MODE==6){
			// 练习抛物线
			Vector3 start = ct_start.transform.position;
			Vector3 goal = goalRefer[bestGoal].transform.position;
			Vector3 position = start+(goal-start)-(goal-start).normalized*5f;

			yuanhuan.transform.position = new Vector3(yuanhuan.transform.position.x,ct_start.transform.position.y,yuanhuan.transform.position.z);
			yuanhuan.transform.eulerAngles = new Vector3(270f,0,0);
			yuanhuan.transform.LookAt(ct_start.transform);

			CT_ParabolaMaster.target = position+new Vector3(0,2.4f,0);
			
			yuanhuan.transform.position = CT_ParabolaMaster.target;
			
			yuanhuan.SetActiveRecursively(true);

			yuanhuan.transform.eulerAngles = new Vector3(yuanhuan.transform.eulerAngles.x+90,
			                                             yuanhuan.transform.eulerAngles.y,
			                                             yuanhuan.transform.eulerAngles.z);
		}

	}

	public Vector3 getCameraEndPosition() {

		//洞口右侧一点
		return ct_lookMap.getCameraRightPosition ();
	}

	public float getStandardPower() {
		float power = 0;

		// Drive power: between the previous cue's distance and this cue's distance it maps
		// linearly to 0.7 to 1.0. From 5 units up to the previous cue's distance it rises from
		// 0.15 to just under 0.7, and below 5 units it is 0.15*d/5. For example, a band of 100 to
		// 150 with a distance of 125 gives 0.7+0.3*25/50 = 0.85.
		if (GameData.hitState == 1) {
						float distance = Vector3.Distance (ct_start.transform.position, transform.position);
			
						float maxCueDistance = ct_changeCue.getCueDistance ();
			
						float minCueDistance = ct_changeCue.getBeforeThisCueDistance ();
			
						if (distance >= minCueDistance) {

								power = 0.7f + 0.3f * (distance - minCueDistance) / (maxCueDistance - minCueDistance);

						} else if (distance >= 5) {
								power = 0.15f + 0.54999995f * (distance - 5) / (minCueDistance - 5);
						} else {
								power = 0.15f * distance / 5f;
						}
				} else {
						float distance = Vector3.Distance (ct_start.transform.position, transform.position);
						// Put power is 0.3 at 4 units or less and 0.9 at 12 or more. In between it
						// is linear and rounded to one decimal through a string format and parse,
						// so 8 units gives 0.6.
						if (distance >= 12f) {
								power = 0.9f;
						} else if (distance <= 4f) {
								power = 0.3f;
						} else {
								power = (distance - 4f) / 8f * 0.6f + 0.3f;
								power = float.Parse (power.ToString ("#0.0"));
						}
				}

		return power;
	}

	public float getStandardAcc() {
		float acc = 0.5f;

		return acc;
	}

	public void freshGoal(int index) {
		// Only index 2 starts the camera lerp toward the point beside the hole.
		if (index == 2) {
			ct_camera.lerpAnimation(ct_camera.transform.position,getCameraEndPosition());
		}
	}

	public bool checkGoal() {
		// True when the ball is less than 1 unit from goalTran: 0.6 units gives true and 1.2 units
		// gives false.
		if (Vector3.Distance(ct_ball.ball.transform.position,goalTran.position)<1f) {
			return true;		
		}
		return false;
	}

	public string checkMaterial() {
		raycastPos=new Vector3(transform.position.x,transform.position.y+100,transform.position.z);
		// The mask 1+2^12 covers layers 0 and 12. The method returns "noMaterial" when nothing is
		// hit or the collider has no shared material.
		if(Physics.Raycast(raycastPos,Vector3.down,out tmpInfo,1000,1+(int)Mathf.Pow(2,12))
		   &&tmpInfo.collider.sharedMaterial!=null){
			return tmpInfo.collider.sharedMaterial.name;
		}

		return "noMaterial";
	}

	bool isOutOfBound(Vector3 ray) {

		// Negates checkTexture.checkIsOutOfBound, so a true result from that call means the spot
		// is accepted.
		return !checkTexture.checkIsOutOfBound();
	}
	
	private int checkRedFlag() {

		//用来显示红旗偏离

		int tmp = 0;

		float cutAngle = 0f;

		Vector3 BI = transform.position - ct_start.transform.position;

		Vector3 BE = goalTran.transform.position - ct_start.transform.position;

		cutAngle = Vector3.Angle(BI,BE);

		// A signed 2-D cross product of the x-z parts, divided by both lengths, roughly the sine
		// of the angle between start-to-marker and start-to-hole. It is bucketed at 0.01, 0.04 and
		// 0.07 on either side into -3 to 3, so 0.05 gives 2 and -0.02 gives -1.
		cutAngle = BI.x*BE.z-BI.z*BE.x;

		cutAngle = cutAngle / BI.magnitude / BE.magnitude;



		if (cutAngle >= -0.01f && cutAngle <= 0.01f) {
			tmp = 0;
				} else if (cutAngle > 0.01f && cutAngle <= 0.04f) {
			tmp = 1;
		} else if (cutAngle < -0.01f && cutAngle >= -0.04f) {
			tmp = -1;
		} else if (cutAngle > 0.04f && cutAngle <= 0.07f) {
			tmp = 2;
		} else if (cutAngle < -0.04f && cutAngle >= -0.07f) {
			tmp = -2;
		} else if (cutAngle > 0.07) {
			tmp = 3;
		} else {
			tmp = -3;
		}

		cameraGui.guiArrow (tmp);

		return 1;
	}


}
