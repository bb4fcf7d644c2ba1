using UnityEngine;

/// <summary>
/// The ball's lie: where the next stroke is played from. init puts it on the course's tee.
/// </summary>
public class CT_Start : MonoBehaviour {

	/// <summary>
	/// The tee's world position once CT_Para has placed the course (turned by mapEulerY, shifted
	/// by mapPosition, as CT_Para places the hole).
	/// </summary>
	public void init(){
		Vector3 start = CT_Para.mapStartPosition;
		if (CT_Para.mapEulerY != 0) {
			start = new Vector3(-start.x, start.y, -start.z);
		}
		transform.position = start + CT_Para.mapPosition;
	}
}
