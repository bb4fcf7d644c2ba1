using UnityEngine;

/// <summary>
/// The club's flight: up_to_forward_velocity is the launch's upward speed for each unit of forward
/// speed. The dotted preview runs from the ball's lie to the aim along that flight.
/// </summary>
public class BallPathControler : MonoBehaviour {
	public float up_to_forward_velocity;
	public DotPath dotPath;
	public CT_Start ct_start;
	public CT_Goal ct_goal;
	public Transform[] pathPoints = new Transform[DotPath.POINT_COUNT];

	// The preview is laid out again over the lie-to-aim distance the club now covers.
	public void setPathCount(int count){
		freshPath();
	}

	/// <summary>
	/// Places the preview's points on the flight from the lie to the aim: for a range R the
	/// highest point is up_to_forward_velocity * R / 4 above the line.
	/// </summary>
	public void freshPath(){
		Vector3 start = ct_start.transform.position;
		Vector3 end = ct_goal.transform.position;
		float range = Vector3.Distance(start, end);
		for (int i = 0; i < DotPath.POINT_COUNT; i++) {
			float t = (float)i / (DotPath.POINT_COUNT - 1);
			pathPoints[i].position = Vector3.Lerp(start, end, t) + Vector3.up * (up_to_forward_velocity * range * t * (1 - t));
		}
		dotPath.freshPath(pathPoints);
	}

	public void display(bool flag){
		dotPath.renderer.enabled = flag;
		dotPath.enabled = flag;
	}
}
