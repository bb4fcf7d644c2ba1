/*
 * Tests whether a world position falls on an opaque part of the minimap texture. setMessage copies
 * the reference transforms and takes the texture from cameraGui. Both checkIsOutOfBound overloads
 * project the XZ offset from s1 onto the s1→s2 and s1→s4 edges, scale the fractions by 200 into
 * pixel coordinates, and return false where that pixel's alpha is below 0.4, true otherwise.
 */
using UnityEngine;

public class CheckTexture : MonoBehaviour {
	public Texture2D textureD;
	public Transform s1;
	public Transform s2;
	public Transform s3;
	public Transform s4;
	public Transform startPos;
	public Transform endPos;
	public CameraGUI cameraGui;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void setMessage(Transform s1,Transform s2,Transform s3,Transform s4,Transform start,Transform end){
		// The as cast yields null if TT_map is not a Texture2D, so CameraGUI.setMessage must run
		// first.
		textureD=cameraGui.TT_map as Texture2D;
		this.s1=s1;
		this.s2=s2;
		this.s3=s3;
		this.s4=s4;
		startPos=start;
		endPos=end;
	}
	
	public bool checkIsOutOfBound(Vector3 endPos){
		//先得到end对应的标记在区域地图上的UV位置(percent)
		Vector2 p_x=new Vector2(s2.position.x-s1.position.x, s2.position.z-s1.position.z);
		Vector2 p_y=new Vector2(s4.position.x-s1.position.x, s4.position.z-s1.position.z);
		Vector2 transDiff=new Vector2(endPos.x-s1.position.x, endPos.z-s1.position.z);
		// Example: a point halfway along both edges reads pixel (100, 100). The int cast truncates
		// toward zero.
		int tmpEndPos_X=(int) (Vector2.Dot(transDiff, p_x)/p_x.sqrMagnitude*200);
		int tmpEndPos_Y=(int) (Vector2.Dot(transDiff, p_y)/p_y.sqrMagnitude*200);
		Color c=textureD.GetPixel(tmpEndPos_X, tmpEndPos_Y);
		if (c.a<0.4f) {
			return false;
		}
		return true;
	}
	public bool checkIsOutOfBound(){
		//先得到end对应的标记在区域地图上的UV位置(percent)
		Vector2 p_x=new Vector2(s2.position.x-s1.position.x, s2.position.z-s1.position.z);
		Vector2 p_y=new Vector2(s4.position.x-s1.position.x, s4.position.z-s1.position.z);
		Vector2 transDiff=new Vector2(endPos.position.x-s1.position.x, endPos.position.z-s1.position.z);
		int tmpEndPos_X=(int) (Vector2.Dot(transDiff, p_x)/p_x.sqrMagnitude*200);
		int tmpEndPos_Y=(int) (Vector2.Dot(transDiff, p_y)/p_y.sqrMagnitude*200);
		Color c=textureD.GetPixel(tmpEndPos_X, tmpEndPos_Y);
		if (c.a<0.4f) {
			return false;
		}
		return true;
	}
}
