/*
 * Builds and updates flat meshes for a curved gauge in the XY plane: a fixed frame quad, a band
 * along a curved strip that is cut off at a moving position, a needle and a power marker placed on
 * that strip, and a highlighted range near the strip's start. The strip is the 38-point table
 * BACKGROUND_VEC, read as two edges of 19 points each, where entry i on the first edge pairs with
 * entry i + 19 on the second. getIndex turns a position in 0..1 into a segment number, and
 * curStepPercent turns it into a fraction within that segment. posOfPath then interpolates between
 * neighbouring points using both values. Start calls init once to create every mesh with its
 * triangles, normals and uvs, and the public methods then rewrite vertices (and band uvs) on those
 * meshes, so none of them can run before Start.
 */
using UnityEngine;

public class UI_HitControler : MonoBehaviour
{
    /// <summary>
    /// PATH_COUNT is the number of segments between the 19 points of one edge. HALF_SIDE_PATH_COUNT
    /// is the offset from a first-edge point to its partner on the second edge, and
    /// PATH_POINT_COUNT covers both edges.
    /// </summary>
    private const int PATH_COUNT = 18;
    private const float ONE_OVER_PATH_COUNT = 1.0f/PATH_COUNT;
    private const int HALF_SIDE_PATH_COUNT = 19;
    private const int PATH_POINT_COUNT = 38;

    private const float CIRCLE_FRONT_DEEP = 10.0f;

    /// <summary>
    /// Frame quad buffers: four corners with their normals and uvs, plus two triangles given as six
    /// indices.
    /// </summary>
    private Vector3[] circleFrontVec = new Vector3[4];
    private Vector3[] circleFrontNor = new Vector3[4];
    private Vector2[] circleFrontUVs = new Vector2[4];
    private int[] circleFrontTrg = new int[6];
    public MeshFilter circleFront;
    private Mesh circleFrontMesh;

    private const float BACKGROUND_DEEP = 30.0f;
    /// <summary>
    /// Entry 6 of 18 lies at position 6/18 = 1/3, the same point as SEPERATE_PERCENT.
    /// freshBackground never cuts the band before this entry.
    /// </summary>
    private const int BACKGROUND_SEPERATE_INDEX = 6;
    public const float SEPERATE_PERCENT = 1.0f/3.0f;

    private Vector3[] backgroundVec = new Vector3[PATH_POINT_COUNT];
    private Vector3[] backgroundNor = new Vector3[PATH_POINT_COUNT];
    private Vector2[] backgroundUVs = new Vector2[PATH_POINT_COUNT];
    /// <summary>
    /// 18 segments times two triangles times three indices gives 108.
    /// </summary>
    private int[] backgroundMeshTrg = new int[108];
    public MeshFilter backgroundMeshFilter;
    private Mesh backgroundMesh;

    /// <summary>
    /// Entries 0..18 form the first edge and 19..37 the second. Entry i and entry i + 19 are the
    /// two ends of one cross-section, so the same index math serves both edges.
    /// </summary>
    private Vector3[] BACKGROUND_VEC = new Vector3[38]{
 new Vector3(223.136f, -247.919f, BACKGROUND_DEEP),
 new Vector3(177.911f, -269.008f, BACKGROUND_DEEP),
 new Vector3(129.711f, -281.923f, BACKGROUND_DEEP),
 new Vector3(80.0f, -286.272f, BACKGROUND_DEEP),
 new Vector3(30.2893f, -281.923f, BACKGROUND_DEEP),
 new Vector3(-17.911f, -269.008f, BACKGROUND_DEEP),
 new Vector3(-63.1362f, -247.919f, BACKGROUND_DEEP),
 new Vector3(-104.012f, -219.297f, BACKGROUND_DEEP),
 new Vector3(-139.297f, -184.012f, BACKGROUND_DEEP),
 new Vector3(-167.919f, -143.136f, BACKGROUND_DEEP),
 new Vector3(-189.008f, -97.9109f, BACKGROUND_DEEP),
 new Vector3(-201.923f, -49.7107f, BACKGROUND_DEEP),
 new Vector3(-206.272f, 2.50267e-05f, BACKGROUND_DEEP),
 new Vector3(-201.923f, 49.7107f, BACKGROUND_DEEP),
 new Vector3(-189.008f, 97.9109f, BACKGROUND_DEEP),
 new Vector3(-167.919f, 143.136f, BACKGROUND_DEEP),
 new Vector3(-139.297f, 184.012f, BACKGROUND_DEEP),
 new Vector3(-104.012f, 219.297f, BACKGROUND_DEEP),
 new Vector3(-63.1362f, 247.919f, BACKGROUND_DEEP),
 new Vector3(252.164f, -298.197f, BACKGROUND_DEEP),
 new Vector3(197.767f, -323.562f, BACKGROUND_DEEP),
 new Vector3(139.792f, -339.097f, BACKGROUND_DEEP),
 new Vector3(80.0f, -344.328f, BACKGROUND_DEEP),
 new Vector3(20.2081f, -339.097f, BACKGROUND_DEEP),
 new Vector3(-37.7671f, -323.562f, BACKGROUND_DEEP),
 new Vector3(-92.1639f, -298.197f, BACKGROUND_DEEP),
 new Vector3(-141.33f, -263.77f, BACKGROUND_DEEP),
 new Vector3(-183.77f, -221.33f, BACKGROUND_DEEP),
 new Vector3(-218.197f, -172.164f, BACKGROUND_DEEP),
 new Vector3(-243.562f, -117.767f, BACKGROUND_DEEP),
 new Vector3(-259.097f, -59.7918f, BACKGROUND_DEEP),
 new Vector3(-264.328f, 3.01021e-05f, BACKGROUND_DEEP),
 new Vector3(-259.097f, 59.7919f, BACKGROUND_DEEP),
 new Vector3(-243.562f, 117.767f, BACKGROUND_DEEP),
 new Vector3(-218.197f, 172.164f, BACKGROUND_DEEP),
 new Vector3(-183.77f, 221.33f, BACKGROUND_DEEP),
 new Vector3(-141.33f, 263.77f, BACKGROUND_DEEP),
 new Vector3(-92.1638f, 298.197f, BACKGROUND_DEEP)
    };

    private Vector3[] BACKGROUND_NOR = new Vector3[PATH_POINT_COUNT];

    /// <summary>
    /// u steps by 1/18 along each edge, so u at entry i equals i/18, the same scale as the
    /// positions used by getIndex. v is 0.2 on the first edge and 0.8 on the second.
    /// </summary>
    private Vector2[] BACKGROUND_UVS = new Vector2[PATH_POINT_COUNT]
    {
        new Vector2(0.0f,0.2f),
        new Vector2(0.0555556f,0.2f),
        new Vector2(0.111111f,0.2f),
        new Vector2(0.166667f,0.2f),
        new Vector2(0.222222f,0.2f),
        new Vector2(0.277778f,0.2f),
        new Vector2(0.333333f,0.2f),
        new Vector2(0.388889f,0.2f),
        new Vector2(0.444444f,0.2f),
        new Vector2(0.5f,0.2f),
        new Vector2(0.555556f,0.2f),
        new Vector2(0.611111f,0.2f),
        new Vector2(0.666667f,0.2f),
        new Vector2(0.722222f,0.2f),
        new Vector2(0.777778f,0.2f),
        new Vector2(0.833333f,0.2f),
        new Vector2(0.888889f,0.2f),
        new Vector2(0.944444f,0.2f),
        new Vector2(1.0f,0.2f),
        new Vector2(0.0f,0.8f),
        new Vector2(0.0555556f,0.8f),
        new Vector2(0.111111f,0.8f),
        new Vector2(0.166667f,0.8f),
        new Vector2(0.222222f,0.8f),
        new Vector2(0.277778f,0.8f),
        new Vector2(0.333333f,0.8f),
        new Vector2(0.388889f,0.8f),
        new Vector2(0.444444f,0.8f),
        new Vector2(0.5f,0.8f),
        new Vector2(0.555556f,0.8f),
        new Vector2(0.611111f,0.8f),
        new Vector2(0.666667f,0.8f),
        new Vector2(0.722222f,0.8f),
        new Vector2(0.777778f,0.8f),
        new Vector2(0.833333f,0.8f),
        new Vector2(0.888889f,0.8f),
        new Vector2(0.944444f,0.8f),
        new Vector2(1.0f,0.8f)
    };

    /// <summary>
    /// Returns tmpPath[index-1] moved curStepPercent of the way towards tmpPath[index]. The index
    /// is passed separately from curIndex so that the same fraction can be reused on the second
    /// edge by adding HALF_SIDE_PATH_COUNT. An empty path gives zero, index 0 gives the first point
    /// and an index above the length gives the last point. Example with the band uvs: curIndex 8
    /// and curPos 0.4 give fraction 0.2, so u = 0.388889 + 0.2 × 0.055556 = 0.4.
    /// </summary>
    private Vector2 posOfPath(int index, Vector2[] tmpPath,int curIndex,float curPos)
    {
        if(tmpPath.Length==0)
        {
            return Vector2.zero;
        }
        if(index==0)
        {
            return tmpPath[0];
        }
        if(index>tmpPath.Length)
        {
            return tmpPath[tmpPath.Length -1];
        }
        return tmpPath[index-1]+(tmpPath[index]-tmpPath[index-1])*curStepPercent(curIndex,curPos);
    }

    /// <summary>
    /// Filled by initBackground with two triangles per segment.
    /// </summary>
    private int[] BACKGROUND_TRG = new int[108];

    /// <summary>
    /// Same interpolation as the Vector2 overload, used for vertex positions. For example, curIndex
    /// 8 with curPos 0.4 yields tmpPath[7] moved 0.2 of the way to tmpPath[8].
    /// </summary>
    private Vector3 posOfPath(int index,Vector3[] tmpPath,int curIndex,float curPos)
    {
        if (tmpPath.Length == 0)
        {
            return Vector3.zero;
        }
        if (index == 0)
        {
            return tmpPath[0];
        }
        if (index > tmpPath.Length)
        {
            return tmpPath[tmpPath.Length - 1];
        }
        return tmpPath[index - 1] + (tmpPath[index] - tmpPath[index - 1]) * curStepPercent(curIndex, curPos);
    }

    /// <summary>
    /// Turns a position into a 1-based segment number. For 0.4: 0.4 × 18 = 7.2, truncated to 7,
    /// plus 1 gives 8, the segment from entry 7 to entry 8. A position of 1 gives 19, which callers
    /// clamp to PATH_COUNT.
    /// </summary>
    private int getIndex(float tmpCurPos)
    {
        return (int)(tmpCurPos * PATH_COUNT) + 1;
    }

    /// <summary>
    /// Subtracts the segment's start (curIndex − 1)/18 and scales by 18. For curIndex 8 and curPos
    /// 0.4 this is (0.4 − 7/18) × 18 = 0.2. The result is not clamped, so it can fall outside 0..1
    /// when curIndex is not getIndex(curPos).
    /// </summary>
    private float curStepPercent(int curIndex, float curPos)
    {
        return (curPos -(curIndex -1)*ONE_OVER_PATH_COUNT)*PATH_COUNT;
    }

    /// <summary>
    /// Gives the unit direction from the first-edge point at curPos to the matching second-edge
    /// point. z is zeroed first so the result stays in the XY plane.
    /// </summary>
    private Vector3 getDirTop(int curIndex, float curPos, Vector3[] pathVecs)
    {
        Vector3 tmpCenter = posOfPath(curIndex, pathVecs, curIndex, curPos);
        Vector3 tmpSide = posOfPath(curIndex + HALF_SIDE_PATH_COUNT, pathVecs, curIndex, curPos);
        Vector3 tmpDir = tmpSide - tmpCenter;
        tmpDir.z = 0.0f;
        return tmpDir.normalized;
    }

    /// <summary>
    /// Turns the direction a quarter turn counter-clockwise in the XY plane, giving the sideways
    /// axis for the needle and marker quads.
    /// </summary>
    private Vector3 getDirLeftFromTop(Vector3 front)
    {
        return new Vector3(-front.y, front.x, 0.0f).normalized;
    }

    //指针范围大小
    private float NEEDLE_HALF_WIDTH = 22.0f;
    private float NEEDLE_HALF_HEIGHT = 33.0f;
    /// <summary>
    /// Needle quad buffers. After initNeedle only the vertices change.
    /// </summary>
    private Vector3[] needleVec = new Vector3[4];
    private Vector3[] needleNor = new Vector3[4];
    private Vector2[] needleUVs = new Vector2[4];
    private int[] needleTrg = new int[6];
    public MeshFilter needleFilter;
    private Mesh needleMesh;

    //力度刻度范围大小
    private float POWER_STANDARD_HALF_HEIGHT = 20.0f;
    private float POWER_STANDARD_HALF_WIDTH = 12.0f;
    private Vector3[] powerStandardVec = new Vector3[4];
    private Vector3[] powerStandardNor = new Vector3[4];
    private Vector2[] powerStandardUVs = new Vector2[4];
    private int[] powerStandardTrg = new int[6];
    public MeshFilter powerStandardFilter;
    private Mesh powerStandardMesh;

    /// <summary>
    /// z per layer: needle and marker 0, frame 10, allowed range 20, band 30.
    /// </summary>
    private const float NEEDLE_DEEP = 0.0f;
    private const float POWER_STANDARD_DEEP = 0.0f;

    //允许范围
    private const int ALLOW_RECT_COUNT = 6;//允许范围个数
    /// <summary>
    /// The allowed range uses only the first 7 points of each edge (entries 0..6, positions 0 to
    /// 1/3). They are stored as slots 0..6 and 7..13, so 7 is the offset between its edges, and 6
    /// quads need 36 indices.
    /// </summary>
    private const int HALF_SIDE_ALLOW_COUNT = 7;
    private const int ALLOW_POINT_COUNT = 14;
    private const float ALLOW_DEEP = 20.0f;
    private Vector3[] allowVec = new Vector3[ALLOW_POINT_COUNT];
    private Vector3[] allowNor = new Vector3[ALLOW_POINT_COUNT];
    private Vector2[] allowUVs = new Vector2[ALLOW_POINT_COUNT];
    private int[] allowTrg = new int[36];
    public MeshFilter allowFilter;
    private Mesh allowMesh;

    /// <summary>
    /// Creates all meshes. The public update methods use these meshes directly, so they need this
    /// to have run first.
    /// </summary>
    private void Start()
    {
        init();
    }

    /// <summary>
    /// Redraws the band so that it ends at position mPos along the path.
    /// </summary>
    public void freshPos(float mPos)
    {
        freshBackground(getIndex(mPos), mPos);
    }
    public float tmpPos = 0.0f;
  
    /// <summary>
    /// Moves the needle to position mPos along the path.
    /// </summary>
    public void freshNeedle(float mPos)
    {
        freshNeedle(getIndex(mPos), mPos);
    }

    /// <summary>
    /// 指针显示
    /// </summary>
    /// <param name="flag"></param>
    public void needleDisplay(bool flag)
    {
        // Shows or hides the needle by setting its GameObject's active flag.
        needleFilter.gameObject.active = flag;
    }

    private void freshBackground(int curIndex, float curPos)
    {
        // A position of 1 or more gives curIndex 19 or above, which is clamped to entry 18, the
        // band's full length.
        if (curIndex > PATH_COUNT)
        {
            curIndex = PATH_COUNT;
            backgroundVec[curIndex] = BACKGROUND_VEC[PATH_COUNT];
            backgroundVec[curIndex + HALF_SIDE_PATH_COUNT] = BACKGROUND_VEC[PATH_COUNT + HALF_SIDE_PATH_COUNT];
        }
        else if (curIndex <= BACKGROUND_SEPERATE_INDEX)
        {
            // Any position below 1/3 (curIndex up to 6) pins the cut at entry 6, so the band never
            // shows less than its first third.
            curIndex = BACKGROUND_SEPERATE_INDEX;
            backgroundVec[curIndex] = BACKGROUND_VEC[BACKGROUND_SEPERATE_INDEX];
            backgroundVec[curIndex + HALF_SIDE_PATH_COUNT] = BACKGROUND_VEC[BACKGROUND_SEPERATE_INDEX + HALF_SIDE_PATH_COUNT];
        }
        else
        {
            // From segment 7 to 18 the cut is interpolated on both edges with the same fraction.
            // Position 0.4, for example, puts it 20% of the way from entry 7 to entry 8.
            backgroundVec[curIndex] = posOfPath(curIndex, BACKGROUND_VEC, curIndex, curPos);
            backgroundVec[curIndex + HALF_SIDE_PATH_COUNT] = posOfPath(curIndex + HALF_SIDE_PATH_COUNT, BACKGROUND_VEC, curIndex, curPos);
        }
        // Entries before the cut are restored from the template because an earlier call with a
        // shorter band may have collapsed them.
        for (int i = 0; i < curIndex; i++)
        {
            backgroundVec[i] = BACKGROUND_VEC[i];
            backgroundVec[i + HALF_SIDE_PATH_COUNT] = BACKGROUND_VEC[i + HALF_SIDE_PATH_COUNT];
        }
        // Every later entry on both edges is set to the first-edge cut point. Each quad past the
        // cut then has zero area and draws nothing.
        for (int i = curIndex + 1; i <= PATH_COUNT; i++)
        {
            backgroundVec[i] = backgroundVec[i + HALF_SIDE_PATH_COUNT] = backgroundVec[curIndex];
        }

        // Vertices are assigned before triangles because Unity rejects a triangle list that
        // indexes past the current vertices.
        backgroundMesh.Clear();
        backgroundMesh.vertices = backgroundVec;
        backgroundMesh.normals = BACKGROUND_NOR;
        backgroundMesh.uv = BACKGROUND_UVS;
        backgroundMesh.triangles = BACKGROUND_TRG;
        // The mesh hands out a copy of its uvs, so the cut's uvs are set on a copy and put back.
        Vector2[] uvs = (Vector2[])BACKGROUND_UVS.Clone();
        // Each cut point gets the uv at the same fraction as its position, so the texture is
        // cropped rather than squeezed. At position 0.4 both cut points get u 0.4.
        uvs[curIndex] = posOfPath(curIndex, BACKGROUND_UVS, curIndex, curPos);
        uvs[curIndex + HALF_SIDE_PATH_COUNT] = posOfPath(curIndex + HALF_SIDE_PATH_COUNT, BACKGROUND_UVS, curIndex, curPos);
        backgroundMesh.uv = uvs;
    }

    /// <summary>
    /// Builds the needle quad with its base centred on the second-edge point at curPos,
    /// NEEDLE_HALF_WIDTH to each side. It reaches 2 × NEEDLE_HALF_HEIGHT further along the
    /// direction from the first edge to the second. Only vertices are replaced, and the count stays
    /// at four, so the triangles, normals and uvs from initNeedle remain valid.
    /// </summary>
    private void freshNeedle(int curIndex, float curPos)
    {
        if (curIndex > PATH_COUNT)
        {
            curIndex = PATH_COUNT;
        }
        else if (curIndex <= 0)
        {
            curIndex = 0;
        }
        Vector3 tmpNeedleSide = posOfPath(curIndex + HALF_SIDE_PATH_COUNT, BACKGROUND_VEC, curIndex, curPos);

        Vector3 tmpDirTop = getDirTop(curIndex, curPos, BACKGROUND_VEC);
        Vector3 tmpDirLeft = getDirLeftFromTop(tmpDirTop);
        tmpDirTop *= NEEDLE_HALF_HEIGHT * 2;
        tmpDirLeft *= NEEDLE_HALF_WIDTH;
        // Corners 0 and 1 are the far end and corners 2 and 3 the base. With the uvs from
        // initNeedle, v is 0 at the far end and 1 at the base.
        needleVec[0] = tmpNeedleSide + tmpDirTop - tmpDirLeft;
        needleVec[1] = tmpNeedleSide + tmpDirTop + tmpDirLeft;
        needleVec[2] = tmpNeedleSide + tmpDirLeft;
        needleVec[3] = tmpNeedleSide - tmpDirLeft;

        // The template points carry the band's depth, so z is overwritten with the needle's.
        needleVec[0].z = needleVec[1].z = needleVec[2].z = needleVec[3].z = NEEDLE_DEEP;
        needleMesh.vertices = needleVec;
    }

    public float tmpPowerPosition = 0.0f;

    private Vector3 tmpGizmosStart;
    private Vector3 tmpGizmosEnd;

    /// <summary>
    /// Clamps percent to 0..1 and maps it into 1/3..1, the span the band can show. It then places a
    /// quad whose top edge lies on the first edge at that position and which extends 2 ×
    /// POWER_STANDARD_HALF_HEIGHT away from the second edge. Example: 0.1 maps to 0.4, which is
    /// segment 8 at fraction 0.2.
    /// </summary>
    public void setPowerStandardPercent(float percent)
    {
        if (percent > 1)
        {
            percent = 1;
        }
        else if (percent < 0)
        {
            percent = 0;
        }
        float standardPos = changePowerPercent(percent);

        int tmpIndex = getIndex(standardPos);
        if (tmpIndex > PATH_COUNT)
        {
            tmpIndex = PATH_COUNT;
        }
        else if (tmpIndex <= 0)
        {
            tmpIndex = 0;
        }
        // tmpStandardSide is used only as the end point stored in tmpGizmosEnd.
        Vector3 tmpStandardCenter = posOfPath(tmpIndex, BACKGROUND_VEC, tmpIndex, standardPos);
        Vector3 tmpStandardSide = posOfPath(tmpIndex + HALF_SIDE_PATH_COUNT, BACKGROUND_VEC, tmpIndex, standardPos);

        //开始计算量度比例
        Vector3 tmpDirTop = getDirTop(tmpIndex, standardPos, BACKGROUND_VEC);
        Vector3 tmpDirLeft = getDirLeftFromTop(tmpDirTop);
        tmpDirTop *= POWER_STANDARD_HALF_HEIGHT * 2;
        tmpDirLeft *= POWER_STANDARD_HALF_WIDTH;
        // Corners 0 and 1 lie on the first edge, and corners 2 and 3 are pushed back along
        // −tmpDirTop. With the uvs from initPowerStandard, u is 0 along the edge and 1 at the far
        // side.
        powerStandardVec[0] = tmpStandardCenter + tmpDirLeft;
        powerStandardVec[1] = tmpStandardCenter - tmpDirLeft;
        powerStandardVec[2] = tmpStandardCenter - tmpDirTop - tmpDirLeft;
        powerStandardVec[3] = tmpStandardCenter - tmpDirTop + tmpDirLeft;

        powerStandardVec[0].z = powerStandardVec[1].z = powerStandardVec[2].z = powerStandardVec[3].z = POWER_STANDARD_DEEP;
        powerStandardMesh.vertices = powerStandardVec;

        //绘制线

        tmpGizmosStart = tmpStandardCenter;
        tmpGizmosEnd = tmpStandardSide;
    }

    /// <summary>
    /// Linear map from 0..1 onto 1/3..1: 0 gives 1/3, 0.5 gives 2/3 and 1 gives 1.
    /// </summary>
    private float changePowerPercent(float percent)
    {
        return SEPERATE_PERCENT + percent * 0.6666666f;
    }

    public float tmp_cur_pos_step = 0.001f;

    public float tmpAllow = 0.2f;
    /// <summary>
    /// Highlights a range centred on entry 3 (position 3/18) with a half width of percent × 3
    /// segments. Points inside the range are copied from the band template, the two ends are
    /// interpolated cut points, and slots beyond them are collapsed.
    /// </summary>
    public void setAllowPercent(float percent)
    {
        // Capping at 0.99 keeps endIndex at 6 or below, so endIndex + 7 stays within the 14 slots.
        // A percent of 1 would reach entry 7.
        if (percent > 0.99f)
        {
            percent = 0.99f;
        }
        else if (percent < 0.0f)
        {
            percent = 0.0f;
        }
        // Start and end are 3/18 ∓ percent × 3/18. For 0.5 that gives 1.5/18 and 4.5/18, so
        // startIndex is 2 and endIndex is 5.
        float startPos = getStartPosition(percent), endPos = getEndPosition(percent);
        int startIndex = getIndex(startPos), endIndex = getIndex(endPos);
        //开头
        for (int i = startIndex; i < endIndex; i++)
        {
            // Whole template points between the cuts are copied. For 0.5 these are entries 2, 3
            // and 4.
            allowVec[i] = BACKGROUND_VEC[i];
            allowVec[i + HALF_SIDE_ALLOW_COUNT] = BACKGROUND_VEC[i + HALF_SIDE_PATH_COUNT];
        }
        //分界点
        allowVec[startIndex - 1] = posOfPath(startIndex, BACKGROUND_VEC, startIndex, startPos);
        allowVec[startIndex - 1 + HALF_SIDE_ALLOW_COUNT] = posOfPath(startIndex + HALF_SIDE_PATH_COUNT, BACKGROUND_VEC, startIndex, startPos);

        // The start cut (set just above) goes in slot startIndex − 1 and the end cut in slot
        // endIndex, each interpolated inside its own segment. For 0.5 both fractions are 0.5: slot
        // 1 lands halfway between entries 1 and 2, and slot 5 halfway between entries 4 and 5.
        allowVec[endIndex] = posOfPath(endIndex, BACKGROUND_VEC, endIndex, endPos);
        allowVec[endIndex + HALF_SIDE_ALLOW_COUNT] = posOfPath(endIndex + HALF_SIDE_PATH_COUNT, BACKGROUND_VEC, endIndex, endPos);
        //结尾
        for (int i = 0; i < startIndex - 1; i++)
        {
            // Slots outside the range collapse onto the nearest cut point, giving zero-area quads.
            // For 0.5, slot 0 copies slot 1 and slot 6 copies slot 5.
            allowVec[i] = allowVec[startIndex - 1];
            allowVec[i + HALF_SIDE_ALLOW_COUNT] = allowVec[startIndex - 1 + HALF_SIDE_ALLOW_COUNT];
        }
        for (int i = endIndex + 1; i < HALF_SIDE_ALLOW_COUNT; i++)
        {
            allowVec[i] = allowVec[endIndex];
            allowVec[i + HALF_SIDE_ALLOW_COUNT] = allowVec[endIndex + HALF_SIDE_ALLOW_COUNT];
        }
        //最后深度设置
        for (int i = 0; i < ALLOW_POINT_COUNT; i++)
        {
            // The copied template points carry the band's depth, so every slot is moved to
            // ALLOW_DEEP.
            allowVec[i].z = ALLOW_DEEP;
        }

        freshAllowUV(percent);

        // As in freshBackground, vertices are set before triangles.
        allowMesh.Clear();
        allowMesh.vertices = allowVec;
        allowMesh.normals = allowNor;
        allowMesh.uv = allowUVs;
        allowMesh.triangles = allowTrg;
    }

    /// <summary>
    /// Start of the range, percent × 3 segments before position 3/18. Percent 0 gives 3/18 and 0.99
    /// gives 0.03/18.
    /// </summary>
    private float getStartPosition(float curPercent)
    {
        return (1.0f - curPercent) * 3.0f * ONE_OVER_PATH_COUNT;
    }

    /// <summary>
    /// Mirror of getStartPosition. Percent 0.99 gives 5.97/18, just inside segment 6.
    /// </summary>
    private float getEndPosition(float curPercent)
    {
        return (1.0f + curPercent) * 3.0f * ONE_OVER_PATH_COUNT;
    }

    /// <summary>
    /// u is the distance from centre slot 3 in units of the half width 3 × percent. A slot k whole
    /// segments away gets k/(3 × percent), and the cut slots get 1. v is 0.2 on the first edge and
    /// 0.8 on the second, matching the band. Slots 3 and 10 are the centre and always get u 0.
    /// </summary>
    private void freshAllowUV(float percent)
    {
        allowUVs[3] = new Vector2(0.0f, 0.2f);
        allowUVs[10] = new Vector2(0.0f, 0.8f);

        // Below 1/3 the range lies inside segments 3 and 4, so slots 2 and 4 are the cut points.
        if(percent < SEPERATE_PERCENT)
        {
            allowUVs[2] = allowUVs[4] = new Vector2(1.0f, 0.2f);
            allowUVs[9] = allowUVs[11] = new Vector2(1.0f, 0.8f);
        }else if(percent < (2.0f/3.0f))
        {
            // Between 1/3 and 2/3 the cuts are slots 1 and 5. Slots 2 and 4 are one segment from
            // the centre, so percent 0.5 gives them u 2/3.
            allowUVs[2] = allowUVs[4] = new Vector2(1.0f / (3.0f * percent), 0.2f);
            allowUVs[9] = allowUVs[11] = new Vector2(1.0f / (3.0f * percent), 0.8f);

            allowUVs[1] = allowUVs[5] = new Vector2(1.0f, 0.2f);
            allowUVs[8] = allowUVs[12] = new Vector2(1.0f, 0.8f);
        }else
        {
            // From 2/3 up the cuts are slots 0 and 6, and slots 1 and 5 are two segments from the
            // centre.
            allowUVs[2] = allowUVs[4] = new Vector2(1.0f / (3.0f * percent), 0.2f);
            allowUVs[9] = allowUVs[11] = new Vector2(1.0f / (3.0f * percent), 0.8f);

            allowUVs[1] = allowUVs[5] = new Vector2(2.0f/(3.0f*percent), 0.2f);
            allowUVs[8] = allowUVs[12] = new Vector2(2.0f / (3.0f * percent), 0.8f);

            allowUVs[0] = allowUVs[6] = new Vector2(1.0f, 0.2f);
            allowUVs[7] = allowUVs[13] = new Vector2(1.0f, 0.8f);
        }
    }

    /// <summary>
    /// Each step reuses an existing mesh if its field is already set, and creates one otherwise.
    /// </summary>
    private void init()
    {
        initCircleFront();
        initBackground();
        initNeedle();
        initPowerStandard();
        initAllow();
    }

    /// <summary>
    /// Fixed frame quad, 572 by 712 units, centred on the origin and showing the full texture.
    /// </summary>
    private void initCircleFront()
    {
        if (circleFrontMesh == null)
        {
            circleFrontMesh = new Mesh();
        }
        circleFrontVec[0] = new Vector3(-270.0f - 16.0f, -330.0f - 26.0f, CIRCLE_FRONT_DEEP);
        circleFrontVec[1] = new Vector3(270.0f + 16.0f, -330.0f - 26.0f, CIRCLE_FRONT_DEEP);
        circleFrontVec[2] = new Vector3(270.0f + 16.0f, 330.0f + 26.0f, CIRCLE_FRONT_DEEP);
        circleFrontVec[3] = new Vector3(-270.0f - 16.0f, 330f + 26.0f, CIRCLE_FRONT_DEEP);

        circleFrontNor[0] = Vector3.up;
        circleFrontNor[1] = Vector3.up;
        circleFrontNor[2] = Vector3.up;
        circleFrontNor[3] = Vector3.up;

        circleFrontUVs[0] = new Vector2(0.0f, 0.0f);
        circleFrontUVs[1] = new Vector2(1f, 0f);
        circleFrontUVs[2] = new Vector2(1f, 1f);
        circleFrontUVs[3] = new Vector2(0.0f, 1f);

        // The two triangles split the quad along the diagonal from corner 0 to corner 2.
        circleFrontTrg[0] = 0;
        circleFrontTrg[1] = 2;
        circleFrontTrg[2] = 1;
        circleFrontTrg[3] = 0;
        circleFrontTrg[4] = 3;
        circleFrontTrg[5] = 2;

        circleFront.mesh = circleFrontMesh;
        circleFrontMesh.Clear();
        circleFrontMesh.vertices = circleFrontVec;
        circleFrontMesh.normals = circleFrontNor;
        circleFrontMesh.uv = circleFrontUVs;
        circleFrontMesh.triangles = circleFrontTrg;
    }

    /// <summary>
    /// Sets normals and the 108 triangle indices for the band but assigns no vertices to the mesh.
    /// The band stays empty until freshPos is first called.
    /// </summary>
    private void initBackground()
    {
        if(backgroundMesh == null)
        {
            backgroundMesh = new Mesh();
        }
        for (int i = 0; i < PATH_POINT_COUNT; i++)
        {
            BACKGROUND_NOR[i] = Vector3.up;
        }
        for (int i = 0; i < PATH_COUNT; i++)
        {
            // Segment i is the quad made of entries i and i+1 on the first edge and i+19 and i+20
            // on the second. It is split into triangles (i, i+20, i+1) and (i, i+19, i+20).
            BACKGROUND_TRG[i * 6] = i;
            BACKGROUND_TRG[i * 6 + 1] = i + 1 + HALF_SIDE_PATH_COUNT;
            BACKGROUND_TRG[i * 6 + 2] = i + 1;
            BACKGROUND_TRG[i * 6 + 3] = i;
            BACKGROUND_TRG[i * 6 + 4] = i + HALF_SIDE_PATH_COUNT;
            BACKGROUND_TRG[i * 6 + 5] = i + 1 + HALF_SIDE_PATH_COUNT;
        }

        backgroundMeshFilter.mesh = backgroundMesh;
    }

    private void initNeedle()
    {
        if (needleMesh == null)
        {
            needleMesh = new Mesh();
        }

        needleNor[0] = Vector3.up;
        needleNor[1] = Vector3.up;
        needleNor[2] = Vector3.up;
        needleNor[3] = Vector3.up;

        needleUVs[0] = new Vector2(0.0f, 0.0f);
        needleUVs[1] = new Vector2(1f, 0f);
        needleUVs[2] = new Vector2(1f, 1f);
        needleUVs[3] = new Vector2(0.0f, 1f);

        needleTrg[0] = 0;
        needleTrg[1] = 2;
        needleTrg[2] = 1;
        needleTrg[3] = 0;
        needleTrg[4] = 3;
        needleTrg[5] = 2;

        needleFilter.mesh = needleMesh;
        needleMesh.Clear();
        // needleVec is still all zeros here, so the needle is a collapsed quad until freshNeedle
        // runs.
        needleMesh.vertices = needleVec;
        needleMesh.normals = needleNor;
        needleMesh.uv = needleUVs;
        needleMesh.triangles = needleTrg;
    }

    private void initPowerStandard()
    {
        if (powerStandardMesh == null)
        {
            powerStandardMesh = new Mesh();
        }

        powerStandardNor[0] = Vector3.up;
        powerStandardNor[1] = Vector3.up;
        powerStandardNor[2] = Vector3.up;
        powerStandardNor[3] = Vector3.up;

        powerStandardUVs[0] = new Vector2(0.0f, 1.0f);
        powerStandardUVs[1] = new Vector2(0f, 0);
        powerStandardUVs[2] = new Vector2(1f, 0);
        powerStandardUVs[3] = new Vector2(1f, 1f);

        powerStandardTrg[0] = 0;
        powerStandardTrg[1] = 1;
        powerStandardTrg[2] = 2;
        powerStandardTrg[3] = 0;
        powerStandardTrg[4] = 2;
        powerStandardTrg[5] = 3;

        powerStandardFilter.mesh = powerStandardMesh;
        powerStandardMesh.Clear();
        // powerStandardVec is likewise all zeros until setPowerStandardPercent runs.
        powerStandardMesh.vertices = powerStandardVec;
        powerStandardMesh.normals = powerStandardNor;
        powerStandardMesh.uv = powerStandardUVs;
        powerStandardMesh.triangles = powerStandardTrg;
    }

    private void initAllow()
    {
        if (allowMesh == null)
        {
            allowMesh = new Mesh();
        }
        //生成逻辑
        for (int i = 0; i < HALF_SIDE_ALLOW_COUNT; i++)
        {
            allowVec[i] = BACKGROUND_VEC[i];
            // Seeds the slots with the first seven points of each edge. The second edge is read at
            // offset 19 in the template and stored at offset 7 here.
            allowVec[i + HALF_SIDE_ALLOW_COUNT] = BACKGROUND_VEC[i+19];
        }

        for (int i = 0; i < ALLOW_POINT_COUNT; i++)
        {
            allowNor[i] = Vector3.up;
        }
        //Mesh 绘制逻辑
        for (int i = 0; i < ALLOW_RECT_COUNT; i++)
        {
            // Same quad layout as the band, with offset 7 instead of 19. Nothing is pushed to
            // allowMesh until setAllowPercent runs.
            allowTrg[i * 6] = i;
            allowTrg[i * 6 + 1] = i + 1 + HALF_SIDE_ALLOW_COUNT;
            allowTrg[i * 6 + 2] = i + 1;
            allowTrg[i * 6 + 3] = i;
            allowTrg[i * 6 + 4] = i + HALF_SIDE_ALLOW_COUNT;
            allowTrg[i * 6 + 5] = i + 1 + HALF_SIDE_ALLOW_COUNT;
        }

        allowFilter.mesh = allowMesh;
    }
}
