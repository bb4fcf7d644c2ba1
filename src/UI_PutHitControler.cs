/*
 * Draws a power gauge from flat four-corner meshes: a background, a standard mark, a moving arrow
 * and a growing line. init must run first, because it fills the shared triangle, normal and UV
 * arrays that every later mesh update reads. Each other public method takes a fraction from 0 to 1
 * and turns it into a rectangle given in screen fractions. fillQuad converts that rectangle to
 * pixel corners, and applyMesh pushes the corners into the matching MeshFilter.
 */
using UnityEngine;

public class UI_PutHitControler : MonoBehaviour {

	public MeshFilter backgroundMeshFilter;
	public Rect backgroundRec;
	public MeshFilter backgroundkeduMeshFilter;
	public Rect backgroundkeduRec;
	public MeshFilter standardMeshFilter;
	public Rect standardRec;
	public MeshFilter arrowMeshFilter;
	public Rect arrowRec;
	public MeshFilter lineMeshFilter;
	public Rect lineRec;

	public float tmpPos;

	public Vector3[] backgroundPos = new Vector3[4];
	public Vector2[] backgroundUV = new Vector2[4];
	public Vector3[] backgroundkeduPos = new Vector3[4];
	public Vector2[] backgroundkeduUV = new Vector2[4];
	public Vector3[] standardPos = new Vector3[4];
	public Vector2[] standardUV = new Vector2[4];
	public Vector3[] arrowPos = new Vector3[4];
	public Vector3[] linePos = new Vector3[4];
	public Vector2[] lineUV = new Vector2[4];
	public Vector3[] normals = new Vector3[4];
	public int[] triangles = new int[6];
	public int[] lineTriangles = new int[6];

	private float backgroundStartX = -0.225f;
	private float backgroundStartY = -0.45f;
	private float standardStartX = 0.2f;
	private float standardStartY = -0.41f;
	private float standardEndX = -0.21f;
	private float standardEndY = -0.39f;
	private float arrowStartX = 0.18625f;
	private float arrowStartY = -0.48f;
	private float arrowEndX = -0.22375f;
	private float arrowEndY = -0.48f;

	public void Start () {
	}

	/***********************
	build index, normal and uv data and the background quad
	***********************/
	public void init () {
		// quadOrder builds two triangles from corners 0-1-2 and 2-3-0, matching the corner order
		// fillQuad writes.
		int[] quadOrder = { 0, 1, 2, 2, 3, 0 };
		int[] lineOrder = { 2, 3, 0, 0, 1, 2 };
		for (int i = 0; i < 6; i++)
		{
			triangles[i] = quadOrder[i];
			lineTriangles[i] = lineOrder[i];
		}

		for (int i = 0; i < 4; i++)
		{
			normals[i] = Vector3.up;
		}

		setQuadUV(backgroundUV);
		setQuadUV(backgroundkeduUV);
		setQuadUV(standardUV);

		// Starting line UVs; freshLinePos rewrites all four on every call.
		lineUV[0] = new Vector2(1f, 0f);
		lineUV[1] = new Vector2(1f, 1f);
		lineUV[2] = new Vector2(0f, 1f);
		lineUV[3] = new Vector2(0f, 0f);

		// Rectangles are fractions of the screen; on an 800-pixel-wide screen this background
		// spans 0.445 × 800 = 356 pixels.
		backgroundRec = new Rect(backgroundStartX, backgroundStartY, 0.445f, 0.13541667f);
		fillQuad(backgroundPos, backgroundRec, 5f);
		applyMesh(backgroundMeshFilter, backgroundPos, backgroundUV);
	}

	public void Update () {
	}

	/***********************
	place the standard power mark, tmp from 0 to 1
	***********************/
	public void initStandpower(float tmp) {
		// Linear interpolation: tmp 0 gives (0.2, -0.41), tmp 1 gives (-0.21, -0.39), and tmp 0.5
		// gives (-0.005, -0.40), so the mark moves left as tmp grows.
		float x = (standardEndX - standardStartX) * tmp + standardStartX;
		float y = (standardEndY - standardStartY) * tmp + standardStartY;
		standardRec = new Rect(x, y, 0.01625f, 0.041666668f);
		fillQuad(standardPos, standardRec, 0f);
		applyMesh(standardMeshFilter, standardPos, standardUV);
	}

	/***********************
	move the power arrow, tmp from 0 to 1
	***********************/
	public void freshArrowPos(float tmp) {
		// Same interpolation at a fixed height of -0.48: tmp 0 puts the arrow at x 0.18625 and tmp
		// 1 at -0.22375.
		float x = (arrowEndX - arrowStartX) * tmp + arrowStartX;
		float y = (arrowEndY - arrowStartY) * tmp + arrowStartY;
		arrowRec = new Rect(x, y, 0.0275f, 0.06875f);
		fillQuad(arrowPos, arrowRec, 0f);
		// The arrow reuses standardUV, the full 0-to-1 texture mapping.
		applyMesh(arrowMeshFilter, arrowPos, standardUV);
	}

	/***********************
	stretch the power line, tmp from 0 to 1
	***********************/
	public void freshLinePos(float tmp) {
		// The right edge stays at 0.205 while the left edge moves; tmp 1 gives width 332/800 =
		// 0.415, so the line runs from -0.21 to 0.205.
		float lineWidth = tmp * 332f / 800f;
		lineRec = new Rect(0.205f - lineWidth, -0.445f, lineWidth, 0.083333336f);
		fillQuad(linePos, lineRec, 18f);

		// U runs from 1 - tmp to 1, so only the rightmost tmp share of the texture shows, keeping
		// its scale instead of stretching as the quad widens.
		lineUV[3] = new Vector2(1f, 0f);
		lineUV[2] = new Vector2(1f, 1f);
		lineUV[1] = new Vector2(1f - tmp, 1f);
		lineUV[0] = new Vector2(1f - tmp, 0f);

		applyMesh(lineMeshFilter, linePos, lineUV);
	}

	// corners in screen units: bottom left, top left, top right, bottom right
	private void fillQuad(Vector3[] pos, Rect rec, float z) {
		// Screen size is read on every call, so a changed resolution takes effect at the next
		// update.
		float left = rec.x * Screen.width;
		float right = (rec.x + rec.width) * Screen.width;
		float bottom = rec.y * Screen.height;
		float top = (rec.y + rec.height) * Screen.height;
		pos[0] = new Vector3(left, bottom, z);
		pos[1] = new Vector3(left, top, z);
		pos[2] = new Vector3(right, top, z);
		pos[3] = new Vector3(right, bottom, z);
	}

	private void setQuadUV(Vector2[] uv) {
		uv[0] = new Vector2(0f, 0f);
		uv[1] = new Vector2(0f, 1f);
		uv[2] = new Vector2(1f, 1f);
		uv[3] = new Vector2(1f, 0f);
	}

	private void applyMesh(MeshFilter filter, Vector3[] pos, Vector2[] uv) {
		// Creates a mesh when the filter has none. Clear then drops the old data, and the
		// triangles are set after the vertices so their indices are checked against the four new
		// corners.
		if (filter.mesh == null)
		{
			filter.mesh = new Mesh();
		}
		filter.mesh.Clear();
		filter.mesh.vertices = pos;
		filter.mesh.uv = uv;
		filter.mesh.triangles = triangles;
		filter.mesh.normals = normals;
	}
}
