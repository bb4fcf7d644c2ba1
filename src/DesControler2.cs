/*
 * Builds the same strip mesh over a grid centred on a destination, but reads plain Vector3 camera
 * and destination fields, and its row and column counts are set from outside. setROWCOL allocates
 * the arrays, initTriangles (run from Start) fills indices, starting UVs and normals, and freshPos
 * raycasts the grid points. Update rebuilds the mesh every frame from whatever points freshPos
 * last placed. Unlike DesControler, the point spacing is derived once from the
 * camera-to-destination distance, strips scroll forward even when flat, and there is no centre
 * fan.
 */
using UnityEngine;

//与DesControler作用一致，作为预备算法
public class DesControler2 : MonoBehaviour
{
    private const float sphere_gizmos_r = 0.05f;

    /// <summary>
    /// Plain positions, not transforms, so they only change when assigned from outside.
    /// </summary>
    public Vector3 posCamera; //摄像机位置信息
    public Vector3 posDes;    //终点位置信息
    public MeshFilter meshes;
    float dis;
    public bool disFlag;
    /// <summary>
    /// Read only when setROWCOL is called; changing them afterwards does not resize the arrays.
    /// </summary>
    public int POINTS_COUNT_ROW, POINTS_COUNT_COL;
    private int POINTS_COUNT;//点的数目（行行列列）
    private int RECT_MESHES_COUNT;//网格的数目

    private Vector3[] points;//点
    private Vector3[] meshPoints;//网格的顶点
    private Vector2[] uvs;
    private float[] potPos;
    private int[] triangles;
    private Vector3[] normals; //网格法线向量

    private Mesh mesh;

    private Vector3 centerPoint;//中心点，计算贴图需要根据中心点的高度来计算
    public float points_stepy;
    public float points_step = 1.5f;//点之间的间距

    private Vector3 front, right;//边距向量
    private Vector3[] deflections = new Vector3[8];
    private float deflectionMeshLine = 0.03f;
    private float frontXishu = 0.2f;

    public void setROWCOL()
    {
        POINTS_COUNT = POINTS_COUNT_COL * POINTS_COUNT_ROW;
        // Strips between row and column neighbours: R*(C-1) + C*(R-1), for example 60 for 6x6.
        RECT_MESHES_COUNT = POINTS_COUNT_COL * POINTS_COUNT_ROW * 2 - POINTS_COUNT_COL - POINTS_COUNT_ROW;

        // New arrays start zeroed, so initTriangles has to run after every call for the indices
        // and normals to be filled.
        points = new Vector3[POINTS_COUNT_ROW * POINTS_COUNT_COL];
        meshPoints = new Vector3[RECT_MESHES_COUNT * 4];
        uvs = new Vector2[RECT_MESHES_COUNT * 4];
        potPos = new float[RECT_MESHES_COUNT];
        triangles = new int[RECT_MESHES_COUNT * 2 * 3];
        normals = new Vector3[RECT_MESHES_COUNT * 4];
    }

    private Vector3 getPoints(int row, int col)
    {
        return points[row * POINTS_COUNT_COL + col];
    }

    // Use this for initialization
    void Start()
    {
        // The loops cover RECT_MESHES_COUNT, so this does nothing useful unless setROWCOL ran
        // before it.
        initTriangles();
    }

    // Update is called once per frame
    void Update()
    {
        // The mesh is rebuilt every frame from the current points. It is refreshed only as often
        // as freshPos moves them.
        if (mesh == null)
        {
            mesh = new Mesh();
        }
        mesh.Clear();
        meshes.mesh = mesh;
        calMeshPoints();

        mesh.vertices = meshPoints;
        mesh.triangles = triangles;
        mesh.uv = uvs;
        mesh.normals = normals;
    }

    public void freshPos()
    {
        if (!disFlag)
        {
            // Computed once, then latched by disFlag. The step is twice the horizontal
            // camera-to-destination distance divided by the row count: a distance of 6 with 6 rows
            // gives a step of 2. Setting disFlag to false makes the next call recompute it.
            dis = Vector2.Distance(new Vector2(posCamera.x, posCamera.z), new Vector2(posDes.x, posDes.z)) * 2;
            dis = dis / POINTS_COUNT_ROW;
            points_step = dis;
            disFlag = true;
        }

        Vector2 norm = new Vector2(posDes.x - posCamera.x
                , posDes.z - posCamera.z);

        Vector3 rowStep = new Vector3(norm.normalized.x, 0, norm.normalized.y) * points_step;
        Vector3 colStep = new Vector3(-norm.normalized.y, 0, norm.normalized.x) * points_step;
        // For an even count, this half step centres the grid on the destination. With 6 rows,
        // offsets -3..2 become -2.5..2.5.
        Vector3 shift = ((POINTS_COUNT_ROW & 0x01) == 0 ? rowStep * 0.5f : Vector3.zero)
                + ((POINTS_COUNT_COL & 0x01) == 0 ? colStep * 0.5f : Vector3.zero);
        shift.y = 100;

        int index = 0;
        for (int i = -POINTS_COUNT_ROW / 2; i < (POINTS_COUNT_ROW + 1) / 2; i++)
        {
            for (int j = -POINTS_COUNT_COL / 2; j < (POINTS_COUNT_COL + 1) / 2; j++)
            {
                //设置中点的位置，中点的到摄像机的方向与中点到目的地的方向相同
                points[index] = new Vector3(
                        (norm.normalized.x * i - norm.normalized.y * j) * points_step + norm.x + posCamera.x + shift.x,
                        posDes.y + 100,
                        (norm.normalized.y * i + norm.normalized.x * j) * points_step + norm.y + posCamera.z + shift.z);
                RaycastHit hitInfo;
                // The cast reaches 1000 down and hits only layer 0 (Default). The point is then
                // lifted by 0.1, not by sphere_gizmos_r. A miss keeps the point at the goal's
                // height.
                if (!Physics.Raycast(points[index], Vector3.down, out hitInfo, 1000, 1))
                {
                    hitInfo.point = new Vector3(points[index].x, posDes.y, points[index].z);
                }
                points[index] = hitInfo.point + Vector3.up * 0.1f;
                index++;
            }
        }
    }

    /// <summary>
    /// Averages the four points round the grid centre for even counts, or uses the single middle
    /// point for odd ones, and stores the result in centerPoint for uvPos.
    /// </summary>
    private Vector3 calCenterPoint(int row, int col)
    {
        int row0, row1;
        if (row % 2 == 0)
        {
            row1 = POINTS_COUNT_ROW / 2;
            row0 = row1 - 1;
        }
        else
        {
            row0 = row1 = POINTS_COUNT_ROW / 2;
        }

        int col0, col1;
        if (col % 2 == 0)
        {
            col1 = POINTS_COUNT_COL / 2;
            col0 = col1 - 1;
        }
        else
        {
            col0 = col1 = POINTS_COUNT_COL / 2;
        }
        return centerPoint = (getPoints(row0, col0) + getPoints(row0, col1) + getPoints(row1, col0) + getPoints(row1, col1)) * 0.25f;
    }

    public void initTriangles()
    {
        for (int i = 0; i < RECT_MESHES_COUNT; i++)
        {
            // Two triangles per strip, (0,1,2) and (2,3,0), over its 4 vertices.
            triangles[i * 6] = i * 4;
            triangles[i * 6 + 1] = i * 4 + 1;
            triangles[i * 6 + 2] = i * 4 + 2;
            triangles[i * 6 + 3] = i * 4 + 2;
            triangles[i * 6 + 4] = i * 4 + 3;
            triangles[i * 6 + 5] = i * 4;
        }

        for (int i = 0; i < RECT_MESHES_COUNT; i++)
        {
            //y方向的uv点为网格位置左上角的点的贴图顶点位置
            potPos[i] = 0.5f;
            uvs[i * 4].y = potPos[i];
            uvs[i * 4 + 1].y = potPos[i];
            uvs[i * 4 + 2].y = potPos[i] + 0.5f;
            uvs[i * 4 + 3].y = potPos[i] + 0.5f;
        }
        for (int i = 0; i < RECT_MESHES_COUNT * 4; i++)
        {
            normals[i] = Vector3.up;
        }
    }

    private void calDeflections()
    {
        // front has length 0.2 and deflectionMeshLine is 0.03, so each corner moves 0.006 along
        // and across. Each strip is 0.012 wide and inset 0.006 at each end.
        deflections[0] = (front + right) * deflectionMeshLine;
        deflections[1] = (front - right) * deflectionMeshLine;
        deflections[2] = (-front - right) * deflectionMeshLine;
        deflections[3] = (-front + right) * deflectionMeshLine;
        deflections[4] = (front - right) * deflectionMeshLine;
        deflections[5] = (-front - right) * deflectionMeshLine;
        deflections[6] = (-front + right) * deflectionMeshLine;
        deflections[7] = (front + right) * deflectionMeshLine;
    }

    private void calMeshPoints()
    {
        // Without setROWCOL the points do not exist yet, so no vertices are computed.
        if(points == null)
        {
            return;
        }
        // Y is zeroed so that only the horizontal direction sets the strip offsets.
        front = posDes - posCamera;
        front.y = 0;
        front = front.normalized * frontXishu;

        right = new Vector3(front.z, 0, -front.x);

        calCenterPoint(POINTS_COUNT_ROW, POINTS_COUNT_COL);

        calDeflections();

        int meshPointIndex = 0;
        int uvsIndex = 0;
        for (int i = 0; i < POINTS_COUNT_ROW; i++)   //行遍历
        {
            for (int j = 0; j < POINTS_COUNT_COL; j++)    //列遍历
            {
                if (i != POINTS_COUNT_ROW - 1) //行不为最后一个
                {
                    meshPoints[meshPointIndex] = points[i * POINTS_COUNT_COL + j] + deflections[0];
                    meshPoints[meshPointIndex + 1] = points[i * POINTS_COUNT_COL + j] + deflections[1];
                    meshPoints[meshPointIndex + 2] = points[(i + 1) * POINTS_COUNT_COL + j] + deflections[2];
                    meshPoints[meshPointIndex + 3] = points[(i + 1) * POINTS_COUNT_COL + j] + deflections[3];

                    uvs[uvsIndex].x = uvPos(getPoints(i, j).y);
                    uvs[uvsIndex + 1].x = uvPos(getPoints(i, j).y);
                    uvs[uvsIndex + 2].x = uvPos(getPoints(i + 1, j).y);
                    uvs[uvsIndex + 3].x = uvPos(getPoints(i + 1, j).y);

                    // potDef is always positive here, so the offset only rises and only the wrap
                    // above 1 is needed.
                    potPos[uvsIndex / 4] += potDef(getPoints(i, j), getPoints(i + 1, j));
                    if (potPos[uvsIndex / 4] > 1)
                    {
                        potPos[uvsIndex / 4] -= 1;
                    }
                    uvs[uvsIndex].y = potPos[uvsIndex / 4];
                    // v spans 0.5 along the strip, and the second vertex at each end gets an extra
                    // 0.01.
                    uvs[uvsIndex + 1].y = potPos[uvsIndex / 4] + 0.01f;
                    uvs[uvsIndex + 2].y = potPos[uvsIndex / 4] + 0.5f;
                    uvs[uvsIndex + 3].y = potPos[uvsIndex / 4] + 0.51f;

                    meshPointIndex += 4;
                    uvsIndex += 4;
                }
                if (j != POINTS_COUNT_COL - 1) //列不为最后一个
                {
                    meshPoints[meshPointIndex] = points[i * POINTS_COUNT_COL + j] + deflections[4];
                    meshPoints[meshPointIndex + 1] = points[i * POINTS_COUNT_COL + j] + deflections[5];
                    meshPoints[meshPointIndex + 2] = points[i * POINTS_COUNT_COL + j + 1] + deflections[6];
                    meshPoints[meshPointIndex + 3] = points[i * POINTS_COUNT_COL + j + 1] + deflections[7];

                    uvs[uvsIndex].x = uvPos(getPoints(i, j).y);
                    uvs[uvsIndex + 1].x = uvPos(getPoints(i, j).y);
                    uvs[uvsIndex + 2].x = uvPos(getPoints(i, j + 1).y);
                    uvs[uvsIndex + 3].x = uvPos(getPoints(i, j + 1).y);

                    potPos[uvsIndex / 4] += potDef(getPoints(i, j), getPoints(i, j + 1));
                    if (potPos[uvsIndex / 4] > 1)
                    {
                        potPos[uvsIndex / 4] -= 1;
                    }
                    uvs[uvsIndex].y = potPos[uvsIndex / 4];
                    uvs[uvsIndex + 1].y = potPos[uvsIndex / 4] + 0.01f;
                    uvs[uvsIndex + 2].y = potPos[uvsIndex / 4] + 0.5f;
                    uvs[uvsIndex + 3].y = potPos[uvsIndex / 4] + 0.51f;

                    meshPointIndex += 4;
                    uvsIndex += 4;
                }
            }
        }
    }

    private float uvPos(float height)
    {
        // Over the 2-unit range, a point 0.25 above the centre gives u = 0.625, and the centre
        // height gives 0.5.
        return (height - centerPoint.y) / (MAX_DELTA_HEIGHT - MIN_DELTA_HEIGHT) + 0.5f;
    }

    private float potDef(Vector3 start, Vector3 end)
    {
        // Flat strips, falling strips and rises up to 0.008 all move forward by 0.0024 a frame, so
        // a full cycle takes about 417 frames. A rise of 0.1 moves 0.03 a frame.
        if(end.y - start.y <= 0.008f)
        {
            return 0.0024f;
        }
        else
            return (end.y - start.y) * 0.3f;
    }

    private float MIN_DELTA_HEIGHT = -1; //高度变化的最小值
    private float MAX_DELTA_HEIGHT = 1; //高度变化的最大值
}
