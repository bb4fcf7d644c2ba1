/*
 * Starts the result when a real, not simulated, ball reaches the goal trigger, then hides that
 * ball.
 */
using UnityEngine;

public class BallGoalTrigger : MonoBehaviour {
	public CT_Result ct_result;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Fallback for auto hits: four seconds after GameData.isAutoHitStartTime the result
		// starts, even if no ball has arrived.
		if(GameData.isAutoHit && Time.time - GameData.isAutoHitStartTime > 4)
		{
			ct_result.startResult();
			GameData.isAutoHit = false;
		}
	}
	
	void OnTriggerEnter(Collider other){
		if (!GameData.isSimBall && other.gameObject.GetComponent<Ball>() ) {
			ct_result.startResult();
			other.gameObject.SetActiveRecursively(false);
			GameData.isAutoHit = false;
		} 
	}
	
	void OnTriggerStay(Collider other){
		if (!GameData.isSimBall && other.gameObject.GetComponent<Ball>() ) {
			ct_result.startResult();
			other.gameObject.SetActiveRecursively(false);
			GameData.isAutoHit = false;
		} 
	}
}
