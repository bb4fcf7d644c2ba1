/*
 * Launches the ball from a stored velocity and keeps spinning it with a constant torque while it
 * moves.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	private Vector3 startVelocity;
	private Vector3 startQue;
	private Vector3 angularVel;
	public bool dropGround = false;
	
	void Start () {
		dropGround = false;
	}
	
	public void setStartVelocity(Vector3 vel){
		startVelocity = vel;
	}
	public void hitBall(){
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		rigidbody.velocity = startVelocity;
		rigidbody.maxAngularVelocity = 20f;
		// The spin axis is horizontal and perpendicular to travel: velocity (0,5,10) gives torque
		// (180,0,0).
		startQue = new Vector3(startVelocity.z,0,-startVelocity.x).normalized* 180;
		angularVel = startQue.normalized;
	}
	
	void FixedUpdate () {
		if(rigidbody.velocity.magnitude > 0 && !rigidbody.isKinematic)
		{
			rigidbody.AddTorque(startQue);
		}
	}
}
