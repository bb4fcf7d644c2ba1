/*
 * Implements a scratch-off layer: init copies org_pic's pixels into a texture shown by this
 * object's guiTexture, and touches make pixels fully transparent. startPos begins a stroke with a
 * round patch. Each movePos adds a patch plus a strip along the line from the last anchor, then
 * uploads the whole pixel array. A per-pixel flag makes each pixel count once toward percent. init
 * must run before any touch or refresh call.
 */
using UnityEngine;

public class Scratcher : MonoBehaviour {
    private const int CIRCLE_POINT_R = 5;
    private const int CIRCLE_POINT_R_SQR = 25;
    /// <summary>
    /// Half-widths of the brush for row offsets 0 to 5, so rows going out from the centre are 13,
    /// 13, 13, 11, 9 and 7 pixels wide: 119 pixels over 11 rows.
    /// </summary>
    private int [] CIRCLE_POINT_FRONT = new int[6] { 6, 6, 6, 5, 4, 3 };

    private static Color BLANK_COLOR = new Color(0, 0, 0, 0);

    public Texture2D org_pic;
    private Texture2D applyPic;
    private int pic_width;//原图宽
    private int pic_height;//原图高
    private int pic_total_count;//原图中像素点总数
    private Color[] mColors;//映射像素点颜色数组
    private bool[] mColorFlag;//照射颜色点是否已经被刮开的标志
    private Rect area;//获得手指点按图片的相对位置，
    private int changeCount;//已经刮了的格子数

    /// <summary>
    /// Anchor of the current stroke in pixel rows and columns; both start at 0, so a first touch
    /// within 5 pixels of the bottom-left corner clears nothing.
    /// </summary>
    private int curIndexI;
    private int curIndexJ;

    // Use this for initialization
    void Start() {
        init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void init() {
        pic_width = org_pic.width;
        pic_height = org_pic.height;
        changeCount = 0;
        // On the first call pic_total_count is still 0, so this loop does nothing; the flag array
        // is created below.
        for (int i = 0; i < pic_total_count; i++) {
            mColorFlag[i] = false;
        }
        pic_total_count = pic_width * pic_height;
        mColors = org_pic.GetPixels(0, 0, pic_width, pic_height);
        mColorFlag = new bool[pic_total_count];
        applyPic = new Texture2D(pic_width, pic_height);
        applyPic.SetPixels(mColors);
        applyPic.Apply();
        guiTexture.texture = applyPic;
        area = guiTexture.GetScreenRect();
    }

    private int index(int indexI, int indexJ) {
        return indexI * pic_width + indexJ;
    }

    public void startPos(Vector2 pos) {
        int indexI = 0;
        int indexJ = 0;
        calIndex(pos, ref indexI, ref indexJ);
        // Runs before the anchor is updated, so the check is against the previous stroke's end: a
        // new touch within 5 pixels of it draws no patch.
        clearPoint(indexI, indexJ);
        curIndexI = indexI;
        curIndexJ = indexJ;
        applyPic.SetPixels(mColors);
        applyPic.Apply();
    }

    public void movePos(Vector2 pos) {
        int indexI = 0;
        int indexJ = 0;
        calIndex(pos, ref indexI, ref indexJ);
        // A sample within CIRCLE_POINT_R of the anchor draws nothing, so the anchor stays until
        // the finger has moved that far and a slow stroke still clears its path.
        if ((curIndexI - indexI) * (curIndexI - indexI) + (curIndexJ - indexJ) * (curIndexJ - indexJ) < CIRCLE_POINT_R_SQR) {
            return;
        }
        clearPoint(indexI, indexJ);
        // The distance check above means clearPoint and clearLine both draw here, and the strip
        // fills the gap between successive patches.
        clearLine(curIndexI, curIndexJ, indexI, indexJ);
        curIndexI = indexI;
        curIndexJ = indexJ;
        applyPic.SetPixels(mColors);
        applyPic.Apply();
    }

    private void clearPoint(int indexI, int indexJ) {
        if ((curIndexI - indexI) * (curIndexI - indexI) + (curIndexJ - indexJ) * (curIndexJ - indexJ) < CIRCLE_POINT_R_SQR) {
            return;
        }
        int negativeIndexI;
        int negativeIndexJ;
        for (int i = -CIRCLE_POINT_R; i <= CIRCLE_POINT_R; i++) {
            for (int j = -CIRCLE_POINT_FRONT[i > 0 ? i : -i]; j <= CIRCLE_POINT_FRONT[i > 0 ? i : -i]; j++) {
                negativeIndexI = indexI - i;
                negativeIndexJ = indexJ + j;
                if (negativeIndexI < 0 || negativeIndexI >= pic_height || negativeIndexJ < 0 || negativeIndexJ >= pic_width) {
                    continue;
                }
                clearPixel(negativeIndexI, negativeIndexJ);
            }
        }
    }

    private void clearLine(int startIndexI, int startIndexJ, int endIndexI, int endIndexJ) {
        if ((endIndexI - startIndexI) * (endIndexI - startIndexI) + (endIndexJ - startIndexJ) * (endIndexJ - startIndexJ) < CIRCLE_POINT_R_SQR) {
            return;
        }
        int lineIndexI = endIndexI - startIndexI;
        int lineIndexJ = endIndexJ - startIndexJ;
        float k;
        float m;
        float b;
        float dSqr = CIRCLE_POINT_R * CIRCLE_POINT_R;
        // The segment's line is written as k*j + m*i + b = 0; the same-column case uses j - endJ =
        // 0 so there is no division by zero.
        if (startIndexJ == endIndexJ) {
            k = 1;
            m = 0;
            b = -endIndexJ;
        } else {
            k = (float)(endIndexI - startIndexI) / (endIndexJ - startIndexJ);
            m = -1;
            b = endIndexI - k * endIndexJ;
        }
        int withMin = startIndexJ < endIndexJ ? startIndexJ : endIndexJ;
        int withMax = startIndexJ > endIndexJ ? startIndexJ : endIndexJ;
        int heightMin = startIndexI < endIndexI ? startIndexI : endIndexI;
        int heightMax = startIndexI > endIndexI ? startIndexI : endIndexI;
        // A span under 10 pixels is widened by 5 on each side, clamped to the picture, so a nearly
        // straight horizontal or vertical stroke still gets its full band; wider spans are not
        // padded.
        if (withMax - withMin < 10) {
            withMin -= 5;
            withMin = withMin > 0 ? withMin : 0;
            withMax += 5;
            withMax = withMax < pic_width ? withMax : pic_width;
        }
        if (heightMax - heightMin < 10) {
            heightMin -= 5;
            heightMin = heightMin > 0 ? heightMin : 0;
            heightMax += 5;
            heightMax = heightMax < pic_height ? heightMax : pic_height;
        }

        for (int i = heightMin; i < heightMax; i++) {
            for (int j = withMin; j < withMax; j++) {
                // Clears pixels whose squared distance to the line is under 25. Example: start
                // (10, 10) and end (10, 30) give k = 0, m = -1 and b = 10, so rows 6 to 14 of
                // columns 10 to 29 are cleared.
                if ((k * j + m * i + b) * (k * j + m * i + b) / (k * k + m * m) < dSqr) {
                    clearPixel(i, j);
                } 
            }
        }
    }

    //把此坐标点对应的点设置为透明
    private void clearPixel(int i, int j) {
        int index = this.index(i, j);
        if (index >= pic_total_count || index < 0) {
            return;
        }
        // The flag keeps a pixel from being counted twice, so changeCount never exceeds
        // pic_total_count and percent stays between 0 and 1.
        if (!mColorFlag[index]) {
            mColors[index] = BLANK_COLOR;
            mColorFlag[index] = true;
            ++changeCount;
        }
    }

    private void calIndex(Vector2 pos,ref int indexI, ref int indexJ) {
        indexI = (int)((pos.y - area.y) / area.height * pic_height);
        indexJ = (int)((pos.x - area.x) / area.width * pic_width);
    }

    //对外可读属性，判断已经刮完的百分比
    public float percent {
        get {
            // This is float division, so before init, with a total of 0, it gives NaN rather than
            // throwing.
            return (float)changeCount / pic_total_count;
        }
    }

	// Update is called once per frame
	void Update () {

	}

    //刷新整个刮涂层
    public void refreshPic() {
        mColors = org_pic.GetPixels(0, 0, pic_width, pic_height);
        for (int i = 0; i < pic_total_count; i++) {
            mColorFlag[i] = false;
        }
        applyPic.SetPixels(mColors);
        changeCount = 0;
        applyPic.Apply();
    }
}
