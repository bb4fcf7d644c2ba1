/*
 * Draws a minimap overlay from quad meshes placed in front of the camera, and swings a wind arrow.
 * setMessage stores the four corner transforms, the start and end markers and the map texture. It
 * then calls init, which builds every mesh while the camera sits at the origin, and freshPos,
 * which maps world XZ positions into the minimap rectangle. freshPos moves the path line, the
 * start square, the target circle and the hongqi quad to those spots. display and unDisplay toggle
 * the overlay objects and the flags that Update reads each frame to scroll the circle UVs and
 * swing the arrow through freshDIR.
 */
using UnityEngine;

public class CameraGUI : MonoBehaviour {
	/// <summary>
	/// Half-width of the path quad: freshPos offsets each end by this much on both sides, so the
	/// drawn line is 0.0014 wide.
	/// </summary>
	public const float LINE_WIDTH = 0.0007f;
	public const float CIRCLE_WIDTH = 0.008f;
	//线的层次，地图层次，圆环层次
	private const float LINE_CAMERA_DEEP=0.5f;
	/// <summary>
	/// These depths are the z passed to ScreenToWorldPoint, the distance in front of the camera.
	/// The line at 0.5 sits in front of the circle at 0.55, which sits in front of the map at 0.6,
	/// so the markers draw over the map.
	/// </summary>
	private const float MAP_DEEP=0.6f;
	private const float CIRCLE_DEEP=0.55f;
	/// <summary>
	/// Half extents of the start square: freshPos places its corners 0.005 to each side of the
	/// start point, both across and along the path.
	/// </summary>
	public const float START_FILTER_WIDTH=0.005f;
	public const float START_FILTER_LENGTH=0.005f;
	//地形图  图片 路径线  目标位置 
	public MeshFilter map;
	public Texture TT_map;
	public MeshFilter line;
	/// <summary>
	/// Minimap rectangle in screen fractions, set in init. freshPos reuses it to place markers, so
	/// it has to match the map quad's corners.
	/// </summary>
	[HideInInspector]
	public Rect mapPos;
	public MeshFilter circle;
	public bool circle_flag;
	//开始位置标记 结束位置标记
	public Transform startPosition;
	public Transform endPosition;
	public Transform[] spheres = new Transform[4];
	public Transform shape1;
	public Transform shape2;
	public Transform shape3;
	public Transform shape4;
	
	public GameObject startPoint;
	public GameObject endPoint;
	/// <summary>
	/// The map quad's data. The triangles (0,1,2) and (2,3,0) assume corners ordered bottom-left,
	/// top-left, top-right, bottom-right, and every quad built in init reuses them.
	/// </summary>
	[HideInInspector]
	public Vector3[] pos = new Vector3[4];
	[HideInInspector]
	public Vector2[] uvs = new Vector2[4];
	[HideInInspector]
	public Vector3[] normals = new Vector3[4];
	[HideInInspector]
	public int[] triangles = new int[6];
	[HideInInspector]
	public Vector3[] line_pos = new Vector3[4];
	[HideInInspector]
	public Vector2[] line_uvs = new Vector2[4];
	/// <summary>
	/// The target marker: one centre vertex plus four corners, drawn as a fan of four triangles.
	/// </summary>
	public Vector3[] circle_pos = new Vector3[5];
	public Vector3[] circle_normals = new Vector3[5];
	public Vector2[] circle_uvs = new Vector2[5];
	public int[] circle_triangles = new int[12];
	/// <summary>
	/// XZ edge vectors from shape1 to shape2 and from shape1 to shape4, set in init. freshPos
	/// projects offsets onto them to get fractions across the map.
	/// </summary>
	private Vector2 p_x;
	private Vector2 p_y;
	//用来画线的
	private float line_world_half_width;
	private float line_world_half_height;
	//用来画大园的
	private float circle_world_half_width;
	/// <summary>
	/// The view rectangle at CIRCLE_DEEP is larger than at LINE_CAMERA_DEEP. Scaling the circle
	/// centre by these values makes it land on the same screen spot as the line end.
	/// </summary>
	private float circle_world_half_height;
	//用来画camera的
	private float camera_world_half_width;
	/// <summary>
	/// Full width and height of the view rectangle at LINE_CAMERA_DEEP. They turn centred screen
	/// fractions into camera-local offsets.
	/// </summary>
	private float camera_world_half_height;
	/// <summary>
	/// UV value for the circle's corner vertices. init sets it to 1 and Update lowers it each
	/// frame.
	/// </summary>
	private float circle_uv_pos=0.5f;
	public Vector2[] hongqiFilterUV=new Vector2[4];
	public Vector3[] hongqiFilterPos=new Vector3[4];
	public Vector2[] startFilterUV=new Vector2[4];
	public Vector3[] startFilterPos=new Vector3[4];
	public MeshFilter hongqiFilter;
	public MeshFilter startFilter;
	public MeshFilter[] gestureFilter=new MeshFilter[3];
	public Vector2[] gestureFilterUV=new Vector2[4];
	/// <summary>
	/// Jagged array: init allocates each inner four-corner array before filling it.
	/// </summary>
	public Vector3[][] gestureFilterPos=new Vector3[3][];
	public Rect[] gestureRect=new Rect[3];
	/// <summary>
	/// a and b are rect origins in screen fractions; c and d are sizes that init divides by 800 and
	/// 480.
	/// </summary>
	public float[] a=new float[3];
	public float[] b=new float[3];
	public float[] c=new float[3];
	public float[] d=new float[3];
	public bool displayRedFlag;
	public bool displayArrowFlag;
	public GameObject arrow;
	
	public GameObject arrowAround;
	public GameObject arrowPar;
	public GameObject ball;
	public float width=0.82f;
	public float height=0.28f;
	public float distance=10;
	//私有
	private float width1;
	private float height1;
	/// <summary>
	/// Swing factor in [-1, 1], recomputed by Update from the time elapsed since arrowStartTime.
	/// </summary>
	private float arrowDiff=-1;
	private float arrowStartTime;
	
	public CT_Goal ct_goal;
	public CT_Start ct_start;
	private Vector3 gizmosPosStart;
	private Vector3 gizmosPosEnd;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Call this before freshPos or before Update relies on the meshes. CheckTexture reads TT_map,
	/// so its setMessage should come after this one.
	/// </summary>
	public void setMessage(Transform s1,Transform s2,Transform s3,Transform s4,Transform s,Transform g,  Texture2D smallMap
) {
		this.shape1 = s1;
		this.shape2 = s2;
		this.shape3 = s3;
		this.shape4 = s4;
		startPosition = s;
		endPosition = g;
		TT_map = smallMap;
		init();
		freshPos();
	}
	//创建地图
	public void init(){
		//修正由init到现在的坐标变化
		Vector3 oldPos=transform.position;
		Quaternion oldQua=transform.rotation;
		transform.position=Vector3.zero;
		transform.rotation=Quaternion.identity;
		triangles[0] = 0;
		triangles [1] = 1;
		triangles [2] = 2;
		triangles [3] = 2;
		triangles [4] = 3;
		triangles [5] = 0;
		normals [0] = Vector3.up;
		normals [1] = Vector3.up;
		normals [2] = Vector3.up;
		normals [3] =Vector3.up;
		
		uvs [0] = new Vector2 (0, 0);
		uvs [1] = new Vector2 (0, 1);
		uvs [2] = new Vector2 (1, 1);
		uvs [3] = new Vector2 (1, 0);
		mapPos = new Rect(0.77f, 0.36f, 0.25f, 0.41666666f);
		//创建顶点
		pos[0]=camera.ScreenToWorldPoint(new Vector3(mapPos.x*Screen.width, mapPos.y*Screen.height, MAP_DEEP));
		pos[1]=camera.ScreenToWorldPoint(new Vector3(mapPos.x*Screen.width, (mapPos.y+mapPos.height)*Screen.height, MAP_DEEP));
		pos[2]=camera.ScreenToWorldPoint(new Vector3((mapPos.x+mapPos.width)*Screen.width, (mapPos.y+mapPos.height)*Screen.height, MAP_DEEP));
		pos[3]=camera.ScreenToWorldPoint(new Vector3((mapPos.x+mapPos.width)*Screen.width, mapPos.y*Screen.height, MAP_DEEP));
		
		//创建地图
		map.transform.parent=transform;
		// TT_map must already be set by setMessage, or the map shows no texture.
		map.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		map.renderer.material.mainTexture=TT_map;
		map.mesh.vertices=pos;
		map.mesh.triangles=triangles;
		map.mesh.normals=normals;
		
		map.mesh.uv=uvs;
		
		for(int i=0;i<3;i++){
			//创建3个矩形区域，用来放置手势空间
			gestureRect[i]=new Rect(a[i],b[i],c[i]/800.0f,d[i]/480.0f);
			gestureFilterPos[i]=new Vector3[4];
			gestureFilterPos[i][0]=camera.ScreenToWorldPoint(new Vector3(gestureRect[i].x*Screen.width, gestureRect[i].y*Screen.height, 0.7f));
			gestureFilterPos[i][1]=camera.ScreenToWorldPoint(new Vector3(gestureRect[i].x*Screen.width, (gestureRect[i].y+gestureRect[i].height)*Screen.height, 0.7f));
			gestureFilterPos[i][2]=camera.ScreenToWorldPoint(new Vector3((gestureRect[i].x+gestureRect[i].width)*Screen.width, (gestureRect[i].y+gestureRect[i].height)*Screen.height, 0.7f));
			gestureFilterPos[i][3]=camera.ScreenToWorldPoint(new Vector3((gestureRect[i].x+gestureRect[i].width)*Screen.width, gestureRect[i].y*Screen.height, 0.7f));
			gestureFilterUV[0] = new Vector2 (0, 0);
			gestureFilterUV[1] = new Vector2 (0, 1);
			gestureFilterUV[2] = new Vector2 (1, 1);
			gestureFilterUV[3] = new Vector2 (1, 0);
			gestureFilter[i].transform.parent=this.transform;
			// Each gesture filter gets its own new Mesh, so the three quads keep separate
			// vertices.
			gestureFilter[i].mesh=new Mesh();
			gestureFilter[i].mesh.vertices=gestureFilterPos[i];
			gestureFilter[i].mesh.triangles=triangles;
			gestureFilter[i].mesh.normals=normals;
			gestureFilter[i].mesh.uv=gestureFilterUV;

		}
		//计算vx,vy向量（地形）
		//X轴
		p_x=new Vector2(shape2.position.x-shape1.position.x, shape2.position.z-shape1.position.z);
		//Y轴
		p_y=new Vector2(shape4.position.x-shape1.position.x, shape4.position.z-shape1.position.z);
		
		line.mesh = new Mesh ();
		// The line quad first covers the whole view. Its bottom and left edges give the view size
		// measured below, and freshPos later replaces its vertices.
		line_pos [0] = camera.ScreenToWorldPoint (new Vector3 (0, 0, LINE_CAMERA_DEEP));
		line_pos [1] = camera.ScreenToWorldPoint (new Vector3 (0, Screen.height, LINE_CAMERA_DEEP));
		line_pos [2] = camera.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, LINE_CAMERA_DEEP));
		line_pos [3] = camera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, LINE_CAMERA_DEEP));
		
		line_uvs [0] = new Vector2 (0, 0);
		line_uvs [1] = new Vector2 (0, 1);
		line_uvs [2] = new Vector2 (1, 1);
		line_uvs [3] = new Vector2 (1, 0);
		line.mesh.vertices = line_pos;
		line.mesh.uv = line_uvs;
		line.mesh.triangles = triangles;
		line.mesh.normals = normals;
		//获得camera world space矩形的宽高，这个是绿点的参照
		camera_world_half_width = (line_pos [3] - line_pos [0]).magnitude;
		camera_world_half_height = (line_pos [1] - line_pos [0]).magnitude;
		
		//开始位置
		startFilter.transform.parent=this.transform;
		startFilter.mesh=new Mesh();
		// These quads sit 0.1 nearer than the line so they draw over it. freshPos overwrites these
		// full-screen corners.
		startFilterPos[0]=camera.ScreenToWorldPoint (new Vector3 (0, 0, LINE_CAMERA_DEEP-0.1f));
		startFilterPos[1]=camera.ScreenToWorldPoint (new Vector3 (0, Screen.height, LINE_CAMERA_DEEP-0.1f));
		startFilterPos[2]=camera.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, LINE_CAMERA_DEEP-0.1f));
		startFilterPos[3]=camera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, LINE_CAMERA_DEEP-0.1f));
		startFilterUV[0]=new Vector2(0,0);
		startFilterUV[1]=new Vector2(0,1);
		startFilterUV[2]=new Vector2(1,1);
		startFilterUV[3]=new Vector2(1,0);
		startFilter.mesh.vertices=startFilterPos;
		startFilter.mesh.uv=startFilterUV;
		startFilter.mesh.triangles=triangles;
		startFilter.mesh.normals=normals;
		
		//红旗
		hongqiFilter.transform.parent=this.transform;
		hongqiFilter.mesh=new Mesh();
		hongqiFilterPos[0]=camera.ScreenToWorldPoint (new Vector3 (0, 0, LINE_CAMERA_DEEP-0.1f));
		hongqiFilterPos[1]=camera.ScreenToWorldPoint (new Vector3 (0, Screen.height, LINE_CAMERA_DEEP-0.1f));
		hongqiFilterPos[2]=camera.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, LINE_CAMERA_DEEP-0.1f));
		hongqiFilterPos[3]=camera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, LINE_CAMERA_DEEP-0.1f));
		// These UVs are rotated a quarter turn against the other quads' UVs, so the texture shows
		// turned on this quad.
		hongqiFilterUV[0]=new Vector2(1,0);
		hongqiFilterUV[1]=new Vector2(0,0);
		hongqiFilterUV[2]=new Vector2(0,1);
		hongqiFilterUV[3]=new Vector2(1,1);
		hongqiFilter.mesh.vertices=hongqiFilterPos;
		hongqiFilter.mesh.uv=hongqiFilterUV;
		hongqiFilter.mesh.triangles=triangles;
		hongqiFilter.mesh.normals=normals;
		
		//设置白球
		width1=width*Screen.width;
		height1=height*Screen.height;
		Vector3 camera_world=new Vector3(width1, height1, distance);
		ball.transform.position=camera.ScreenToWorldPoint(camera_world);
		ball.transform.parent=this.transform;
		ball.active=false;
		displayRedFlag=true;
		arrow.active=true;
		arrow.transform.parent=this.transform;
		// The arrow is placed at 51% of the width and 91.5% of the height, 0.5 units in front of
		// the camera.
		arrow.transform.position=camera.ScreenToWorldPoint(new Vector3(0.51f*Screen.width, 0.915f*Screen.height, 0.5f));
		displayArrowFlag=true;
		//初始化大圆对象
		circle.mesh = new Mesh ();
		
		//校准顶点的深度
		circle_pos[0]=camera.ScreenToWorldPoint(new Vector3(0,0, CIRCLE_DEEP));
		circle_pos[1]=camera.ScreenToWorldPoint(new Vector3(0,Screen.height, CIRCLE_DEEP));
		circle_pos[2]=camera.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height, CIRCLE_DEEP));
		circle_pos[3]=camera.ScreenToWorldPoint(new Vector3(Screen.width,0, CIRCLE_DEEP));
		circle_pos[4]=camera.ScreenToWorldPoint(new Vector3(0,0, CIRCLE_DEEP));
		
		//校准顶点的法线方向
		circle_normals[0]=Vector3.up;
		circle_normals[1]=Vector3.up;
		circle_normals[2]=Vector3.up;
		circle_normals[3]=Vector3.up;
		circle_normals[4]=Vector3.up;
		
		// Fan triangles (0,1,2), (0,2,3), (0,3,4) and (0,4,1) around centre vertex 0, closing from
		// corner 4 back to corner 1.
		circle_triangles[0]=0;
		circle_triangles[1]=1;
		circle_triangles[2]=2;
		circle_triangles[3]=0;
		circle_triangles[4]=2;
		circle_triangles[5]=3;
		circle_triangles[6]=0;
		circle_triangles[7]=3;
		circle_triangles[8]=4;
		circle_triangles[9]=0;
		circle_triangles[10]=4;
		circle_triangles[11]=1;
		
		// The centre UV stays (0,0) while the corners alternate between (u,0) and (0,u). Update
		// scrolls u.
		circle_uv_pos=1.0f;		
		circle_uvs[0]=Vector2.zero;
		circle_uvs[1]=new Vector2(circle_uv_pos,0);
		circle_uvs[2]=new Vector2(0, circle_uv_pos);
		circle_uvs[3]=new Vector2(circle_uv_pos, 0);
		circle_uvs[4]=new Vector2(0, circle_uv_pos);
		
		circle.mesh.vertices = circle_pos;
		circle.mesh.normals = circle_normals;
		circle.mesh.uv = circle_uvs;
		circle.mesh.triangles = circle_triangles;
		
		line_world_half_width = (line_pos [3] - line_pos [0]).magnitude;
		line_world_half_height = (line_pos [1] - line_pos [0]).magnitude;
		circle_world_half_width = (circle_pos [3] - circle_pos [0]).magnitude;
		circle_world_half_height = (circle_pos [1] - circle_pos [0]).magnitude;
		
		// A zero local pose keeps the camera-frame vertices aligned with the camera once its pose
		// is restored.
		line.transform.parent = transform;
		line.transform.localPosition = Vector3.zero;
		line.transform.localRotation = Quaternion.identity;
		line.transform.localScale = new Vector3 (1, 1, 1);
		
		circle.transform.parent = transform;
		circle.transform.localPosition = Vector3.zero;
		circle.transform.localRotation = Quaternion.identity;
		circle.transform.localScale = new Vector3 (1, 1, 1);
		
		//修正由init到现在的坐标变化
		transform.position=oldPos;
		transform.rotation=oldQua;
		
		line.transform.parent = transform;
		line.transform.localPosition = Vector3.zero;
		line.transform.localRotation = Quaternion.identity;
		line.transform.localScale = new Vector3 (1, 1, 1);
		
		//修正由init到现在的坐标变化
		transform.position=oldPos;
		transform.rotation=oldQua;
		// Everything starts hidden with displayRedFlag false, until display or displayPutHit runs.
		unDisplay ();
	}
	/// <summary>
	/// Hides only the arrow hierarchy and leaves the flags alone, so Update still calls freshDIR
	/// while displayRedFlag is true.
	/// </summary>
	public void unDisplayPutHit(){
		arrow.SetActiveRecursively(false);
	}
	/// <summary>
	/// Leaves the arrow, circle_flag and displayRedFlag alone, so the arrow keeps swinging.
	/// </summary>
	public void unDisplayHit(){
		circle.gameObject.active = false;
		hongqiFilter.gameObject.active=false;
		line.gameObject.active = false;
		map.gameObject.active = false;
		
		startFilter.gameObject.active=false;
	}
	/// <summary>
	/// Resetting arrowStartTime restarts the swing at -1. The map overlays keep their current
	/// state.
	/// </summary>
	public void displayPutHit(){
		arrow.SetActiveRecursively(true);
		displayRedFlag=true;
		arrowStartTime=Time.time;
	}
	/// <summary>
	/// Clearing circle_flag and displayRedFlag stops Update's UV scroll and arrow swing.
	/// </summary>
	public void unDisplay(){
		hongqiFilter.gameObject.active=false;
		line.gameObject.active = false;
		map.gameObject.active = false;
		circle.gameObject.active = false;
		
		startFilter.gameObject.active=false;
		arrow.SetActiveRecursively(false);
		circle_flag=false;
		displayRedFlag=false;
	}
	public void display(){
		hongqiFilter.gameObject.active=true;
		line.gameObject.active = true;
		map.gameObject.active = true;
		circle.gameObject.active = true;
		
		startFilter.gameObject.active=true;
		arrow.SetActiveRecursively(true);
		circle_flag=true;
		displayRedFlag=true;
		arrowStartTime=Time.time;
	}
	/// <summary>
	/// Needs the p_x, p_y and view sizes from init, and ct_goal set.
	/// </summary>
	public void freshPos(){
		Vector3 diff=startPosition.position-shape1.position;
		Vector3 end_diff=endPosition.position-shape1.position;
		// t = dot(offset, p_x)/|p_x|², which is 0 at shape1 and 1 at shape2. x = (mapPos.x +
		// t*mapPos.width - 0.5)*view width, where the -0.5 is needed because camera-local x is 0
		// at the view centre. Example: t = 0.5 gives 0.77 + 0.125 - 0.5 = 0.395 view widths right
		// of centre.
		Vector3 startMid=new Vector3((this.mapPos.x+Vector2.Dot(new Vector2(diff.x,diff.z), p_x)/p_x.sqrMagnitude*mapPos.width-0.5f)*camera_world_half_width,
		                     (mapPos.y+Vector2.Dot(new Vector2(diff.x, diff.z), p_y)/p_y.sqrMagnitude*mapPos.height-0.5f)*camera_world_half_height,
		               LINE_CAMERA_DEEP);
		Vector3 endMid=new Vector3((mapPos.x+Vector2.Dot(new Vector2(end_diff.x, end_diff.z), p_x)/p_x.sqrMagnitude*mapPos.width-0.5f)*camera_world_half_width,
		                     (mapPos.y+Vector2.Dot(new Vector2(end_diff.x, end_diff.z), p_y)/p_y.sqrMagnitude*mapPos.height-0.5f)*camera_world_half_height,
		            LINE_CAMERA_DEEP);
		
		//line刷新
		Vector3 addDiff=endMid-startMid;
		// This is the perpendicular in the view plane. If start and end map to the same point,
		// addDiff normalizes to zero and the quad collapses.
		Vector3 offset=Vector3.Cross(addDiff.normalized,Vector3.forward).normalized*LINE_WIDTH;
		line_pos[0]=startMid+offset;
		line_pos[1]=startMid-offset;
		line_pos[2]=endMid-offset;
		line_pos[3]=endMid+offset;
		
		line.mesh.vertices=line_pos;
		gizmosPosStart=startMid;
		gizmosPosEnd=endMid;
		
		// Turns the line offset into a unit perpendicular times START_FILTER_WIDTH, making a
		// square 0.01 across around startMid.
		offset=offset/LINE_WIDTH*START_FILTER_WIDTH;
		//为开始位置面片赋值方块
		Vector3 diraddDiff=addDiff.normalized*START_FILTER_LENGTH;
		startFilterPos[0]=startMid+offset+diraddDiff;
		startFilterPos[1]=startMid+offset-diraddDiff;
		startFilterPos[2]=startMid-offset-diraddDiff;
		startFilterPos[3]=startMid-offset+diraddDiff;
		startFilter.mesh.vertices=startFilterPos;
		//刷新circle,刷新大圆的点就可以了
		Vector3 circleMid=new Vector3((mapPos.x+Vector2.Dot(new Vector2(end_diff.x, end_diff.z), p_x)/p_x.sqrMagnitude*mapPos.width-0.5f)*circle_world_half_width,
		                     (mapPos.y+Vector2.Dot(new Vector2(end_diff.x, end_diff.z), p_y)/p_y.sqrMagnitude*mapPos.height-0.5f)*circle_world_half_height,
		   			CIRCLE_DEEP);
		circle_pos[0]=circleMid;
		// The corners sit at ±CIRCLE_WIDTH in x and y, giving a square 0.016 across.
		circle_pos[1]=circleMid+(-Vector3.up+Vector3.right)*CIRCLE_WIDTH;
		circle_pos[2]=circleMid+(-Vector3.up-Vector3.right)*CIRCLE_WIDTH;
		circle_pos[3]=circleMid+(Vector3.up-Vector3.right)*CIRCLE_WIDTH;
		circle_pos[4]=circleMid+(Vector3.up+Vector3.right)*CIRCLE_WIDTH;
		circle.mesh.vertices=circle_pos;
		//为红色的位置赋值
		end_diff=ct_goal.goalTran.position-shape1.position;
		Vector3 redCircleMid=new Vector3((mapPos.x+Vector2.Dot(new Vector2(end_diff.x, end_diff.z), p_x)/p_x.sqrMagnitude*mapPos.width-0.5f)*camera_world_half_width,
		                     (mapPos.y+Vector2.Dot(new Vector2(end_diff.x, end_diff.z), p_y)/p_y.sqrMagnitude*mapPos.height-0.5f)*camera_world_half_height,
		            LINE_CAMERA_DEEP);
		// x spans -0.002 to +0.006 and y spans ±0.004 around the goal point, so the quad extends
		// mostly to its right.
		hongqiFilterPos[0]=redCircleMid+(-Vector3.up+1.5f*Vector3.right)*CIRCLE_WIDTH*0.5f;
		hongqiFilterPos[1]=redCircleMid+(-Vector3.up-0.5f*Vector3.right)*CIRCLE_WIDTH*0.5f;
		hongqiFilterPos[2]=redCircleMid+(Vector3.up-0.5f*Vector3.right)*CIRCLE_WIDTH*0.5f;
		hongqiFilterPos[3]=redCircleMid+(Vector3.up+1.5f*Vector3.right)*CIRCLE_WIDTH*0.5f;
		hongqiFilter.mesh.vertices=hongqiFilterPos;
		
	}
	public void guiArrow(int index){
		
	}
	/// <summary>
	/// Sets arrowAround's local rotation to the turn that takes the flattened start-to-goal
	/// direction onto the flattened wind. If the two already align, the rotation is identity.
	/// </summary>
	public void freshDIR(Vector3 startPosition,Vector3 endPosition,Vector3 windDir){
		windDir.y=0;
		//先刷新方向
		Vector3 mainDir=endPosition-startPosition;
		mainDir.y=0;
		Quaternion newQua=Quaternion.FromToRotation(mainDir, windDir);
		float oldRotationY=arrowAround.transform.eulerAngles.y;
		arrowAround.transform.localRotation=newQua;
		if(GameData.isDeleteAudio()==false){
			// Scrolls the texture offset in proportion to time and GameData.windCount. changeUV
			// keeps the fractional part.
			float tmpUV=Time.time*GameData.windCount*0.15f;
			arrowAround.renderer.materials[1].mainTextureOffset=new Vector2(0, changeUV(-tmpUV));
		}
	}
	void Update(){
		//圆心uv标记
		if(circle_flag){
			// Example: 0.10 drops to 0.09, which is below 0.1, so it wraps to 0.89. It then cycles
			// down over 80 frames, so the speed follows the frame rate.
			circle_uv_pos-=0.01f;
			if(circle_uv_pos<0.1f){
				circle_uv_pos+=0.8f;
			}
			circle_uvs[1]=new Vector2(circle_uv_pos,0);
			circle_uvs[2]=new Vector2(0, circle_uv_pos);
			circle_uvs[3]=new Vector2(circle_uv_pos, 0);
			circle_uvs[4]=new Vector2(0, circle_uv_pos);
			circle.mesh.uv=circle_uvs;
		}
		//先完成红色
		if(displayRedFlag){
			Vector3 redDir=GameData.wind;
			float startArrowTime=Time.time-arrowStartTime;
			// A triangle wave with a 2-second period: t = 0.25 gives -0.5, t = 1 gives 1, t = 1.5
			// gives 0.
			startArrowTime=startArrowTime%2;
			if(startArrowTime<1.0f){
				arrowDiff=2*startArrowTime-1;
			}else{
				arrowDiff=-2*startArrowTime+3;
			}
			//风箭头摆动，改变Wind的方向
			Vector3 diraroundDir=new Vector3(redDir.z, 0, -redDir.x).normalized*arrowDiff*0.3f;
			redDir=redDir+diraroundDir;
			freshDIR(ct_start.transform.position, ct_goal.transform.position, redDir);
		}
		if(displayArrowFlag){
		}
		
	}
	private float changeUV(float tmp){
		// The int cast truncates toward zero, so the sign stays: -2.3 gives -0.3 and 1.7 gives
		// 0.7.
		return tmp-(int)tmp;
	}
}
