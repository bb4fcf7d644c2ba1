/*
 * Shapes the ball's landing and roll. An outside caller passes each ground contact to
 * onCollisionEnter, which scales and reflects the impact velocity by surface type. OnCollisionStay
 * applies rolling friction and decides when the ball has stopped. FixedUpdate keeps the last two
 * velocities, so oldVel holds the speed before impact, and it filters sudden upward jumps. Water
 * goes to pushWater and other stops to ballStop; both show a surface label through materialAppear
 * and end the stage later with Invoke. The trigger flag, set by ground contact, lets the goal
 * trigger drop the ball into the hole.
 */
using UnityEngine;

public class BallGroundColider : MonoBehaviour {
	public GameObject ball;
	public CT_Ball ct_ball;
	public Vector3 oldVel;
	private Vector3 newVel;
	public Transform goal;
	private float startVel = 0;
	private float endVel = 0;
	private float powerLose = 0;
	
	private const float TIME_MIN = 0.4f;
	/// <summary>
	/// Seconds the speed must stay at or below 0.51 before the ball counts as stopped; also the
	/// delay before the splash stops emitting.
	/// </summary>
	private const float LAST_MIN = 0.2f;
	
	/// <summary>
	/// Velocity multiplier for rolling friction, chosen per surface in OnCollisionStay; a surface
	/// not listed there keeps the last value.
	/// </summary>
	private float speedDown;
	private Vector3 acc;
	private float accData;
	private float enterStartTime;
	private float lastTime = 0;
	/// <summary>
	/// lastFlag and lastTime form the slow-speed timer; any speed above 0.51 clears lastFlag.
	/// </summary>
	private bool lastFlag = false;
	
	//摩檫
	public forecastFPS forecast;
	/// <summary>
	/// Step counter that spaces damping to every second or third stay call.
	/// </summary>
	private int count = 0;
	public CT_Camera ct_camera;
	// Use this for initialization
	void Start () {
	}
	private bool isStay = false;
	/// <summary>
	/// Set on ground contact and cleared after the goal drop, so the next drop needs a fresh
	/// contact.
	/// </summary>
	private bool trigger = false;
	/// <summary>
	/// Index of the surface label now shown, so materialDisAppear hides that same label.
	/// </summary>
	private int materialIndex = 0;
	/// <summary>
	/// The ball is snapped into the hole only after touching ground and only when slower than the
	/// limit: 4.5 in play mode 5, otherwise 2. hitState 3 skips the speed check.
	/// </summary>
	void OnTriggerEnter(Collider other){
		float ballTriggerVel = 0;
		if (GameData.PLAY_MODE == 5){
			ballTriggerVel = 4.5f;
		}else{
			ballTriggerVel = 2;
		}
		ct_ball.ballRotation(0);
		if(other.collider.sharedMaterial != null){
			if(other.collider.sharedMaterial.name.Equals("water"))
			{
				pushWater(other.sharedMaterial.name);
			}
		}
		if(other.collider.sharedMaterial != null)
		{
			if(other.collider.sharedMaterial.name.Equals("goal") && !rigidbody.isKinematic){
				if(trigger){
					if(rigidbody.velocity.magnitude < ballTriggerVel){
						trigger = false;
						// Placed 0.025 below the goal and pushed down at 1.5 so it falls through
						// the hole.
						transform.position = new Vector3(goal.position.x,goal.transform.position.y - 0.025f,goal.position.z);
						rigidbody.velocity =  new Vector3(0,-1.5f,0);
					}
				}
				if(trigger && GameData.hitState == 3){
					//相对于semi游戏
					trigger = false;
					transform.position = new Vector3(goal.position.x,goal.transform.position.y - 0.025f,goal.position.z);
					rigidbody.velocity =  new Vector3(0,-1.5f,0);
				}
			}
		}
	}
	/// <summary>
	/// Repeats the goal and water handling every physics step while the ball stays inside, so a
	/// ball that entered too fast can still drop once it slows.
	/// </summary>
	void OnTriggerStay(Collider other){
		float ballTriggerVel = 0;
		if (GameData.PLAY_MODE == 5){
			ballTriggerVel = 4.5f;
		}else{
			ballTriggerVel = 2;
		}
		
		if(other.sharedMaterial != null){
			if(other.sharedMaterial.name.Equals("water"))
			{
				pushWater(other.sharedMaterial.name);
			}
		}
		if(other.collider.sharedMaterial != null){
			if(other.collider.sharedMaterial.name.Equals("goal") && !rigidbody.isKinematic){
				if(trigger){
					if(rigidbody.velocity.magnitude < ballTriggerVel){
					trigger = false;
					transform.position = new Vector3(goal.position.x,goal.transform.position.y - 0.025f,goal.position.z);
					rigidbody.velocity =  new Vector3(0,-1.5f,0);
					}
				}
				if(trigger && GameData.hitState == 3){
					//相对于semi游戏
					trigger = false;
					transform.position = new Vector3(goal.position.x,goal.transform.position.y - 0.025f,goal.position.z);
					rigidbody.velocity =  new Vector3(0,-1.5f,0);
				}
			}
		}
	}
	
	
	public void notifyCameraDrop(){
			ct_camera.dropGround();
	}
	/// <summary>
	/// Entry point for each ground contact. s names the surface, groundHigh is its height, raycast
	/// serves as the reflection normal, and checkFlag 0 marks the first contact.
	/// </summary>
	public void onCollisionEnter(string s,float groundHigh,Vector3 raycast,int checkFlag){
	if(GameData.PLAY_MODE == 7 || GameData.PLAY_MODE == 6){
			gameObject.layer = LayerMask.NameToLayer("Ball");
		}
		
		isStay = false;
		trigger = true;
		// First contact keeps a per-surface fraction of oldVel: ballX for horizontal and ballY for
		// vertical. ballType 1 bounces more and ballType 3 sticks.
		if(checkFlag == 0){//第一碰撞
			
			enterStartTime = Time.time;
			lastFlag = false;
			float ballY = 1;
			float ballX = 1;
			//碰撞时的速度
			if(Mathf.Abs(oldVel.y) > 0)
			{
				// The first landing sets dropGround once and tells the camera, except when it
				// lands in water.
				if(!ct_ball.ball.dropGround){
					ct_ball.ball.dropGround = !ct_ball.ball.dropGround;
					if(!s.Equals("water")){
						notifyCameraDrop();
					}
				}
				switch(s){
				  case "bunker":  
					ballY = 0.15f;
					ballX = 0.1f;
					ct_ball.smokeTail.active = true;
					// Subtracting a negative y places the smoke 0.3 above the ball.
					ct_ball.smokeTail.transform.position = ct_ball.ball.transform.position -  new Vector3(0,-0.3f,0);
					ct_ball.smokeTail.GetComponent<ParticleSystem>().Play();
					//判断fireBall
					if(GameData.ballType == 1){
						ballY += 0.25f;
						ballX += 0.1f;
					}
					if(GameData.ballType == 3)
					{
						ballY = 0;
						ballX = 0;
						//角度也要按弹射设置
						transform.position = new Vector3(transform.position.x,groundHigh + 0.08f,transform.position.z);
					}
					break;
				  case "green":  
						ballY = 0.35f;
						ballX = 0.35f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.25f;
							ballX += 0.1f;
						}
						if(GameData.ballType == 3)
						{
							//角度也要按弹射设置
							transform.position = new Vector3(transform.position.x,groundHigh + 0.08f,transform.position.z);
							ballY = 0;
							ballX = 0;
						}
				  break;
				  case "greenEdge":  
						ballY = 0.35f;
						ballX = 0.35f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.25f;
							ballX += 0.1f;
						}
						if(GameData.ballType == 3)
						{
							//角度也要按弹射设置
							transform.position = new Vector3(transform.position.x,groundHigh + 0.08f,transform.position.z);
							ballY = 0;
							ballX = 0;
						}
				  break;
				  case "fairway":  
						ballY = 0.4f;
						ballX = 0.35f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.3f;
							ballX += 0.1f;
						}
						if(GameData.ballType == 3)
						{
							//角度也要按弹射设置
							transform.position = new Vector3(transform.position.x,groundHigh + 0.08f,transform.position.z);
							ballY = 0;
							ballX = 0;
						}
				  break;
				  case "rough":  
						ballY = 0.2f;
						ballX = 0.15f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.25f;
							ballX += 0.1f;
						}
						if(GameData.ballType == 3)
						{
							//角度也要按弹射设置
							transform.position = new Vector3(transform.position.x,groundHigh + 0.08f,transform.position.z);
							ballY = 0;
							ballX = 0;
						}
				  break;
				  case "inbound":  
						ballY = 0.25f;
						ballX = 0.2f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.25f;
							ballX += 0.1f;
						}
						if(GameData.ballType == 3)
						{
							//角度也要按弹射设置
							transform.position = new Vector3(transform.position.x,groundHigh + 0.08f,transform.position.z);
							ballY = 0;
							ballX = 0;
						}
				  break;
				  case "water":
						pushWater(s);
						return;
				  case "noMaterial":  
						ballY = 0.3f;
						ballX = 0.3f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.25f;
							ballX += 0.1f;
						}
						if(GameData.ballType == 3)
						{
							//角度也要按弹射设置
							transform.position = new Vector3(transform.position.x,groundHigh + 0.08f,transform.position.z);
							ballY = 0;
							ballX = 0;
						}
				  break;
				 }
				// Example on fairway with ballType 1: ballX 0.45 and ballY 0.7 turn oldVel
				// (10,-5,0) into (4.5,-3.5,0).
				rigidbody.velocity = new Vector3(ballX*oldVel.x,ballY*oldVel.y,ballX*oldVel.z);
				
				//碰撞反弹路线
				Vector3 tanVelocity = Vector3.Reflect(rigidbody.velocity,raycast);
				// Reflecting off a tilted normal can raise vertical speed, so it is capped at
				// twice the scaled vertical speed, sign kept. With normal (0,1,0), (4.5,-3.5,0)
				// reflects to (4.5,3.5,0) and no cap applies.
				if(Mathf.Abs(tanVelocity.y)>Mathf.Abs(rigidbody.velocity.y)*2){
    					rigidbody.velocity = new Vector3(tanVelocity.x , tanVelocity.y/Mathf.Abs(tanVelocity.y)*Mathf.Abs(rigidbody.velocity.y)*2 ,tanVelocity.z);
				}else{
					rigidbody.velocity = tanVelocity;
				}
				
				if(ballY!=0 || ballX!=0){
					Vector3 dropForce = Vector3.zero;
					float angle = 0;
					//角度决定x,y速度
					switch(GameData.ballDropDir){
						case 1: angle = -90;  break;
						case 2: angle = -45;  break;
						case 3: angle = 0; break;
						case 4: angle = 45; break;
						case 6: angle = 180; break;
						case 5: angle = 90; break;
						case 0: angle = -1; break;
					}
					if(angle != -1){
						// Rotation about the vertical axis: at 90 degrees, horizontal velocity
						// (vx,vz) gives direction (-vz,vx), normalized, then scaled to a force of
						// 300.
						dropForce = new Vector3(rigidbody.velocity.x * angleCos(angle) -  rigidbody.velocity.z * angleSin(angle),0,rigidbody.velocity.z * angleCos(angle) + rigidbody.velocity.x *angleSin(angle)).normalized;
						ct_ball.ball.rigidbody.AddForce(dropForce * 2f * 150f, ForceMode.Force);
					}
				}
			}
		}else{//非第一碰撞或者静止碰撞
				// Later contacts mostly damp only vertical speed. ballX stays 1 except on inbound
				// (0.2), and greenEdge gets no fire-ball bonus.
				float ballY = 1;
				float ballX = 1;
				switch(s){
				  case "bunker":  
						ballY = 0.15f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.30f;
						}
				  break;
				  case "green":  
						ballY = 0.35f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.30f;
						}
				  break;
				  case "greenEdge":  
						ballY = 0.35f;
				  break;
				  case "fairway":  
						ballY =0.4f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.30f;
						}
				  break;
				  case "rough":  
						ballY = 0.2f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.30f;
						}
				  break;
				  case "inbound":  
						ballY = 0.1f;
						ballX = 0.2f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.30f;
						}
				  break;
				  case "noMaterial":  
						ballY = 0.3f;
						//判断fireBall
						if(GameData.ballType == 1){
							ballY += 0.30f;
						}
				  break;
				  case "water":
						pushWater(s);
						return;
				 }
				rigidbody.velocity = new Vector3(ballX*oldVel.x,ballY*oldVel.y,ballX*oldVel.z);
				
				//碰撞反弹路线
				Vector3 tanVelocity = Vector3.Reflect(rigidbody.velocity,raycast);
				if(Mathf.Abs(tanVelocity.y)>Mathf.Abs(rigidbody.velocity.y)*2){
    					rigidbody.velocity = new Vector3(tanVelocity.x , tanVelocity.y/Mathf.Abs(tanVelocity.y)*Mathf.Abs(rigidbody.velocity.y)*2 ,tanVelocity.z);
				}else{
					rigidbody.velocity = tanVelocity;
				}
		}
	}
	
	void OnCollisionEnter(Collision collision)  
    	{  
		// Only a falling ball triggers ballRotation(0); isStay is cleared on every new contact.
		if(collision.gameObject.GetComponent<Ball>() != null){
			if(collision.gameObject.rigidbody.velocity.y < 0)
			{
				ct_ball.ballRotation(0);
			}
		}
		isStay = false;
    	}  
	
	void OnCollisionStay(Collision collision)  
    	{  
		trigger = true;
		isStay = true;
		Vector3 stayVelocity = rigidbody.velocity;
		// A ball with zero velocity gets no friction or stop checks.
		if(stayVelocity.magnitude != 0 )
		{
			//碰撞停留,可以产生摩檫力度
			string materialName = string.Empty;
			//碰撞某平台
			if(collision.collider.sharedMaterial != null){
				materialName = collision.collider.sharedMaterial.name;
				switch(materialName){
				  case "green":  
						speedDown = 0.85f;
				  break;
				  case "greenEdge":  
						speedDown = 0.85f;
				  break;
				  case "bunker":  
						speedDown = 0.7f;
				  break;
				  case "rough":  
						speedDown = 0.75f;
				  break;
				  case "fairway":  
						speedDown = 0.85f;
				  break;
				  case "inbound":  
						speedDown = 0.7f;
				  break;
				 }
			}else{
				// Surfaces without a physics material use the lightest damping, 0.95.
				speedDown = 0.95f;
			}
			if (collision.collider.sharedMaterial != null)
			{
				if (!collision.collider.sharedMaterial.name.Equals("water"))
				{
						// hitState 1 damps by multiplying the velocity: on green a ball at 2 drops
						// to 1.7. This happens every second step, or every step in a bunker.
						if(GameData.hitState == 1){
							if(count++ % 2 == 0 || materialName.Equals("bunker")){
								rigidbody.velocity *= speedDown;
								// The first step at or below 0.51 starts the timer. After more
								// than 0.2 s the ball stops, unless water lies ahead; then it
								// keeps rolling at 0.6 toward it.
								if(gameObject.rigidbody.velocity.magnitude <= 0.51f)
								{
									if(!lastFlag){
										lastFlag = true;
										lastTime = Time.time;
									}else{
										if(Time.time - lastTime > LAST_MIN) 
										{
											if(!checkFrontIsWater()){
												ballStop(collision.collider.sharedMaterial.name); 
											}else{
												rigidbody.velocity = rigidbody.velocity.normalized*0.5f*1.2f;
											}
										}
									}
									// ballType 3 stops at once, without waiting for the timer.
									if(GameData.ballType == 3)//semi游戏
									{
										ballStop(collision.collider.sharedMaterial.name); 
									}
								}else{
									lastFlag = false;
								}
								// Restarts the counter before it can grow without limit.
								if(count > 1000000){
									count = 0;
								}
							}
						}else
						{
							//加速度
							accData = 3;
							Vector3 position = transform.position + new Vector3(0,10,0);
							RaycastHit hit;
							if(Physics.Raycast(position, Vector3.down, out hit, 100, 1))
							{
							if(hit.collider.sharedMaterial != null && !hit.collider.sharedMaterial.name.Equals("green"))
							{
									accData = accData*2;
								}
							}
							//semi游戏
							if(GameData.hitState == 3)
							{
								accData = 0;
							}

							//锁定y轴,减速运动
							acc = -rigidbody.velocity;
							acc.y = 0;
							acc = acc.normalized * accData;
							rigidbody.AddForce(acc,ForceMode.Acceleration);
							
							
							if(gameObject.rigidbody.velocity.magnitude <= 0.51f)
							{
								if(!lastFlag){
									lastFlag = true;
									lastTime = Time.time;
								}else{
									if(Time.time - lastTime > LAST_MIN) 
									{
										ballStop(collision.collider.sharedMaterial.name); 
									}
								}
							}else{
								lastFlag = false;
							}
					}
				}else
				{
					pushWater(collision.collider.sharedMaterial.name);
				}
			}else{//碰撞空平台
				// Without a material, damping applies every third step and a stop is reported as
				// noMaterial.
				if(count++ % 3 == 0){
					rigidbody.velocity *= speedDown;
				}
				if(gameObject.rigidbody.velocity.magnitude <= 0.51f)
				{
					if(!lastFlag){
						lastFlag = true;
						lastTime = Time.time;
					}else{
						if(Time.time - lastTime > LAST_MIN) 
						{
							ballStop("noMaterial"); 
						}
					}
				}else{
					lastFlag = false;
				}
			}
		}
    	}  
	/// <summary>
	/// Ends the flight in water. While the splash object is inactive, this scores the drop as 2,
	/// freezes and hides the ball and shadow, and shows the splash. Emission stops at 0.2 s, the
	/// label hides with the sad reaction at 2 s, and the stage ends at 5 s.
	/// </summary>
	void pushWater(string name){
		if(!ct_ball.water.gameObject.active)
		{
			ct_ball.ct_ach.dropWater();
			ct_ball.ct_audio.playSound(STATE_AUDIO_NAME.DROP_WATER);
			
			materialAppear(name);
			ct_ball.ct_score.setDropArea(name);
			gameObject.rigidbody.velocity = Vector3.zero;
			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;
			ct_ball.ball.gameObject.SetActiveRecursively(false);
			ct_ball.ballShadow.gameObject.SetActiveRecursively(false);
			GameData.hitScore = 2;
			ct_ball.water.transform.position = ct_ball.ball.transform.position;
			setWaterAppear();
			if(GameData.ballType == 0)
			{
				ct_ball.resumeFireBall();
			}
			Invoke("setWaterDisappear",LAST_MIN);
			Invoke("stageEnd",5f);
			Invoke("sad",2f);
		}
	}
	void sad(){
		materialDisAppear();
		ct_ball.girlSad();
	}
	void stageEnd(){
		materialDisAppear();
		// Restores the hit material saved in GameData.oldHitMaterial before ending the flight.
		GameData.hitMaterial = GameData.oldHitMaterial;
		ct_ball.endBallFly();
	}
	void setWaterAppear(){
			ct_ball.water.emit = true;
			ct_ball.water.gameObject.SetActiveRecursively(true);
			
	}
	/// <summary>
	/// Speeds at or below 1 give no smoke; above that, five per unit, so 2.3 gives 11.
	/// </summary>
	int smokeNum(float v){
		if(v <= 1)
			return 0;
		return (int)(v * 5);
	}
	/// <summary>
	/// Emission stops first and the object is hidden one second later, so particles already emitted
	/// can fade.
	/// </summary>
	void setWaterDisappear(){
			ct_ball.water.emit = false;
			Invoke("setWaterFalse",1);
	}
	void setWaterFalse(){
			ct_ball.water.gameObject.SetActiveRecursively(false);
	}
	//获取水花数量
	int waterNum(int num){
		ct_ball.water.minEmission = ct_ball.water.maxEmission = num;
		return num / 2;
	}
	void FixedUpdate () {
		// oldVel holds the previous step's velocity, so onCollisionEnter reads the speed before
		// the collision changed it.
		oldVel = newVel;
		newVel = rigidbody.velocity;
		//碰撞时的速度过滤
		if(GameData.hitState != 1){
			if(newVel.y > 0 && Mathf.Abs(newVel.y) > 1.2f*Mathf.Abs(oldVel.y) && Mathf.Abs(newVel.y) > 1){
    				rigidbody.velocity = new Vector3(oldVel.x ,newVel.y/Mathf.Abs(newVel.y)*Mathf.Abs(oldVel.y), oldVel.z);
    				newVel = rigidbody.velocity;
			}
		}else{
			if(newVel.y > 0 && oldVel.magnitude != 0 && Mathf.Abs(newVel.y) > 1.2f*Mathf.Abs(oldVel.y) && Mathf.Abs(newVel.y) > 2.5f){
    				rigidbody.velocity = new Vector3(oldVel.x ,newVel.y/Mathf.Abs(newVel.y)*Mathf.Abs(oldVel.y), oldVel.z);
    				newVel = rigidbody.velocity;
				}
		}
	}
	/// <summary>
	/// Surface labels by index: 0 bunker, 1 green, 2 fairway, 3 rough, 4 inbound, outbound and
	/// noMaterial, 5 greenEdge, 6 water.
	/// </summary>
	public GameObject[] materialObj = new GameObject[7];
	public GameObject[] sign = new GameObject[3];
	public void materialDisAppear(){
		materialObj[materialIndex].active = false;
	}
	
	/// <summary>
	/// Unknown names show nothing and leave materialIndex unchanged.
	/// </summary>
	public void materialAppear(string name){
		switch(name){
				  case "bunker":  
						materialObj[0].active = true;
						materialObj[0].animation.Play("materialAppear");
						materialIndex = 0;
						break;
				  case "green":  
						materialObj[1].active = true;
						materialObj[1].animation.Play("materialAppear");
						materialIndex = 1;
						break;
				  case "fairway":  
						materialObj[2].active = true;
						materialObj[2].animation.Play("materialAppear");
						materialIndex = 2;
						break;
				  case "rough":  
						materialObj[3].active = true;
						materialObj[3].animation.Play("materialAppear");
						materialIndex = 3;
						break;
				  case "inbound":  
						materialObj[4].active = true;
						materialObj[4].animation.Play("materialAppear");
						materialIndex = 4;
						break;
				  case "outbound":  
						materialObj[4].active = true;
						materialObj[4].animation.Play("materialAppear");
						materialIndex = 4;
						break;
				  case "greenEdge":  
						materialObj[5].active = true;
						materialObj[5].animation.Play("materialAppear");
						materialIndex = 5;
						break;
				  case "water":  
						materialObj[6].active = true;
						materialObj[6].animation.Play("materialAppear");
						materialIndex = 6;
						break;
				  case "noMaterial":  
						materialObj[4].active = true;
						materialObj[4].animation.Play("materialAppear");
						materialIndex = 4;
						break;
				 }
	}
	
	/// <summary>
	/// Halts the ball where it lies unless it is out of bounds. Inbound and noMaterial go to
	/// ct_ball.checkBound; other surfaces end the stage after 3 s for hitState 1, otherwise after 1
	/// s.
	/// </summary>
	void ballStop(string name){
		if(GameData.isOutOfBound)
			return;
		accData = 0;
		isStay = false;
		gameObject.rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		GameData.hitScore = 1;
		GameData.ballStop = true;
		ct_ball.disAppearTrail();

		materialAppear(name);
		ct_ball.ct_score.setDropArea(name);
		if(GameData.ballType == 0)
		{
			ct_ball.resumeFireBall();
		}
		if(name.Equals("inbound") || name.Equals("noMaterial"))
		{
			ct_ball.checkBound(name,1);
		}else{
			//真实球
			if(GameData.hitState == 1){
					Invoke("stageEnd",3);
			}else{
					Invoke("stageEnd",1);
			}
		}
	}
	
	private void addForce(){
		Vector3 vF = -rigidbody.velocity / Time.fixedDeltaTime;
		rigidbody.AddForce(vF, ForceMode.Force);
	}
	/// <summary>
	/// Exact values only for multiples of 45 from -135 to 180, which covers every angle ballDropDir
	/// sets; other angles give 0.
	/// </summary>
	private float angleSin(float angle){
		if(angle == 0 || angle == 180)
			return 0;
		if(angle == 90)
			return 1;
		if(angle == -90)
			return -1;
		if(angle == 45 || angle == 135)
			return 0.707f;
		if(angle == -45 || angle == -135)
			return -0.707f;
		return 0;
	}
	private float angleCos(float angle){
		if(angle == 0)
			return 1;
		if(angle == 180)
			return -1;
		if(angle == 90 || angle == -90)
			return 0;
		if(angle == 45 || angle == -45)
			return 0.707f;
		if(angle == 135 || angle == -135)
			return -0.707f;
		return 0;
	}
	
	/// <summary>
	/// Looks 0.8 ahead along the velocity by casting down from 10 above. Water counts, and so does
	/// a bunker surface more than 0.15 below the ball.
	/// </summary>
	public bool checkFrontIsWater(){
		Vector3 ray = ct_ball.ball.rigidbody.velocity.normalized*0.8f + ct_ball.ball.transform.position;
		ray = ray + new Vector3(0,10,0);
		RaycastHit hitRes;
		if(Physics.Raycast(ray,-Vector3.up,out hitRes)){
			if(hitRes.collider.sharedMaterial != null && hitRes.collider.sharedMaterial.name.Equals("water")){
				return true;
			}else{//判断该区域是否有静止的水坑。
				if(ct_ball.ball.transform.position.y - hitRes.point.y > 0.15f && hitRes.collider.sharedMaterial != null && hitRes.collider.sharedMaterial.name.Equals("bunker")){
					return true;
				}
			}
		}
		return false;
	}
	
}
