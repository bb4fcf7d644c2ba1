/*
 * Builds a floor mesh of thin strips over a grid of points centred on the goal, plus a five-vertex
 * fan joining the goal to the four grid points nearest the centre. setCount sizes the grid and its
 * arrays. initTriangles then fills the fixed triangle indices, starting UVs and normals, and
 * creates the fan mesh. Each frame, Update reads the goal, scrolls the fan's UVs and calls
 * freshPos, which raycasts the points onto colliders and rewrites both meshes. Texture u follows
 * each point's height against the centre, and v is a per-strip offset that scrolls with slope.
 */
using UnityEngine;

public class DesControler : MonoBehaviour
{
    /// <summary>
    /// Used two ways: as the per-frame step of the fan's UV scroll in Update, and as the small
    /// extra v given to the second vertex of every strip.
    /// </summary>
    public const float CIRCLE_ACC_SPEED = 0.01f;
    public Transform posCamera; //摄像机位置信息
    public Transform posDes;    //终点位置信息

    private const int CIRCLE_POS_COUNT = 5;
    private const float sphere_gizmos_r = 0.1f;

    private Vector3 goalPos;

    public MeshFilter meshes;  //地板网格
    private int POINTS_COUNT;//点的数目（行行列列）
    /// <summary>
    /// One strip per link between row or column neighbours, so R*(C-1) + C*(R-1): 60 for a 6x6 grid
    /// and 24 for a 4x4 grid. Each strip owns 4 vertices, 6 triangle indices and one potPos entry.
    /// </summary>
    private int RECT_MESHES_COUNT;//网格的数目

    private Vector3[] points;//点
    private Vector3[] meshPoints;//网格的顶点
    private Vector2[] uvs;  //uv数组，存储贴图状态
    /// <summary>
    /// Kept across frames, one entry per strip, in the order calMeshPoints visits the strips; that
    /// order never changes, so each entry stays tied to the same strip.
    /// </summary>
    private float[] potPos; //记录网格的位置，通过矩阵左上角的点的uv.y的值来确定网格的位置
    private int[] triangles;//三角形的顶点索引顺序，create unity mesh能够通过一个个三角链形成网格面
    private Vector3[] normals; //网格法线向量

    public MeshFilter circle;  //中心点网格
    private float circle_uv_pos;
    public bool cirlce_uv_flag;
    /// <summary>
    /// Slot 0 is the goal and slots 1 to 4 go round the four centre grid points in order, so the
    /// fan triangles in initTriangles close into one piece.
    /// </summary>
    public Vector3[] circle_pos = new Vector3[CIRCLE_POS_COUNT];//5个顶点，中心点和4个矩阵的顶点
    private Vector3[] circle_normals = new Vector3[CIRCLE_POS_COUNT];
    private Vector2[] circle_uvs = new Vector2[CIRCLE_POS_COUNT];
    private int[] circle_triangles = new int[4 * 3];

    private int POINTS_COUNT_ROW = 6;
    private int POINTS_COUNT_COL = 6;

    private Vector3 centerPoint;//中心点，计算贴图需要根据中心点的高度来计算

    [HideInInspector]
    public float points_step = 1.5f;//点之间的间距

    private Mesh mesh;
    private Mesh circleMesh;

    public bool testFlag = true;
    private Vector3 front, right;//边距向量
    /// <summary>
    /// Slots 0 to 3 move the four corners of a strip that runs along a column, and slots 4 to 7
    /// those of a strip that runs along a row.
    /// </summary>
    private Vector3[] deflections = new Vector3[8];//8个边距量，会加到外边的两层顶点上
    public float deflectionMeshLine = 0.1f;

    /// <summary>
    /// Length given to front, so the strip half-width and end inset both equal de *
    /// deflectionMeshLine.
    /// </summary>
    public float de = 1f;

    private float MIN_DELTA_HEIGHT = -0.5f; //高度变化的最小值
    private float MAX_DELTA_HEIGHT = 0.5f; //高度变化的最大值

    private Vector3 getPoints(int row, int col)
    {
        // Row-major, matching the order in which calPoints fills the array.
        return points[row * POINTS_COUNT_COL + col];
    }

    public void setCount()
    {
        if (GameData.isDeleteAudio())
        {
            POINTS_COUNT_ROW = 4;
            POINTS_COUNT_COL = 4;
        }
        else
        {
            POINTS_COUNT_ROW = 6;
            POINTS_COUNT_COL = 6;
        }

        POINTS_COUNT = POINTS_COUNT_COL * POINTS_COUNT_ROW;
        // Example for 6x6: 72 - 6 - 6 = 60 strips, giving 240 vertices and 360 triangle indices.
        RECT_MESHES_COUNT = POINTS_COUNT_COL * POINTS_COUNT_ROW * 2 - POINTS_COUNT_COL - POINTS_COUNT_ROW;

        // New arrays start zeroed, which wipes the indices, UVs and normals set by initTriangles,
        // so initTriangles has to run again after every call.
        points = new Vector3[POINTS_COUNT_ROW * POINTS_COUNT_COL];
        meshPoints = new Vector3[RECT_MESHES_COUNT * 4];
        uvs = new Vector2[RECT_MESHES_COUNT * 4];
        potPos = new float[RECT_MESHES_COUNT];
        triangles = new int[RECT_MESHES_COUNT * 2 * 3];
        normals = new Vector3[RECT_MESHES_COUNT * 4];
    }

    // Use this for initialization
    void Start()
    {
        setCount();

        // The arrays must exist before initTriangles fills them, so setCount comes first.
        initTriangles();
    }

    // Update is called once per frame
    void Update()
    {
        if (posDes != null)
        {
            // If posDes is missing, goalPos keeps its last value.
            goalPos = posDes.position;
        }

        if(circleMesh != null && cirlce_uv_flag)
        {
            // Starting from 1, the value falls by 0.01 a frame until it drops under 0.3 (about
            // 0.29), then jumps up by 1 to about 1.29. After that it cycles between roughly 0.3
            // and 1.3.
            circle_uv_pos -= CIRCLE_ACC_SPEED;
            if(circle_uv_pos < 0.3f)
            {
                circle_uv_pos ++;
            }
            circle_uvs[1].x = circle_uvs[3].x = circle_uvs[2].y = circle_uvs[4].y= circle_uv_pos;
        }

        freshPos();
    }

    //每一帧都重新计算点的位置，然后更新网格信息
    public void freshPos()
    {
        calPoints();

        // One Mesh is reused. Clear empties it each frame so the new arrays can be assigned
        // without clashing with the old data.
        if (mesh == null)
        {
            mesh = new Mesh();
        }
        mesh.Clear();
        meshes.mesh = mesh;
        
        calMeshPoints();

        //依次更新顶点，三角，uv，法线的数据
        mesh.vertices = meshPoints;
        // Vertices are assigned before triangles, because Unity rejects triangle indices that
        // point past the current vertex count.
        mesh.triangles = triangles;
        mesh.uv = uvs;
        mesh.normals = normals;

        // circleMesh is created in initTriangles, so freshPos throws if it runs before
        // initTriangles.
        circleMesh.Clear();
        calCircleMesh();

        circleMesh.vertices = circle_pos;
        circleMesh.triangles = circle_triangles;
        circleMesh.uv = circle_uvs;
        circleMesh.normals = circle_normals;
    }

    //计算点的数据
    private void calPoints() 
    {
        if(posCamera == null)
        {
            return;
        }
        // The full XZ vector from camera to goal, so camera position + norm is the goal; the grid
        // below is centred there, with rows along this direction and columns across it.
        Vector2 norm = new Vector2(goalPos.x - posCamera.position.x
                , goalPos.z - posCamera.position.z);

        Vector3 rowStep = new Vector3(norm.normalized.x, 0, norm.normalized.y) * points_step;
        Vector3 colStep = new Vector3(-norm.normalized.y, 0, norm.normalized.x) * points_step;

        // For an even count, the integer offsets run unevenly round zero, and this half step makes
        // the grid symmetric. For 6 rows, i runs -3..2, and with +0.5 that becomes -2.5..2.5.
        Vector3 shift = ((POINTS_COUNT_ROW & 0x01) == 0 ? rowStep * 0.5f : Vector3.zero)
                + ((POINTS_COUNT_COL & 0x01) == 0 ? colStep * 0.5f : Vector3.zero);

        int index = 0;
        // For 6 this loops over -3..2, and for 5 over -2..2. Either way it runs exactly
        // POINTS_COUNT_ROW times, so index ends at POINTS_COUNT.
        for (int i = -POINTS_COUNT_ROW / 2; i < (POINTS_COUNT_ROW + 1) / 2 /*行遍历*/; i++)
        {
            for (int j = -POINTS_COUNT_COL / 2; j < (POINTS_COUNT_COL + 1) / 2/*列遍历*/; j++)
            {
                //设置中点的位置，中点的到摄像机的方向与中点到目的地的方向相同
                points[index] = new Vector3(
                        (norm.normalized.x * i - norm.normalized.y * j) * points_step + norm.x + posCamera.position.x + shift.x,
                        posDes.position.y + 100,
                        (norm.normalized.y * i + norm.normalized.x * j) * points_step + norm.y + posCamera.position.z + shift.z);
                // Each point starts 100 above the goal's height, drops onto the first collider
                // below and is lifted by 0.1. A ray that hits nothing keeps the point at the goal's
                // height.
                RaycastHit hitInfo;
                if (!Physics.Raycast(points[index], Vector3.down, out hitInfo))
                {
                    hitInfo.point = new Vector3(points[index].x, posDes.position.y, points[index].z);
                }
                points[index] = hitInfo.point + Vector3.up * sphere_gizmos_r;
                index ++;
            }
        }
    }
    //计算中点的高度，顶点的高度值加个系数就行了
    private Vector3 calCenterPoint(int row, int col)
    {
        // The argument's parity picks the centre. For 6 rows and 6 columns, it averages points
        // (2,2), (2,3), (3,2) and (3,3); for an odd count of 5, both indices are 2 and that single
        // point is used. The result is also stored in centerPoint, which uvPos reads, so this must
        // run before any uvPos call.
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
    //初始化三角链
    public void initTriangles() 
    {
        //三角的索引都是有规律的
        for (int i = 0; i < RECT_MESHES_COUNT; i ++)
        {
            // Each strip's 4 vertices make two triangles, (0,1,2) and (2,3,0), which share the 0-2
            // diagonal.
            triangles[i * 6] = i * 4;
            triangles[i * 6 + 1] = i * 4 + 1;
            triangles[i * 6 + 2] = i * 4 + 2;
            triangles[i * 6 + 3] = i * 4 + 2;
            triangles[i * 6 + 4] = i * 4 + 3;
            triangles[i * 6 + 5] = i * 4;
        }
        for(int i = 0; i < RECT_MESHES_COUNT; i ++)
        {
            //y方向的uv点为网格位置左上角的点的贴图顶点位置
            potPos[i] = 0.5f;
            // Starting v runs from 0.5 at one end of each strip to 1.0 at the other, until
            // calMeshPoints takes over.
            uvs[i * 4].y = potPos[i];
            uvs[i * 4 + 1].y = potPos[i];
            uvs[i * 4 + 2].y = potPos[i] + 0.5f;
            uvs[i * 4 + 3].y = potPos[i] + 0.5f;
        } 
        for (int i = 0; i < RECT_MESHES_COUNT * 4; i++)
        {
            normals[i] = Vector3.up;
        }

        circle.mesh = new Mesh();
        circle_pos[0] = Vector3.zero;
        circle_pos[1] = Vector3.zero;
        circle_pos[2] = Vector3.zero;
        circle_pos[3] = Vector3.zero;
        circle_pos[4] = Vector3.zero;

        circle_normals[0] = Vector3.up;
        circle_normals[1] = Vector3.up;
        circle_normals[2] = Vector3.up;
        circle_normals[3] = Vector3.up;
        circle_normals[4] = Vector3.up;

        // A fan of 4 triangles round vertex 0, each joining the goal to one side of the ring
        // 1-2-3-4.
        circle_triangles[0] = 0; circle_triangles[1] = 1; circle_triangles[2] = 2;
        circle_triangles[3] = 0; circle_triangles[4] = 2; circle_triangles[5] = 3;
        circle_triangles[6] = 0; circle_triangles[7] = 3; circle_triangles[8] = 4;
        circle_triangles[9] = 0; circle_triangles[10] = 4; circle_triangles[11] = 1;

        circle_uv_pos = 1;
        // The goal sits at UV (0,0), vertices 1 and 3 lie along u and vertices 2 and 4 along v.
        // Update later moves those four together to scroll the texture.
        circle_uvs[0] = Vector2.zero;
        circle_uvs[1] = new Vector2(circle_uv_pos, 0);
        circle_uvs[2] = new Vector2(0, circle_uv_pos);
        circle_uvs[3] = new Vector2(circle_uv_pos, 0);
        circle_uvs[4] = new Vector2(0, circle_uv_pos);

        if (circleMesh == null)
        {
            circleMesh = new Mesh();
        }
        circle.mesh = circleMesh;
        circleMesh.vertices = circle_pos;
        circleMesh.uv = circle_uvs;
        circleMesh.normals = circle_normals;
        circleMesh.triangles = circle_triangles;
    }
    //计算依次四个顶点到边距所在的顶点的向量值，边距值我认定为0.1f
    private void calDeflections()
    {
        // At a point, front moves a corner along the row direction and right moves it across. With
        // de 1 and deflectionMeshLine 0.1, a 1.5 step between points gives a strip 0.2 wide and
        // 1.3 long, inset 0.1 at each end. Offsets have no y part, so the corners keep the heights
        // of their points.
        deflections[0] = (front + right) * deflectionMeshLine;
        deflections[1] = (front - right) * deflectionMeshLine;
        deflections[2] = (-front - right) * deflectionMeshLine;
        deflections[3] = (-front + right) * deflectionMeshLine;
        deflections[4] = (front - right) * deflectionMeshLine;
        deflections[5] = (-front - right) * deflectionMeshLine;
        deflections[6] = (-front + right) * deflectionMeshLine;
        deflections[7] = (front + right) * deflectionMeshLine;
    }
    //计算网格上顶点的数值（每个矩形由两个三角形建立，四个重叠的两点我认定为重叠）
    //算法较为简单，从左上角开始外边两个矩形向量相反，每次从左往右找到下个矩形，遍历到右上角点不变，转而从上往下找下个矩阵，到右下角点不变。中间的两列，两行的点为正常的矩阵
    //四个不能变的点的值在边缘基本都和点重合，误差值非常小，勉强能看
    private void calMeshPoints()
    {
        // Y is zeroed before normalising, so a height gap between camera and goal does not tilt or
        // shorten the offsets.
        front = goalPos - posCamera.position;
        front.y = 0;
        front = front.normalized * de;

        // Perpendicular to front in the XZ plane. It points the opposite way to colStep in
        // calPoints, toward lower column indices.
        right = new Vector3(front.z, 0, -front.x);

        //计算中心点的值
        calCenterPoint(POINTS_COUNT_ROW, POINTS_COUNT_COL);

        //计算边距值向量
        calDeflections();

        // Every (i,j) adds a strip to the next row (except on the last row) and then one to the
        // next column (except on the last column). The totals add up to RECT_MESHES_COUNT.
        int meshPointIndex = 0;
        int uvsIndex = 0;
        for (int i = 0; i < POINTS_COUNT_ROW; i++)   //行遍历
        {
            for (int j = 0; j < POINTS_COUNT_COL; j++)    //列遍历
            {
                if (i != POINTS_COUNT_ROW - 1) //行不为最后一个，列要判断，如果是最后则只有一个矩形
                {
                    //以下列表示以第i行第j列的位置为矩形的左上角
                    //对相应的两个三角形索引，将索引存入指定的位置中的顶点数据，计算得到其贴图状态
                    //网格顶点位置上，左上方的点加入deflections[0]的偏移值
                    meshPoints[meshPointIndex] = points[i * POINTS_COUNT_COL + j] + deflections[0];
                    //网格顶点位置上，左下方的点加入deflections[1]的偏移值
                    meshPoints[meshPointIndex + 1] = points[i * POINTS_COUNT_COL + j] + deflections[1];
                    //网格顶点位置上，右上方的点加入deflections[2]的偏移值
                    meshPoints[meshPointIndex + 2] = points[(i + 1) * POINTS_COUNT_COL + j] + deflections[2];
                    //网格顶点位置上，右下方的点加入deflections[3]的偏移值
                    meshPoints[meshPointIndex + 3] = points[(i + 1) * POINTS_COUNT_COL + j] + deflections[3];

                    //计算并设置uv值
                    uvs[uvsIndex].x = uvPos(getPoints(i, j).y);
                    uvs[uvsIndex + 1].x = uvPos(getPoints(i, j).y);
                    uvs[uvsIndex + 2].x = uvPos(getPoints(i + 1, j).y);
                    uvs[uvsIndex + 3].x = uvPos(getPoints(i + 1, j).y);

                    // potPos keeps a running offset per strip across frames, so the texture
                    // scrolls at a rate set by the strip's slope. A rise of 0.5 adds 0.04 per
                    // frame. The offset drops back by 1 once it passes 1, and a drop's negative
                    // steps bring it back up by 1 once it falls below 0.
                    potPos[uvsIndex / 4] += potDef(getPoints(i, j), getPoints(i + 1, j));
                    if (potPos[uvsIndex / 4] > 1)
                    {
                        potPos[uvsIndex / 4] -= 1;
                    }
                    else if (potPos[uvsIndex / 4] < 0)
                    {
                        potPos[uvsIndex / 4] += 1;
                    }
                    // v runs from the strip's scroll offset at the point (i,j) end to that offset
                    // + 0.5 at the far end. The second vertex of each end gets an extra 0.01.
                    uvs[uvsIndex].y = potPos[uvsIndex / 4];
                    uvs[uvsIndex + 1].y = potPos[uvsIndex / 4] + CIRCLE_ACC_SPEED;
                    uvs[uvsIndex + 2].y = potPos[uvsIndex / 4] + 0.5f;
                    uvs[uvsIndex + 3].y = potPos[uvsIndex / 4] + 0.51f;

                    meshPointIndex += 4;
                    uvsIndex += 4;
                }
                // A strip along the row from (i,j) to (i,j+1), with corners moved by deflections 4
                // to 7 so it is inset and widened the same way as the strips along columns.
                if (j != POINTS_COUNT_COL - 1) //列不为最后一个
                {
                    //同上先用索引存入网格的顶点，如果是上一个这里就要两个，第一个矩形存上面的两个点，另一个矩形存下面的两个点
                    meshPoints[meshPointIndex] = points[i * POINTS_COUNT_COL + j] + deflections[4];
                    meshPoints[meshPointIndex + 1] = points[i * POINTS_COUNT_COL + j] + deflections[5];
                    meshPoints[meshPointIndex + 2] = points[i * POINTS_COUNT_COL + j + 1] + deflections[6];
                    meshPoints[meshPointIndex + 3] = points[i * POINTS_COUNT_COL + j + 1] + deflections[7];

                    //计算并设置uv值
                    uvs[uvsIndex].x = uvPos(getPoints(i, j).y);
                    uvs[uvsIndex + 1].x = uvPos(getPoints(i, j).y);
                    uvs[uvsIndex + 2].x = uvPos(getPoints(i, j + 1).y);
                    uvs[uvsIndex + 3].x = uvPos(getPoints(i, j + 1).y);

                    // The same per-strip scroll as above, driven here by the rise from column j to
                    // column j+1.
                    potPos[uvsIndex / 4] += potDef(getPoints(i, j), getPoints(i, j + 1));
                    if (potPos[uvsIndex / 4] > 1)
                    {
                        potPos[uvsIndex / 4] -= 1;
                    }
                    else if (potPos[uvsIndex / 4] < 0)
                    {
                        potPos[uvsIndex / 4] += 1;
                    }
                    uvs[uvsIndex].y = potPos[uvsIndex / 4];
                    uvs[uvsIndex + 1].y = potPos[uvsIndex / 4] + CIRCLE_ACC_SPEED;
                    uvs[uvsIndex + 2].y = potPos[uvsIndex / 4] + 0.5f;
                    uvs[uvsIndex + 3].y = potPos[uvsIndex / 4] + 0.51f;

                    meshPointIndex += 4;
                    uvsIndex += 4;
                }
            }
        }
    }
    //计算中点网格的数据
    private void calCircleMesh()
    {
        // The fan centre sits at the goal, lifted 0.1 like the grid points. The ring uses the four
        // points around the grid centre, which for 6x6 are (2,2), (2,3), (3,3) and (3,2) in that
        // order.
        circle_pos[0] = goalPos + Vector3.up * sphere_gizmos_r;
        circle_pos[1] = getPoints(POINTS_COUNT_ROW / 2 - 1, POINTS_COUNT_COL / 2 - 1);
        circle_pos[2] = getPoints(POINTS_COUNT_ROW / 2 - 1, POINTS_COUNT_COL / 2);
        circle_pos[3] = getPoints(POINTS_COUNT_ROW / 2, POINTS_COUNT_COL / 2);
        circle_pos[4] = getPoints(POINTS_COUNT_ROW / 2, POINTS_COUNT_COL / 2 - 1);
    }
    //根据高度计算uv
    private float uvPos(float height)
    {
        // Maps height against the centre onto u over a 1-unit range. A point 0.25 above the centre
        // gives 0.75, the centre height gives 0.5, and points outside ±0.5 go beyond 0..1.
        return (height - centerPoint.y) / (MAX_DELTA_HEIGHT - MIN_DELTA_HEIGHT) + 0.5f;
    }
    //记录两点之间的高度差，根据此计算uv
    private float potDef(Vector3 start, Vector3 end)
    {
        // Flat strips add 0 and keep their offset. A drop of 0.25 adds -0.02 per frame.
        return (end.y - start.y) * 0.08f;
    }
}
