using UnityEngine;

/// <summary>
/// The real ball: puts it on the lie, launches it from the club, the aim, the swing's power and
/// accuracy, the ball type and the wind, and ends each flight: stopped (checkIsEnd 1), or the
/// one shot of a challenge mini-game (2). A ball in the water or out of bounds goes back to where
/// it was hit from, a penalty stroke added.
/// </summary>
public class CT_Ball : MonoBehaviour {
	// Wind acceleration for each unit of GameData.wind while the ball flies.
	public const float WIND_FORCE = 0.08f;
	// A shot misses by up to this many degrees when the accuracy needle is far from its zone.
	public const float MISS_ANGLE = 30f;
	// Deceleration of a rolling ball on the green (BallGroundColider's brake).
	public const float GREEN_BRAKE = 3f;
	public const float TEE_HEIGHT = 0.05f;

	public Ball ball;
	public GameObject smokeTail;
	public ParticleEmitter water;
	public GameObject ballShadow;
	public GameObject trail;
	public GameObject fireBall;
	public CT_Achievement ct_ach;
	public CT_Audio ct_audio;
	public CT_Score ct_score;
	public CT_Camera ct_camera;
	public CT_Player ct_player;
	public CT_Start ct_start;
	public CT_Goal ct_goal;
	public GUIControler guiControler;
	public CT_ChangeCue ct_changeCue;
	public BallPathControler ballPathControler;
	public forecastFPS forecast;
	public Texture[] ballTexture = new Texture[7];
	private int m_isEnd;
	private bool isFlying;
	private Vector3 hitPosition;
	private Vector3 landPosition;
	// The flight's closest pass to the parabola's ring.
	private float closest;

	// The ball on the tee, no splash or smoke showing.
	public void init(){
		m_isEnd = 0;
		isFlying = false;
		water.gameObject.SetActiveRecursively(false);
		smokeTail.SetActiveRecursively(false);
		placeBall(ct_start.transform.position + new Vector3(0, TEE_HEIGHT, 0));
	}

	// The ball ready at the lie (where it stopped) for a putt.
	public void freshBall(){
		placeBall(ct_start.transform.position);
	}

	void placeBall(Vector3 position){
		ball.gameObject.SetActiveRecursively(true);
		ball.rigidbody.velocity = Vector3.zero;
		ball.rigidbody.isKinematic = true;
		ball.rigidbody.useGravity = false;
		ball.transform.position = position;
		ballShadow.SetActiveRecursively(true);
	}

	public void setBallTexture(int index){
		ball.renderer.material.mainTexture = ballTexture[index];
	}

	/// <summary>
	/// Carry of a full swing with this power: the inverse of CT_Goal.getStandardPower, so the
	/// recommended power reaches the aim. A putt rolls 4 to 12 units over 0.3 to 0.9.
	/// </summary>
	public float getHitDistance(float power){
		if (GameData.hitState != 1) {
			if (power <= 0.3f) return 4f * power / 0.3f;
			return 4f + (power - 0.3f) / 0.6f * 8f;
		}
		float max = ct_changeCue.getCueDistance();
		float min = ct_changeCue.getBeforeThisCueDistance();
		if (power >= 0.7f) return min + (power - 0.7f) / 0.3f * (max - min);
		if (power >= 0.15f) return 5f + (power - 0.15f) / 0.55f * (min - 5f);
		return 5f * power / 0.15f;
	}

	public void hitBall(){
		float power = GameData.powerTrueData;
		// The fire ball flies with 120% power.
		if (GameData.ballType == 1) power *= 1.2f;
		float distance = getHitDistance(power);
		Vector3 dir = ct_goal.transform.position - ct_start.transform.position;
		dir.y = 0;
		dir = dir.normalized;
		// A shot off the accuracy zone turns away to the right.
		float miss = GameData.accTrueData * MISS_ANGLE;
		dir = new Vector3(dir.x * Mathf.Cos(miss * Mathf.Deg2Rad) + dir.z * Mathf.Sin(miss * Mathf.Deg2Rad), 0,
			dir.z * Mathf.Cos(miss * Mathf.Deg2Rad) - dir.x * Mathf.Sin(miss * Mathf.Deg2Rad));
		Vector3 velocity;
		float k = ballPathControler.up_to_forward_velocity;
		if (GameData.hitState == 1 && k > 0) {
			// On flat ground a launch of forward speed v and upward speed k*v carries 2*k*v*v/g.
			float g = -Physics.gravity.y;
			float v = Mathf.Sqrt(distance * g / (2f * k));
			velocity = dir * v + Vector3.up * (k * v);
		} else {
			velocity = dir * Mathf.Sqrt(2f * GREEN_BRAKE * distance);
		}
		hitPosition = ball.transform.position;
		landPosition = hitPosition;
		closest = float.MaxValue;
		m_isEnd = 0;
		isFlying = true;
		GameData.ballStop = false;
		GameData.isOutOfBound = false;
		ball.dropGround = false;
		forecast.checkFlag = 0;
		trail.SetActiveRecursively(true);
		fireBall.SetActiveRecursively(GameData.ballType == 1);
		if (GameData.ballType != 0) useBall();
		ct_ach.hitAdd();
		ball.setStartVelocity(velocity);
		ball.hitBall();
		ct_camera.hitBall();
		// The hit camera shows the wind and the distance; a putt hides them.
		if (GameData.hitState == 1) guiControler.setUnDisplayHit(); else guiControler.putHitUnDisplay();
	}

	// A special ball is used up by the shot.
	void useBall(){
		if (GameData.ballType == 1) {
			AchievementName.frameBallNum--;
			FileStorage.setInt(AchievementName.FRAME_BALL, AchievementName.frameBallNum);
		} else if (GameData.ballType == 2) {
			AchievementName.jumpBallNum--;
			FileStorage.setInt(AchievementName.JUMP_BALL, AchievementName.jumpBallNum);
		} else if (GameData.ballType == 3) {
			AchievementName.exactBallNum--;
			FileStorage.setInt(AchievementName.EXACT_BALL, AchievementName.exactBallNum);
		} else if (GameData.ballType == 4) {
			AchievementName.notJumpBallNum--;
			FileStorage.setInt(AchievementName.NOT_JUMP_BALL, AchievementName.notJumpBallNum);
		} else if (GameData.ballType == 5) {
			AchievementName.noWindBallNum--;
			FileStorage.setInt(AchievementName.NO_WIND_BALL, AchievementName.noWindBallNum);
		} else if (GameData.ballType == 6) {
			AchievementName.fairwayBallNum--;
			FileStorage.setInt(AchievementName.FAIRWAY_BALL, AchievementName.fairwayBallNum);
		}
		ct_ach.effectBallAdd();
	}

	void FixedUpdate(){
		if (!isFlying || ball.rigidbody.isKinematic) return;
		if (!ball.dropGround) {
			// The wind pushes a full swing's ball until it first lands; the no-wind ball keeps its line.
			if (GameData.hitState == 1 && GameData.ballType != 5) {
				ball.rigidbody.AddForce(new Vector3(GameData.wind.x, 0, GameData.wind.z) * WIND_FORCE, ForceMode.Acceleration);
			}
			landPosition = ball.transform.position;
		}
		float toRing = Vector3.Distance(ball.transform.position, CT_ParabolaMaster.target);
		if (toRing < closest) closest = toRing;
	}

	public int checkIsEnd(){
		return m_isEnd;
	}

	/// <summary>
	/// The flight is over. After water or out of bounds the ball goes back to where it was hit
	/// from. The mini-games end with their one shot.
	/// </summary>
	public void endBallFly(){
		isFlying = false;
		if (GameData.hitScore == 2) {
			ball.transform.position = hitPosition;
			ball.gameObject.SetActiveRecursively(true);
		}
		// The parabola scores the flight's pass by its ring, target practice where the ball lands.
		if (GameData.PLAY_MODE == 6) {
			CT_ParabolaMaster.isReach = GameData.hitScore == 1;
			CT_ParabolaMaster.trueDis = closest;
		} else if (GameData.PLAY_MODE == 7) {
			CT_TargetPractice.isReach = GameData.hitScore == 1;
			CT_TargetPractice.trueDis = Vector3.Distance(landPosition, CT_TargetPractice.target);
		}
		m_isEnd = GameData.PLAY_MODE >= 5 ? 2 : 1;
	}

	// Caps the ball's spin; 0 stops it. Ball.hitBall lets it spin again.
	public void ballRotation(int speed){
		ball.rigidbody.maxAngularVelocity = speed;
	}

	/// <summary>
	/// flag 0: a contact; flag 1: the ball stopped on "inbound" or "noMaterial", out of bounds: a
	/// penalty stroke, and the ball goes back.
	/// </summary>
	public void checkBound(string material, int flag){
		if (flag != 1 || GameData.isOutOfBound) return;
		if (material.Equals("inbound") || material.Equals("noMaterial")) {
			GameData.isOutOfBound = true;
			GameData.hitScore = 2;
			GameData.hitMaterial = GameData.oldHitMaterial;
			endBallFly();
		}
	}

	public void disAppearTrail(){
		trail.SetActiveRecursively(false);
	}

	public void resumeFireBall(){
		fireBall.SetActiveRecursively(false);
	}

	public void girlSad(){
		ct_player.sad();
		ct_camera.sad();
	}
}
