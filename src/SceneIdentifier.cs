/*
 * Holds static scene data: import name strings, the course and hole counts, the selected course
 * and hole, per-hole tables, download addresses and a set of fixed object names. SceneMessage.init
 * must run before par values or URLs are read, because until then those arrays hold only zeros and
 * nulls.
 */
using UnityEngine;

/// <summary>
/// Static strings shared by scene import code; sceneStr stays null until something assigns it.
/// </summary>
public static class SCENE_IMPORT {
    public static string sceneStr;
    public static string orgSceneStr = "chA_B";
    public static string TEXT = "_info";
}

public class SceneMessage : MonoBehaviour {
    /// <summary>
    /// Sizes of every per-hole table: 4 courses by 18 holes, read as [course, hole].
    /// </summary>
    public const int SCENE_BIG_NUM = 4;
    public const int SCENE_SMALL_NUM = 18;

    public static int sceneBigIndex = 2;
    public static int sceneSmallIndex = 6;

    /// <summary>
    /// With the default selection this reads sceneStandardBar[2, 6], which init sets to 5.
    /// </summary>
    public static int [,] sceneStandardBar = new int[SCENE_BIG_NUM, SCENE_SMALL_NUM];
    /// <summary>
    /// sceneDistance and sceneName are allocated here but init does not fill them, so they read as
    /// 0 and null until written.
    /// </summary>
    public static int [,] sceneDistance = new int[SCENE_BIG_NUM, SCENE_SMALL_NUM];
    public static string [,] sceneName = new string[SCENE_BIG_NUM, SCENE_SMALL_NUM];
    /// <summary>
    /// Indexed by course, with the same first index as the two-dimensional tables.
    /// </summary>
    public static string [] sceneUrl = new string[SCENE_BIG_NUM];

    public static int SCENE_VERSION = 105;

    /// <summary>
    /// Two base addresses filled by setSceneUrl: index 0 holds an http one and index 1 an https
    /// one.
    /// </summary>
    public static string [] url = new string[2];
    #region 
    /// <summary>
    /// Both steps only assign fixed values, so a repeat call leaves the tables as they were.
    /// </summary>
    public static void init() {
        setSceneStandBar();
        setSceneUrl();
    }

    public static void setSceneUrl() {
        url[1] = "https://storage.example/scenes/super_golf_scene/";
        url[0] = "http://cdn.example/super_golf_scene/";
        // Only courses 0, 1 and 3 get a file name here, so sceneUrl[2] keeps its null default.
        sceneUrl[0] = "snowMountain.unity3d";
        sceneUrl[1] = "Africa.unity3d";
        sceneUrl[3] = "Stone.unity3d";
    }
    /// <summary>
    /// Sets both indexes together; nothing here checks them against SCENE_BIG_NUM or
    /// SCENE_SMALL_NUM before other code uses them as array indexes.
    /// </summary>
    public static void setSceneIndex(int big, int small) {
        sceneBigIndex = big;
        sceneSmallIndex = small;
    }
    /// <summary>
    /// Par per hole, all 3 to 5. The labels count from 1, so "1_1" is [0, 0]. Course totals are 73,
    /// 70, 71 and 70.
    /// </summary>
    private static void setSceneStandBar() {
        #region 1
        //1_1
        sceneStandardBar[0, 0] = 4;
        //1_2
        sceneStandardBar[0, 1] = 5;
        //1_3
        sceneStandardBar[0, 2] = 5;
        //1_4
        sceneStandardBar[0, 3] = 5;
        //1_5
        sceneStandardBar[0, 4] = 3;
        //1_6
        sceneStandardBar[0, 5] = 4;
        //1_7
        sceneStandardBar[0, 6] = 4;
        //1_8
        sceneStandardBar[0, 7] = 4;
        //1_9
        sceneStandardBar[0, 8] = 4;
        //1_10
        sceneStandardBar[0, 9] = 4;
        //1_11
        sceneStandardBar[0, 10] = 4;
        //1_12
        sceneStandardBar[0, 11] = 4;
        //1_13
        sceneStandardBar[0, 12] = 4;
        //1_14
        sceneStandardBar[0, 13] = 4;
        //1_15
        sceneStandardBar[0, 14] = 4;
        //1_16
        sceneStandardBar[0, 15] = 3;
        //1_17
        sceneStandardBar[0, 16] = 3;
        //1_18
        sceneStandardBar[0, 17] = 5;
        #endregion
        #region 2
        //2_1
        sceneStandardBar[1, 0] = 4;
        //2_2
        sceneStandardBar[1, 1] = 5;
        //2_3
        sceneStandardBar[1, 2] = 4;
        //2_4
        sceneStandardBar[1, 3] = 3;
        //2_5
        sceneStandardBar[1, 4] = 4;
        //2_6
        sceneStandardBar[1, 5] = 3;
        //2_7
        sceneStandardBar[1, 6] = 4;
        //2_8
        sceneStandardBar[1, 7] = 5;
        //2_9
        sceneStandardBar[1, 8] = 4;
        //2_10
        sceneStandardBar[1, 9] = 4;
        //2_11
        sceneStandardBar[1, 10] = 4;
        //2_12
        sceneStandardBar[1, 11] = 3;
        //2_13
        sceneStandardBar[1, 12] = 5;
        //2_14
        sceneStandardBar[1, 13] = 4;
        //2_15
        sceneStandardBar[1, 14] = 4;
        //2_16
        sceneStandardBar[1, 15] = 3;
        //2_17
        sceneStandardBar[1, 16] = 4;
        //2_18
        sceneStandardBar[1, 17] = 3;
        #endregion
        #region 3
        //3_1
        sceneStandardBar[2, 0] = 5;
        //3_2
        sceneStandardBar[2, 1] = 3;
        //3_3
        sceneStandardBar[2, 2] = 5;
        //3_4
        sceneStandardBar[2, 3] = 4;
        //3_5
        sceneStandardBar[2, 4] = 4;
        //3_6
        sceneStandardBar[2, 5] = 4;
        //3_7
        sceneStandardBar[2, 6] = 5;
        //3_8
        sceneStandardBar[2, 7] = 3;
        //3_9
        sceneStandardBar[2, 8] = 4;
        //3_10
        sceneStandardBar[2, 9] = 4;
        //3_11
        sceneStandardBar[2, 10] = 4;
        //3_12
        sceneStandardBar[2, 11] = 4;
        //3_13
        sceneStandardBar[2, 12] = 3;
        //3_14
        sceneStandardBar[2, 13] = 4;
        //3_15
        sceneStandardBar[2, 14] = 4;
        //3_16
        sceneStandardBar[2, 15] = 3;
        //3_17
        sceneStandardBar[2, 16] = 4;
        //3_18
        sceneStandardBar[2, 17] = 4;
        #endregion
        #region 4
        //4_1
        sceneStandardBar[3, 0] = 3;
        //4_2
        sceneStandardBar[3, 1] = 4;
        //4_3
        sceneStandardBar[3, 2] = 4;
        //4_4
        sceneStandardBar[3, 3] = 4;
        //4_5
        sceneStandardBar[3, 4] = 3;
        //4_6
        sceneStandardBar[3, 5] = 4;
        //4_7
        sceneStandardBar[3, 6] = 5;
        //4_8
        sceneStandardBar[3, 7] = 4;
        //4_9
        sceneStandardBar[3, 8] = 3;
        //4_10
        sceneStandardBar[3, 9] = 4;
        //4_11
        sceneStandardBar[3, 10] = 5;
        //4_12
        sceneStandardBar[3, 11] = 3;
        //4_13
        sceneStandardBar[3, 12] = 4;
        //4_14
        sceneStandardBar[3, 13] = 4;
        //4_15
        sceneStandardBar[3, 14] = 4;
        //4_16
        sceneStandardBar[3, 15] = 4;
        //4_17
        sceneStandardBar[3, 16] = 4;
        //4_18
        sceneStandardBar[3, 17] = 4;

        #endregion
    }
    #endregion
}

/// <summary>
/// Fixed strings that must match exactly.
/// </summary>
public class SceneNames {
    /// <summary>
    /// Being const, these values are copied into each referencing assembly at compile time, so
    /// changing one means rebuilding those assemblies.
    /// </summary>
    public const string TERRAIN_ROOT = "terrain";
    public const string DETAILS_ROOT = "details";
    public const string COLLIDER = "collider";
    public const string TRIGGER = "trigger";

    public const string MATERIAL_BALL = "material";
    public const string MATERIAL_TRANSPARENT = "transparent";
    public const string MATERIAL_TREE_LEAVE = "treeleave";

    /// <summary>
    /// Seven physic material names, one per surface kind.
    /// </summary>
    public const string PHYSIC_MATERIAL_BUNKER = "bunker";
    public const string PHYSIC_MATERIAL_FAIRWAY = "fairway";
    public const string PHYSIC_MATERIAL_ROUGH = "rough";
    public const string PHYSIC_MATERIAL_GREEN = "green";
    public const string PHYSIC_MATERIAL_GREENEDGE = "greenedge";
    public const string PHYSIC_MATERIAL_WATER = "water";
    public const string PHYSIC_MATERIAL_BOUND = "bound";

    /// <summary>
    /// POINTS names the group; the rest name single points: one start, one end, and four each of
    /// numbered shape and sign points.
    /// </summary>
    public const string POINTS = "point";
    public const string POINT_START = "start";
    public const string POINT_END = "end";
    public const string POINT_SHAPE1 = "shape1";
    public const string POINT_SHAPE2 = "shape2";
    public const string POINT_SHAPE3 = "shape3";
    public const string POINT_SHAPE4 = "shape4";
    public const string POINT_SIGN1 = "sign1";
    public const string POINT_SIGN2 = "sign2";
    public const string POINT_SIGN3 = "sign3";
    public const string POINT_SIGN4 = "sign4";

    public const string PREFAB_ORG = "org";

    public const string FORBIDDEN_META = "meta";
}
