/*
 * Launches a preview ball and limits its bounces while a simulation runs. startSim places
 * simBallArray[0] at the start point with the launch velocity and sets m_isEnd to 0. checkIsEnd
 * then reads 0 until end hides the ball, disables dotPath and sets m_isEnd to 1. FixedUpdate does
 * work only between these two calls.
 */
using UnityEngine;

public class simulateBall : MonoBehaviour {
	
	private Vector3 startVel;							// simulate ball init velocity
	private Vector3 startPosition;						// simulate ball init position
	private float startTime;							// simulate start time
	private float duringTime;							// simulate ball during time
	
	private const int POS_NUM = 10;						// num of position
	public Transform[] simulatePos = new Transform[POS_NUM];  	// store position
	
	public DotPath dotPath;							// dot path
	
	public Vector3 oldVel, newVel;						// check vel , simulatePath to know end
	
	private bool simulateBallStart = false;			// simulate start
	
	/// <summary>
	/// Reads 3 until the first startSim call.
	/// </summary>
	private int m_isEnd = 3;
	
	public GameObject[] simBallArray = new GameObject[4];
	
	/***********************
	start simulating
	***********************/
	public void startSim(Vector3 startPos,Vector3 vel,float time){
		
		m_isEnd = 0;
		
		startVel = vel;
		startPosition = startPos;
		startTime = Time.time;
		duringTime = time;

		simBallArray[0].SetActiveRecursively(true);
		simBallArray[0].GetComponent<SimBallGroundColider>().trigger = true;
		// A kinematic body ignores the velocity set below, so it is made dynamic with gravity
		// before launch.
		if (simBallArray[0].rigidbody.isKinematic)
		{
			simBallArray[0].rigidbody.isKinematic = false;
			simBallArray[0].rigidbody.useGravity = true;
		}
		simBallArray[0].transform.position = startPosition;
		simBallArray[0].rigidbody.velocity = startVel;
		// The first step compares against the launch, not a stale or zero velocity.
		oldVel = newVel = startVel;
		simulateBallStart = true;
	}
	
	public int checkIsEnd()
	{
		return m_isEnd;
	}
	
	public void end()
	{
		for (int i = 0; i < 1; i++)
			{
				simBallArray[i].SetActiveRecursively(false);
			}
		m_isEnd = 1;	
		dotPath.renderer.enabled = false;
		dotPath.enabled  = false;
		simulateBallStart = false;
	}
	
	void FixedUpdate(){
		
		if(!simulateBallStart){
			return ;
		}


		if (simBallArray[0].rigidbody.velocity.magnitude>0f&&!simBallArray[0].rigidbody.isKinematic)
		{
			// The axis is the launch velocity turned 90 degrees in the horizontal plane: launch
			// (0,5,10) gives (10,0,0), scaled to length 180.
			Vector3 torque = new Vector3(startVel.z,0,-startVel.x).normalized*180;
			simBallArray[0].rigidbody.AddTorque(torque);
		}
		
		oldVel = newVel;
		
		newVel = simBallArray[0].rigidbody.velocity;
		
		// An upward speed that jumps past 1.2 times the previous magnitude and above 1 counts as
		// an overshooting bounce. The fix caps y at the old magnitude, so old y -3 and new y 5
		// becomes 3, and it restores the old x and z.
		if (!simBallArray[0].rigidbody.isKinematic && newVel.y>0 
			&& Mathf.Abs(newVel.y)>1.2f*Mathf.Abs(oldVel.y)
			&& Mathf.Abs(newVel.y)>1
			&& Mathf.Abs(newVel.y)>Mathf.Abs(oldVel.y))
		{
			simBallArray[0].rigidbody.velocity = new Vector3(oldVel.x,newVel.y/Mathf.Abs(newVel.y)*Mathf.Abs(oldVel.y),oldVel.z);
			newVel = simBallArray[0].rigidbody.velocity;
		}
	}


}
