/*
 * Predicts ball contacts on each physics step by raycasting, so surfaces are registered even when
 * the ball would pass through them between steps. FixedUpdate moves the current position into
 * beforeFramePosition, then forecast tests the path ahead and, failing that, the path just
 * travelled. A hit on a surface whose material is not named goal is reported to ballColider and
 * counts up checkFlag. A hit on a surface without a material is reported as noMaterial.
 */
using UnityEngine;

public class forecastFPS : MonoBehaviour {

    public const int GOAL = 1;						// goal
    public const int MATERIAL = 2;					// has material
    public const int NO_THING = 3;					// no thing
    public const int NO_MATERIAL = 4;				// no material
	
	private Vector3 vel, startPos,endPos;			// velocity , start and end position
	private RaycastHit tmpInfo;						// collider
	private float dis;								// distance
    private int forecastResult;						// GOAL, MATERIAL, NO_THING or NO_MATERIAL
	
	public Transform goal;							// goal tran
	
	public int checkFlag;							// contact ground times
	public BallGroundColider ballColider  =null;				// ballColider
	
	public GameObject c1,c2;						// two test balls to test predict position
	
	public CT_Audio ct_audio;

	public Vector3 beforeFramePosition=new Vector3();
	public Vector3 nowFramePositon;

	// The first step's backward ray starts where the ball is, not at the world origin.
	void Start () {
		nowFramePositon = transform.rigidbody.position;
	}

	void FixedUpdate () {

            beforeFramePosition = nowFramePositon;
            nowFramePositon = transform.rigidbody.position;

            forecastResult = forecast();
		    // GOAL and NO_THING trigger nothing here.
		    if(forecastResult==MATERIAL)
		    {
			    ballColider.onCollisionEnter(tmpInfo.collider.sharedMaterial.name,tmpInfo.point.y,tmpInfo.normal,checkFlag);
			    ballColider.ct_ball.ballRotation(0);
                ballColider.ct_ball.checkBound(tmpInfo.collider.sharedMaterial.name, 0);
			    // checkFlag is passed to the collider before it rises, so the first contact
			    // reports 0 and then plays dropGround(1).
			    checkFlag++;
				// Sound plays only on screens wider than 480 pixels and never for the material
				// named water.
				if(!tmpInfo.collider.sharedMaterial.name.Equals("water") && Screen.width > 480)
	            {
		            ct_audio.dropGround(checkFlag);
	            }
		    }
            else if (forecastResult == NO_MATERIAL)
            {
                ballColider.onCollisionEnter("noMaterial", tmpInfo.point.y, tmpInfo.normal, 0);
                ballColider.ct_ball.ballRotation(0);
                ballColider.ct_ball.checkBound("noMaterial", 0);
                if (Screen.width > 480)
                {
                    ct_audio.playSound(STATE_AUDIO_NAME.BALL_DROP1);
                }
            }
		
	}
	
	private int forecast()
	{
		vel = rigidbody.velocity;
		startPos = transform.rigidbody.position;
		// Look-ahead covers 1.2 steps of travel; at velocity (10,0,0) and a 0.02 step the ray
		// reaches 0.24 ahead.
		endPos = startPos+vel*Time.fixedDeltaTime*1.2f;
		dis = (vel*Time.fixedDeltaTime*1.2f).magnitude;
        if (Physics.Raycast(startPos, vel.normalized, out tmpInfo, dis, 4609))
        {
			if(tmpInfo.collider.sharedMaterial!=null)
			{
            	if (tmpInfo.collider.sharedMaterial.name.Equals("goal"))
            	{
                	return GOAL;
            	}
				else
				{
		            return MATERIAL;
				}
			}
			else
			{
				return NO_MATERIAL;
			}
        }
		else if(Physics.Raycast(beforeFramePosition,startPos-beforeFramePosition,out tmpInfo ,(startPos-beforeFramePosition).magnitude
			,4609))
		{
            if (tmpInfo.collider.sharedMaterial != null)
            {
                if (tmpInfo.collider.sharedMaterial.name.Equals("goal"))
                {
                    return GOAL;
                }
                else
                {
					// Snaps the ball 0.03 above the hit and resets nowFramePositon, so the next
					// backward ray starts from the snapped point.
					transform.position=tmpInfo.point+new Vector3(0,0.03f,0);
					transform.rigidbody.position=tmpInfo.point+new Vector3(0,0.03f,0);
					nowFramePositon=transform.rigidbody.position;
                    return MATERIAL;
                }
            }
            else
            {
				transform.position=tmpInfo.point+new Vector3(0,0.03f,0);
				transform.rigidbody.position=tmpInfo.point+new Vector3(0,0.03f,0);
				nowFramePositon=transform.rigidbody.position;
                return NO_MATERIAL;
            }
			
		}
        return NO_THING;
	}
}
