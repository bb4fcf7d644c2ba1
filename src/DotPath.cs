/*
 * Turns a path of 10 transforms into a flat ribbon 0.2 wide with 9 quads. initTriangles (from
 * Start) fills the fixed indices, zero UVs and upward normals. freshPath places a pair of vertices
 * either side of each path point, perpendicular in XZ to the segment arriving there, and writes
 * the result into the filter's mesh. The two end pairs copy the offsets of their neighbours.
 */
using UnityEngine;

public class DotPath : MonoBehaviour 
{
    public const int POINT_COUNT = 10;
    public const int MESH_COUNT = 9;

    public MeshFilter meshes;
    [HideInInspector]
    public Transform[] pathPoints = new Transform[POINT_COUNT];

    private Vector3[] meshPoints = new Vector3[MESH_COUNT * 2 + 2];
    private Vector2[] uvs = new Vector2[MESH_COUNT * 2 + 2];
    private int[] triangles = new int[MESH_COUNT * 2 * 3];
    private Vector3[] normals = new Vector3[MESH_COUNT * 2 + 2];

	// Use this for initialization
	void Start () 
    {
        initTriangles();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void freshPath(Transform[] poses)
    {
        // The array passed in replaces the stored one and must hold at least POINT_COUNT
        // transforms.
        pathPoints = poses;
        freshPath();
    }

    public void freshPath()
    {
        // Covers points 1 to 8 only. Points 0 and 9 reuse the offsets of their neighbours below.
        // If two points coincide, the direction is zero and both vertices sit on the point.
        for(int i = 1; i < MESH_COUNT; i ++)
        {
            Vector3 dPos = pathPoints[i].position - pathPoints[i - 1].position;
            Vector3 dis = new Vector3();
            dis.x = -dPos.normalized.z;
            dis.z = dPos.normalized.x;
            dis = dis.normalized;
            meshPoints[i * 2] = pathPoints[i].position + dis * 0.1f;
            meshPoints[i * 2 + 1] = pathPoints[i].position - dis * 0.1f;
        }
        meshPoints[0] = pathPoints[0].position + meshPoints[2] - pathPoints[1].position;
        meshPoints[1] = pathPoints[0].position + meshPoints[3] - pathPoints[1].position;
        meshPoints[MESH_COUNT * 2] = pathPoints[MESH_COUNT].position + meshPoints[(MESH_COUNT - 1) * 2] - pathPoints[MESH_COUNT - 1].position;
        meshPoints[MESH_COUNT * 2 + 1] = pathPoints[MESH_COUNT].position + meshPoints[(MESH_COUNT - 1) * 2 + 1] - pathPoints[MESH_COUNT - 1].position;

        // The filter's own mesh is refilled on every call.
        Mesh mesh = meshes.mesh;
        mesh.vertices = meshPoints;
        mesh.triangles = triangles;
        mesh.uv = uvs;
        mesh.normals = normals;
    }

    private void initTriangles()
    {
        for (int i = 0; i < MESH_COUNT; i++)
        {
            // Quad i joins vertex pairs i and i+1, with triangles (2i+1, 2i, 2i+2) and (2i+2,
            // 2i+3, 2i+1).
            triangles[i * 6] = i * 2 + 1;
            triangles[i * 6 + 1] = i * 2;
            triangles[i * 6 + 2] = i * 2 + 2;
            triangles[i * 6 + 3] = i * 2 + 2;
            triangles[i * 6 + 4] = i * 2 + 3;
            triangles[i * 6 + 5] = i * 2 + 1;
        }
        
        for (int i = 0; i < POINT_COUNT; i++)
        {
            uvs[i * 2].y = 0;
            uvs[i * 2 + 1].y = 0;
        }
        for (int i = 0; i < MESH_COUNT * 2 + 2; i++)
        {
            normals[i] = Vector3.up;
        }
    }
}
