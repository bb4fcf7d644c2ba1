/*
 * Holds the game's storage keys and shared static counters, and runs a three-tier achievement
 * system over 19 categories. init builds the key arrays and court keys, then fills each category's
 * thresholds and the 57-slot reward table, where a slot is category*3 + tier. Game code reports a
 * counter change through checkIsReachAchievement. Its per-category check method flags each newly
 * crossed tier and calls setStorage, which writes the reached tier into one of three packed ints
 * (hitBallType, lockType, earnType) and persists them; reaching a top tier also advances the gold
 * category. The UI reads progress through getThisAchCount, checkDestribe and checkThisAchNew, pays
 * out with getReward, and then records the claim with receive, which copies the reached tier into
 * the matching old* packed int.
 */
using UnityEngine;

public class AchievementName : MonoBehaviour
{
    //获取成就总类

    public const int SCENE_BIG_NUM = 4;
    public const int SCENE_SMALL_NUM = 18;
    /// <summary>
    /// setBestBarStr appends 0 to 11 to this prefix, giving the keys "BEST_BAR0" to "BEST_BAR11" in
    /// bestBarStr. The field is static but not const, so a new value set before init changes all
    /// twelve keys.
    /// </summary>
    public static string baseBarStr = "BEST_BAR";
    //player
    public const string STANDARD_COUNT = "standard";
    public const string BIRD_COUNT = "bird";
    public const string EAGLE_COUNT = "eagle";
    public const string LOSE_COUNT = "lose";
    public static string GET_STAR = "getStar";
    public const string STAR_COUNT = "star";
    public const string ONE_COUNT = "one_count";
    public const string DOUBLE_EAGLE_COUNT = "doubleEagleCount";
    public const string EFFECT_COUNT = "effect_count";
    public const string NICESHOT_COUNT = "niceShotCount";
    /// <summary>
    /// SEX_CLOTH_CUE_LOCK_COUNT and CLOTH share the text "cloth", so a flag built from either one
    /// reaches the cloth branch in checkIsReachAchievement and setStorage.
    /// </summary>
    public const string SEX_CLOTH_CUE_LOCK_COUNT = "cloth";
    public const string SEX_CLOTH_CUE_NOW_SET = "nowClothSet";
    public const string SEX = "sex";
    public const string CLOTH = "cloth";
    public const string CUE = "cue";
    /// <summary>
    /// GLOVE and GLOVES share the text "gloves" and are interchangeable wherever they are compared
    /// or used as a key.
    /// </summary>
    public const string GLOVE = "gloves";
    public const string GLOVES = "gloves";
    public const string NOW_GLOVES = "nowGloves";
    public const string BASE_COURT = "court";
    public const string SPENDMONEY = "money";
    public const string EASY_CHAM_COUNT = "easyChamCount";
    public const string NORMAL_CHAM_COUNT = "normalChamCount";
    public const string HARD_CHAM_COUNT = "hardChamCount";
    public const string CHALLENGE_SUCCESS_COUNT = "challengeSuccessCount";
    public const string HIT_COUNT = "hitCount";
    public const string LOTTERY_COUNT = "lotteryCount";
    public const string HAS_LOTTERY_COUNT = "hasLotteryCount";
    public const string LEVEL = "level";
    /// <summary>
    /// The key text is "goalCount", but setStorage uses it to persist goldCount, the number of
    /// categories whose reached tier is 3.
    /// </summary>
    public const string GOLD_COUNT = "goalCount";
    public const string POWER_UP = "powerUp";
    public const string NOW_MONEY = "nowMoney";
    public const string NOW_GOLD = "nowGold";
    public const string NOW_LEVEL = "nowLevel";
    public const string SKILL_COUNT = "skillCount";
    public const string NOW_EXPERIENCE = "nowExperience";

    /// <summary>
    /// getStarCount packs three counters that getThisAchCount reads with GameData.getCount: width
    /// 12 at offset 0 (par), and width 10 at offsets 12 and 22 (birdie, eagle). The fields lie end
    /// to end over positions 0–11, 12–21 and 22–31. The other ints are plain counters that
    /// getThisAchCount returns as they are.
    /// </summary>
    public static int getStarCount;
    public static int starCount;
    public static int loseCount;
    public static int oneCount;
    public static int doubleEagleCount;
    public static int effectCount;
    public static int niceShotCount;
    public static int clothCount;
    public static int sexCount;
    public static int cueCount;
    public static int gloves;
    public static int nowGloves;
    public static int spendMoney;
    public static int easyChamCount;
    public static int normalChamCount;
    public static int hardChamCount;
    public static int challengeSuccCount;
    public static int hitCount;
    public static int lotteryCount;
    public static int hasLotteryCount;
    public static int level;
    /// <summary>
    /// Recomputed in setStorage each time a category reaches tier 3. Because the recount skips the
    /// gold field itself, the value ranges from 0 to 18, and 18 is the last gold threshold.
    /// </summary>
    public static int goldCount;


    //game
    public const string LOCK_CHANLLGE = "LOCK_CHANLLGE";
    public const string LOCK_CHAMPION = "LOCK_CHAMPION";

    /// <summary>
    /// Packed reached tiers, each from 0 to 3, read and written through GameData with width 2.
    /// hitBallType holds categories 0–6 at offset category*2, lockType holds categories 7–12 at
    /// (category-7)*2, and earnType holds categories 13–18 at (category-13)*2. setStorage and
    /// checkGold write them.
    /// </summary>
    public static int hitBallType = 0;
    public static int lockType = 0;
    public static int earnType = 0;
    /// <summary>
    /// Same layout as the three ints above, but these hold the tier the player has already claimed.
    /// Only receive changes them. Comparing each old field with its current field drives getReward,
    /// checkThisAchNew and the targets shown by checkDestribe.
    /// </summary>
    public static int oldHitBallType = 0;
    public static int oldLockType = 0;
    public static int oldEarnType = 0;



    //CUP
    //random
    //初始化随机数据
    public const string RANDOM_BASEDATA = "randomBaseData";
    public static int powerUp;
    public static int nowMoney;
    public static int nowGold;
    public static int nowLevel;
    public static int skillCount;
    public static int nowExperience;
    //能力技能
    public const string POWER_SKILL = "powerSkill";
    //加速技能
    public const string ACC_SKILL = "accSkill";
    //幸运技能
    public const string LUCK_SKILL = "luckSkill";
    //砍价技能
    public const string BARGAIN_SKILL = "bargainSkill";
    //天赋技能
    public const string GENIUS_SKILL = "geniusSkill";
    //可爱技能
    public const string CUTE_SKILL = "cuteSkill";
    //魅力技能
    public const string CHARM_SKILL = "charmSkill";
    //眼光技能
    public const string FOUCS_SKILL = "foucsSkill";

    public static int powerSkill = 0;
    public static int accSkill = 0;
    public static int luckSkill = 0;
    public static int bargainSkill = 0;
    public static int geniusSkill = 0;
    public static int cuteSkill = 0;
    public static int charmSkill = 0;
    public static int foucsSkill = 0;

    //沙球
    public const string FRAME_BALL = "frameBall";
    public const string JUMP_BALL = "jumpBall";
    public const string EXACT_BALL = "exactBall";
    public const string NOT_JUMP_BALL = "notJumpBall";
    public const string NO_WIND_BALL = "noWindBall";
    public const string FAIRWAY_BALL = "fairwayBall";
    public const string GREEN_BALL = "greenBall";

    public static int frameBallNum = 0;
    public static int jumpBallNum = 0;
    public static int exactBallNum = 0;
    public static int notJumpBallNum = 0;
    public static int noWindBallNum = 0;
    public static int fairwayBallNum = 0;
    public static int greenBallNum = 0;

    //锦标赛
    //初级
    public const string EASY_CHAMPION = "easyChampion";
    public const string LAST_TIME_FRESH_EASY_BASE = "lastTimeFreshEasy";
    /// <summary>
    /// EASY_CHAMPION_COUNT sizes the three easy arrays when the type is initialized, so a later
    /// change does not resize them. The default string joins one '|'-separated record per slot with
    /// '_': two records here, and one record for hard, whose count is 1.
    /// </summary>
    public static int EASY_CHAMPION_COUNT = 2;
    public static string[] easyChampion = new string[EASY_CHAMPION_COUNT];
    public static string DEFAULT_EASY_CHAMPION = "null|-1|-1|-1|-1|-1|-1|null|null|null|null|0_null|-1|-1|-1|-1|-1|-1|null|null|null|null|0";
    /// <summary>
    /// Holds the storage keys "lastTimeFreshEasy0" and "lastTimeFreshEasy1", built by
    /// setBestBarStr. The stored values themselves go in lastTimeFreshEasy.
    /// </summary>
    public static string[] LAST_TIME_FRESH_EASY = new string[EASY_CHAMPION_COUNT];
    //刷新过的锦标赛
    public static string[] lastTimeFreshEasy = new string[EASY_CHAMPION_COUNT];

    //中级
    public const string NORMAL_CHAMPION = "normalChampion";
    public const string LAST_TIME_FRESH_NORMAL_BASE = "lastTimeFreshNormal";
    public static int NORMAL_CHAMPION_COUNT = 2;
    public static string[] normalChampion = new string[NORMAL_CHAMPION_COUNT];
    public static string DEFAULT_NORMAL_CHAMPION = "null|-1|-1|-1|-1|-1|-1|null|null|null|null|0_null|-1|-1|-1|-1|-1|-1|null|null|null|null|0";
    /// <summary>
    /// Holds the keys "lastTimeFreshNormal0".."1" built from LAST_TIME_FRESH_NORMAL_BASE in
    /// setBestBarStr.
    /// </summary>
    public static string[] LAST_TIME_FRESH_NORMAL = new string[NORMAL_CHAMPION_COUNT];
    //刷新过的锦标赛
    public static string[] lastTimeFreshNormal = new string[NORMAL_CHAMPION_COUNT];
    //高级
    public const string HARD_CHAMPION = "hardChampion";
    public const string LAST_TIME_FRESH_HARD_BASE = "lastTimeFreshHard";
    public static int HARD_CHAMPION_COUNT = 1;
    public static string[] hardChampion = new string[HARD_CHAMPION_COUNT];
    /// <summary>
    /// Holds a single record with no '_' separator, which matches HARD_CHAMPION_COUNT of 1.
    /// </summary>
    public static string DEFAULT_HARD_CHAMPION = "null|-1|-1|-1|-1|-1|-1|null|null|null|null|0";
    public static string[] LAST_TIME_FRESH_HARD = new string[HARD_CHAMPION_COUNT];
    //刷新过的锦标赛
    public static string[] lastTimeFreshHard = new string[HARD_CHAMPION_COUNT];
    //特殊
    public const string SPECIAL_CHAMPION = "specialChampion";
    public const string LAST_TIME_FRESH_SPECIAL_BASE = "lastTimeFreshSpecial";
    public static int SPECIAL_CHAMPION_COUNT = 2;
    public static string[] specialChampion = new string[SPECIAL_CHAMPION_COUNT];
    public static string DEFAULT_SPECIAL_CHAMPION = "null|-1|-1|-1|-1|-1|-1|null|null|null|null|0_null|-1|-1|-1|-1|-1|-1|null|null|null|null|0";
    //刷新过的锦标赛
    public static string[] LAST_TIME_FRESH_SPECIAL = new string[SPECIAL_CHAMPION_COUNT];
    public static string[] lastTimeFreshSpecial = new string[SPECIAL_CHAMPION_COUNT];


    public static int lockChan = 0;
    public static int lockChamp = 0;


    //其它
    //是否第一次加载当前游戏
    public const string FIRST_LOAD_GAME = "firstLoadGame";
    public static int firstLoadGame = 0;
    //是否第一次登录选择角色
    public const string FIRST_CHOOSE_PEOPLE = "choosePeople";
    public static int firstChoosePeople = 0;
    //是否第一次上线
    public static int netLoadGame;

    public const string NET_LOAD_GAME = "netLoadGame";

    public const string MUSIC = "music";
    public const string SOUND = "sound";
    public const string ADFREE = "adfree";
    public static int music = 0;
    public static int sound = 0;
    public static int addFree;
    public const string TEACH = "teach";
    public static int teach;
    public const string ISRATE = "isRate";
    public const string REMIDER = "remider";
    public static int isRate = 0;
    public static int remider = 1;

    public const string SEND_LOTTERY = "sendLottery";
    public static string sendLottery;


    //每一关的解锁情况
    public const string MAP_LOCK = "mapLock";
    public static int mapLock = 0;
    public const int MAP_COUNT = 4;


    public const string CLOTH_NEW = "clothNew";
    public static int clothNew =0;
    //衣服解锁的默认值，超过17的部分为女装
    public static int CLOTH_LOCK_DEFAULT = 17;

    public static int propertyNowLock = 0;
    public static int propertyNowSet = 0;
    /// <summary>
    /// Holds the keys "cloth_now_set0" to "cloth_now_set3", built in setBestBarStr. The matching
    /// values go in clothNowSet at the same positions.
    /// </summary>
    public static string[] CLOTH_NOW_SET = new string[4];
    public static int[] clothNowSet = new int[4];

    //球场的解锁状态
    public static string[] courtLockStr = new string[SCENE_BIG_NUM];
    public static int COURT_LOCK_DEFAULT = 7;
    public static int[] courtLock = new int[SCENE_BIG_NUM];


    /// <summary>
    /// Keys used to persist the three packed reached-tier ints. setStorage writes them at the end
    /// of every call. receive writes the OLD_* keys only for the one packed int whose category it
    /// records.
    /// </summary>
    public static string HIT_BALL_TYPE = "hitBallType";
    public static string LOCK_TYPE = "lockType";
    public static string EARN_TYPE = "earnType";

    public static string OLD_HIT_BALL_TYPE = "oldHitBallType";
    public static string OLD_LOCK_TYPE = "oldlockType";
    public static string OLD_EARN_TYPE = "oldearnType";
    //成就
    //player
    //杆成就
    public const int STANDARD_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.StandardCountAch[] standardCountAchievement = new AchievementName.StandardCountAch[STANDARD_COUNT_ACHIEVEMENT];
    /// <summary>
    /// count is the counter value needed for this tier. index is the tier's slot in achievementAll
    /// (category*3 + tier), filled by setAchievement. Every category struct below has this same
    /// shape.
    /// </summary>
    public struct StandardCountAch{
        public int index;
        public int count;
    }
    /// <summary>
    /// Category numbers run from 0 to 18 in the order declared below. That order must match the
    /// branches of checkDestribe, the ranges in getReward, receive and checkThisAchNew, and the
    /// offsets in setStorage.
    /// </summary>
    public static int STANDARD_INDEX = 0;
    public const int BIRD_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.BirdCountAch[] birdCountAchievement = new AchievementName.BirdCountAch[BIRD_COUNT_ACHIEVEMENT];
    public struct BirdCountAch{
        public int index;
        public int count;
    }
    public static int BIRD_INDEX = 1;
    public const int EAGLE_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.EagleCountAch[] eagleCountAchievement = new AchievementName.EagleCountAch[EAGLE_COUNT_ACHIEVEMENT];
    public struct EagleCountAch{
        public int index;
        public int count;
    }
    public static int EAGLE_INDEX = 2;
    public const int DOUBLE_EAGLE_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.DoubleEagleAch[] doubleEagleCountAchievement = new AchievementName.DoubleEagleAch[DOUBLE_EAGLE_COUNT_ACHIEVEMENT];
    public struct DoubleEagleAch{
        public int index;
        public int count;
    }
    public static int DOUBLE_EAGLE_INDEX = 3;
    public const int ONE_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.OneCountAch[] oneCountAchievement = new AchievementName.OneCountAch[ONE_COUNT_ACHIEVEMENT];
    public struct OneCountAch{
        public int index;
        public int count;
    }
    public static int ONE_COUNT_INDEX = 4;
    public const int NICESHOT_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.NiceShotCountAch[] niceShotCountAchievement = new AchievementName.NiceShotCountAch[NICESHOT_COUNT_ACHIEVEMENT];
    public struct NiceShotCountAch{
        public int index;
        public int count;
    }
    public static int NICE_SHOT_INDEX = 5;
    public const int EFFECT_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.EffectCountAch[] effectCountAchievement = new AchievementName.EffectCountAch[EFFECT_COUNT_ACHIEVEMENT];
    public struct EffectCountAch{
        public int index;
        public int count;
    }
    public static int EFFECT_COUNT_INDEX = 6;
    //General
    public const int EASY_ACHIEVEMENT = 3;
    public static AchievementName.EasyAch[] easyAchievement = new AchievementName.EasyAch[EASY_ACHIEVEMENT];
    public struct EasyAch{
        public int index;
        public int count;
    }
    public static int EASY_INDEX = 7;
    public const int NORMAL_ACHIEVEMENT = 3;
    public static AchievementName.NormalAch[] normalAchievement = new AchievementName.NormalAch[NORMAL_ACHIEVEMENT];
    public struct NormalAch{
        public int index;
        public int count;
    }
    public static int NORMAL_INDEX =8;
    public const int HARD_ACHIEVEMENT = 3;
    public static AchievementName.HardAch[] hardAchievement = new AchievementName.HardAch[HARD_ACHIEVEMENT];
    public struct HardAch{
        public int index;
        public int count;
    }
    public static int HARD_INDEX =9;
    public const int CHALLENGE_ACHIEVEMENT = 3;
    public static AchievementName.ChallengeAch[] challengeAchievement = new AchievementName.ChallengeAch[CHALLENGE_ACHIEVEMENT];
    public struct ChallengeAch{
        public int index;
        public int count;
    }
    public static int CHAN_INDEX =10;
    //equip
    public const int CLOTH_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.ClothAch[] clothAchievement = new AchievementName.ClothAch[CLOTH_COUNT_ACHIEVEMENT];
    public struct ClothAch{
        public int index;
        public int count;
    }
    public static int CLOTH_INDEX = 11;
    public const int CUE_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.CueAch[] cueAchievement = new AchievementName.CueAch[CUE_COUNT_ACHIEVEMENT];
    public struct CueAch{
        public int index;
        public int count;
    }
    public static int CUE_INDEX = 12;
    public const int HIT_ACHIEVEMENT = 3;
    public static AchievementName.HitAch[] hitAchievement = new AchievementName.HitAch[HIT_ACHIEVEMENT];
    public struct HitAch{
        public int index;
        public int count;
    }
    public static int HIT_INDEX = 13;
    /// <summary>
    /// Category 14 is stored in earnType at offset 2. The array name differs from the struct name
    /// but refers to the same category.
    /// </summary>
    public const int LOSE_COUNT_ACHIEVEMENT = 3;
    public static AchievementName.LoseCountAch[] lostCountAchievement = new AchievementName.LoseCountAch[LOSE_COUNT_ACHIEVEMENT];
    public struct LoseCountAch{
        public int index;
        public int count;
    }
    public static int LOSE_INDEX = 14;
    public const int LEVEL_ACHIEVEMENT  =3;
    public static AchievementName.LevelAch[] levelAchievement = new AchievementName.LevelAch[LEVEL_ACHIEVEMENT];
    public struct LevelAch{
        public int index;
        public int count;
    }
    public static int LEVEL_INDEX = 15;
    public const int LOTTERY_ACHIEVEMENT = 3;
    public static AchievementName.LotteryAch[] lotteryAchievement = new AchievementName.LotteryAch[LOTTERY_ACHIEVEMENT];
    public struct LotteryAch{
        public int index;
        public int count;
    }
    public static int LOTTERY_INDEX = 16;
    public const int SPEND_ACHIEVEMENT = 3;
    public static AchievementName.SpendAch[] spendAchievement = new AchievementName.SpendAch[SPEND_ACHIEVEMENT];
    public struct SpendAch{
        public int index;
        public int count;
    }
    public static int SPEND_INDEX = 17;
    public const int GOLD_ACHIEVEMENT = 3;
    public static AchievementName.GetGoldAch[] goldAchievement = new AchievementName.GetGoldAch[GOLD_ACHIEVEMENT];
    public struct GetGoldAch{
        public int index;
        public int count;
    }
    /// <summary>
    /// The gold category is never dispatched from checkIsReachAchievement. setStorage advances it
    /// through checkGold whenever another category reaches tier 3.
    /// </summary>
    public static int GET_GOLD_INDEX = 18;
    //所有成就的类别
    public const int ACHIEVEMENT_ALL = 19;
    /// <summary>
    /// The literal 57 equals ACHIEVEMENT_ALL*3. clearAchievementFlag loops up to ACHIEVEMENT_ALL*3,
    /// so the two must stay equal.
    /// </summary>
    public static AchievementName.AchievementAll[] achievementAll = new AchievementName.AchievementAll[57];
    /// <summary>
    /// isReach is true only for the tiers crossed by the most recent checkIsReachAchievement call,
    /// because that call clears every flag first. addGold and addMoney are the payout for that
    /// tier, which getReward adds up.
    /// </summary>
    public struct AchievementAll{
        public bool isReach;
        public int addGold;
        public int addMoney;
    }
    /// <summary>
    /// One entry per category. checkDestribe writes des; name is not set in the code shown.
    /// </summary>
    public static AchievementName.AchievementDes[] achievementDes = new AchievementName.AchievementDes[ACHIEVEMENT_ALL];
    public struct AchievementDes{
        //名字
        public string name;
        //说的话
        public string des;
    }
    public static string[] achievementStr = new string[ACHIEVEMENT_ALL];
    /// <summary>
    /// Indexed by tier: 0 copper, 1 silver, 2 gold. These are set by setAchievement.
    /// </summary>
    public static string[] achievementMedal = new string[3];
    /// <summary>
    /// Nine slots each. setBestBarStr sets the defaults in randomBaseData, and RANDOM_RANDOM_DATA
    /// holds the matching keys "randomBaseData0".."randomBaseData8".
    /// </summary>
    public static int[] randomData = new int[9];
    public static int[] randomBaseData = new int[9];
    public static string[] RANDOM_RANDOM_DATA = new string[9];

    /// <summary>
    /// Must run before any check method, getReward, getThisAchCount or checkDestribe is used. Until
    /// then every threshold and slot index is 0, no tier can be crossed, and progress texts show a
    /// target of 0.
    /// </summary>
    public static void  init()
    {
        setBestBarStr();
        setCourt();
        setAchievement();
    }

    /// <summary>
    /// Thresholds rise from tier 0 to tier 2 within each category. The check methods rely on this:
    /// their loops run upward, so when several tiers are crossed at once, the last setStorage call
    /// writes the highest tier.
    /// </summary>
    static void setAchievement()
    {
        standardCountAchievement[0].count = 10;
        standardCountAchievement[1].count = 36;
        standardCountAchievement[2].count = 50;

        birdCountAchievement[0].count = 10;
        birdCountAchievement[1].count = 36;
        birdCountAchievement[2].count = 50;

        eagleCountAchievement[0].count = 2;
        eagleCountAchievement[1].count = 4;
        eagleCountAchievement[2].count = 10;

        doubleEagleCountAchievement[0].count = 30;
        doubleEagleCountAchievement[1].count = 50;
        doubleEagleCountAchievement[2].count = 80;

        oneCountAchievement[0].count = 10;
        oneCountAchievement[1].count = 36;
        oneCountAchievement[2].count = 50;

        niceShotCountAchievement[0].count = 35;
        niceShotCountAchievement[1].count = 100;
        niceShotCountAchievement[2].count = 200;

        effectCountAchievement[0].count = 10;
        effectCountAchievement[1].count = 100;
        effectCountAchievement[2].count = 200;

        easyAchievement[0].count = 10;
        easyAchievement[1].count = 35;
        easyAchievement[2].count = 100;

        normalAchievement[0].count = 10;
        normalAchievement[1].count = 30;
        normalAchievement[2].count = 100;

        hardAchievement[0].count = 5;
        hardAchievement[1].count = 20;
        hardAchievement[2].count = 100;

        challengeAchievement[0].count = 10;
        challengeAchievement[1].count = 100;
        challengeAchievement[2].count = 200;

        clothAchievement[0].count = 1;
        clothAchievement[1].count = 5;
        clothAchievement[2].count = 15;

        cueAchievement[0].count = 1;
        cueAchievement[1].count = 5;
        cueAchievement[2].count = 12;

        hitAchievement[0].count = 50;
        hitAchievement[1].count = 200;
        hitAchievement[2].count = 500;

        lostCountAchievement[0].count = 10;
        lostCountAchievement[1].count = 36;
        lostCountAchievement[2].count = 50;

        levelAchievement[0].count = 10;
        levelAchievement[1].count = 30;
        levelAchievement[2].count = 50;

        lotteryAchievement[0].count = 20;
        lotteryAchievement[1].count = 100;
        lotteryAchievement[2].count = 500;

        spendAchievement[0].count = 5;
        spendAchievement[1].count = 30;
        spendAchievement[2].count = 60;

        goldAchievement[0].count = 5;
        goldAchievement[1].count = 10;
        goldAchievement[2].count = 18;

        // Assigns each tier its slot as category*3 + tier. For example, bird (category 1) gets
        // slots 3, 4 and 5, and gold (category 18) gets slots 54, 55 and 56, the last slot of
        // achievementAll.
        for (int i = 0; i < 3; i++)
        {
            standardCountAchievement[i].index = STANDARD_INDEX*3+i;
            birdCountAchievement[i].index = BIRD_INDEX*3+i;
            eagleCountAchievement[i].index = EAGLE_INDEX*3+i;
            doubleEagleCountAchievement[i].index = DOUBLE_EAGLE_INDEX*3+i;
            oneCountAchievement[i].index = ONE_COUNT_INDEX*3+i;
            niceShotCountAchievement[i].index = NICE_SHOT_INDEX*3+i;
            effectCountAchievement[i].index = EFFECT_COUNT_INDEX*3+i;

            easyAchievement[i].index = EASY_INDEX*3+i;
            normalAchievement[i].index = NORMAL_INDEX*3+i;
            hardAchievement[i].index = HARD_INDEX*3+i;
            challengeAchievement[i].index = CHAN_INDEX*3+i;

            clothAchievement[i].index = CLOTH_INDEX*3+i;
            cueAchievement[i].index = CUE_INDEX*3+i;

            hitAchievement[i].index = HIT_INDEX*3+i;
            lostCountAchievement[i].index = LOSE_INDEX*3+i;
            levelAchievement[i].index = LEVEL_INDEX *3+i;
            lotteryAchievement[i].index = LOTTERY_INDEX*3+i;
            spendAchievement[i].index = SPEND_INDEX*3+i;
            goldAchievement[i].index = GET_GOLD_INDEX*3+i;
        }

        // Reward per slot, three slots per category. Most tiers pay gold only. The top tier of
        // categories 15–18 (slots 47, 50, 53, 56) sets addMoney instead, and addGold stays 0 for
        // those slots.
        achievementAll[0].addGold = 1000;
        achievementAll[1].addGold = 3000;
        achievementAll[2].addGold = 5000;

        achievementAll[3].addGold = 1500;
        achievementAll[4].addGold = 5000;
        achievementAll[5].addGold = 8000;

        achievementAll[6].addGold = 2000;
        achievementAll[7].addGold = 6000;
        achievementAll[8].addGold = 10000;

        achievementAll[9].addGold = 3000;
        achievementAll[10].addGold = 8000;
        achievementAll[11].addGold = 12000;

        achievementAll[12].addGold =3000;
        achievementAll[13].addGold =8000;
        achievementAll[14].addGold = 12000;

        achievementAll[15].addGold = 1000;
        achievementAll[16].addGold = 3000;
        achievementAll[17].addGold = 5000;

        achievementAll[18].addGold = 1000;
        achievementAll[19].addGold = 3000;
        achievementAll[20].addGold = 5000;

        achievementAll[21].addGold = 2000;
        achievementAll[22].addGold = 6000;
        achievementAll[23].addGold = 10000;

        achievementAll[24].addGold = 2000;
        achievementAll[25].addGold = 6000;
        achievementAll[26].addGold = 10000;

        achievementAll[27].addGold = 3000;
        achievementAll[28].addGold = 8000;
        achievementAll[29].addGold = 12000;

        achievementAll[30].addGold =1000;
        achievementAll[31].addGold =3000;
        achievementAll[32].addGold =5000;
        achievementAll[33].addGold =2000;
        achievementAll[34].addGold =6000;
        achievementAll[35].addGold =10000;

        achievementAll[36].addGold =2000;
        achievementAll[37].addGold =6000;
        achievementAll[38].addGold =10000;

        achievementAll[39].addGold =2000;
        achievementAll[40].addGold =5000;
        achievementAll[41].addGold =10000;

        achievementAll[42].addGold =1000;
        achievementAll[43].addGold =5000;
        achievementAll[44].addGold =10000;

        achievementAll[45].addGold =3000;
        achievementAll[46].addGold =8000;
        // Slot 47 is tier 2 of the level category (15*3+2). It pays money rather than gold, and so
        // do slots 50, 53 and 56 for lottery, spend and gold.
        achievementAll[47].addMoney =800;

        achievementAll[48].addGold =5000;
        achievementAll[49].addGold =15000;
        achievementAll[50].addMoney =2000;

        achievementAll[51].addGold =5000;
        achievementAll[52].addGold =10000;
        achievementAll[53].addMoney =5000;

        achievementAll[54].addGold =5000;
        achievementAll[55].addGold =20000;
        achievementAll[56].addMoney =8000;

        // Clears every flag, so re-running init also drops any crossed-tier flags left from
        // earlier.
        for (int i = 0; i < 57; i++) {
            achievementAll[i].isReach = false;
        }
        achievementMedal[0] = "copper";
        achievementMedal[1] = "silver";
        achievementMedal[2] = "gold";
    }

    /// <summary>
    /// Totals returned by getReward for one category across every tier not yet claimed.
    /// </summary>
    public struct reward
    {
        public int gold;
        public int money;
    }
    /// <summary>
    /// Takes a category number (0–18), not a slot. It reads the claimed tier (before) and the
    /// reached tier (after) for that category and adds up the rewards for tiers before to after-1.
    /// It changes no state, so calling it twice without receive returns the same total.
    /// </summary>
    public static reward getReward(int index)
    {
        reward r = new reward ();
        r.gold = 0;
        r.money = 0;
         int before;
         int after;

        // Picks the packed int pair and field offset for the category: 0–6 use hitBallType, 7–12
        // use lockType, and 13–18 fall to the last branch and use earnType.
        if (index >= 0 && index <= 6)
        {
            before = GameData.getCount(oldHitBallType, 2, index*2);
            after = GameData.getCount(hitBallType, 2, index*2);
        }
        else if (index >= 7 && index <=12)
        {
            before = GameData.getCount(oldLockType, 2, (index-7)*2);
            after = GameData.getCount(lockType, 2, (index-7)*2);
        }
        else//index >= 13 && index <=18)
        {
            before = GameData.getCount(oldEarnType, 2, (index-13)*2);
            after = GameData.getCount(earnType, 2, (index-13)*2);
        }

        // Example: bird (category 1) with claimed tier 0 and reached tier 2 visits slots 3 and 4
        // and returns gold 1500+5000 = 6500. When after is not greater than before, the loop does
        // not run and the reward is zero.
        for (int i = before; i < after; i++)
        {
            // The addGold test only guards the gold sum. Money is always added, and it is 0 for
            // every slot except 47, 50, 53 and 56.
            if(achievementAll[index*3+i].addGold != 0)
            {
                r.gold += achievementAll[index*3+i].addGold;
            }
            else
            {
            }
            r.money += achievementAll[index*3+i].addMoney;
        }
       return r;
    }

    /// <summary>
    /// Marks everything up to the reached tier as claimed by copying that tier into the matching
    /// old* field and persisting it. It pays nothing itself, so read getReward first; afterwards
    /// getReward returns zero and checkThisAchNew returns false for this category.
    /// </summary>
    public static void receive(int index)
    {
         int valueCount =0;
        if (index >= 0 && index <= 6)
        {
            valueCount = GameData.getCount(hitBallType ,2, index*2);
            // GameData.setCount returns the updated packed value, so the result must be assigned
            // back to oldHitBallType before it is saved.
            oldHitBallType =  GameData.setCount(valueCount,  oldHitBallType, 2, index*2);
            FileStorage.setInt(OLD_HIT_BALL_TYPE, oldHitBallType);
        }
        else if (index >= 7 && index <=12)
        {
            valueCount = GameData.getCount(lockType, 2, (index-7)*2);
            oldLockType = GameData.setCount(valueCount, oldLockType, 2, (index-7)*2);
            FileStorage.setInt(OLD_LOCK_TYPE, oldLockType);
        }
        else//index >= 13 && index <=18)
        {
            valueCount = GameData.getCount(earnType, 2, (index-13)*2);
            oldEarnType = GameData.setCount(valueCount, oldEarnType, 2, (index-13)*2);
            FileStorage.setInt(OLD_EARN_TYPE, oldEarnType);
        }
    }
    //判断此成就是否为new
    public static bool checkThisAchNew(int index)
    {
        bool isNew;
        if (index >= 0 && index <= 6)
        {
           int before = GameData.getCount(oldHitBallType, 2, index*2);
          int after = GameData.getCount(hitBallType, 2, index*2);

            if(before != after)
            {
                isNew = true;
            }
            else
            {
                isNew = false;
            }
        }
        else if (index >= 7 && index <=12)
        {
           int before = GameData.getCount(oldLockType, 2, (index-7)*2);
           int after = GameData.getCount(lockType, 2, (index-7)*2);

            if(before != after)
            {
                isNew = true;
            }
            else
            {
                isNew = false;
            }
        }
        else//index >= 13 && index <=18)
        {
           int before = GameData.getCount(oldEarnType, 2, (index-13)*2);
           int after = GameData.getCount(earnType, 2, (index-13)*2);
            if(before != after)
            {
                isNew = true;
            }
            else
            {
                isNew = false;
            }
        }
        return isNew;
    }
    //获取当前成就的值 ，用来显示
    public static int getThisAchCount(int index)
    {
        // Par, birdie and eagle share getStarCount: 12 wide at offset 0, then 10 wide at offsets
        // 12 and 22.
        if(index == STANDARD_INDEX)
            return GameData.getCount(getStarCount, 12, 0);
        if (index == BIRD_INDEX)
            return GameData.getCount(getStarCount ,10, 12);
        if (index == EAGLE_INDEX)
            return GameData.getCount(getStarCount ,10, 22);
        if (index == DOUBLE_EAGLE_INDEX)
            return doubleEagleCount;
        if(index == ONE_COUNT_INDEX)
            return oneCount;
        if (index == NICE_SHOT_INDEX)
            return niceShotCount;
        if (index == EFFECT_COUNT_INDEX)
            return effectCount;
        if (index == EASY_INDEX)
            return easyChamCount;
        if (index == NORMAL_INDEX)
            return normalChamCount;
        if (index == HARD_INDEX)
            return hardChamCount;
        if (index == CHAN_INDEX)
            return challengeSuccCount;
        if (index == CLOTH_INDEX)
            return GameData.getClothLockCount();
        if (index == CUE_INDEX)
            return GameData.getCueLockCount();
        if (index == HIT_INDEX)
            return hitCount;
        if (index == LOSE_INDEX)
            return loseCount;
        if (index == LEVEL_INDEX)
            return level;
        if (index == LOTTERY_INDEX)
            return lotteryCount;
        if (index == SPEND_INDEX)
            return spendMoney;
        // The gold value counts how many other categories have reached tier 3. It checks 7 fields
        // in hitBallType (offsets 0–12), 6 in lockType (0–10) and 5 in earnType (0–8). Stopping
        // earnType at 8 leaves out gold's own field at 10, so the maximum is 18. Example: if only
        // par and birdie are maxed, the result is 2.
        int golds = 0;
        for (int i = 0; i <= 12; i+=2) {
            int goldCount = GameData.getCount(hitBallType, 2, i);
            // STANDARD_COUNT_ACHIEVEMENT is used here as the value 3, the top reached tier.
            if (goldCount == STANDARD_COUNT_ACHIEVEMENT) {
                golds++;
            }
        }
        for (int i = 0; i <= 10; i+=2) {
            int goldCount = GameData.getCount(lockType, 2, i);
            if (goldCount == STANDARD_COUNT_ACHIEVEMENT) {
                golds++;
            }
        }
        for (int i = 0; i <= 8; i+=2) {
            int goldCount = GameData.getCount(earnType, 2, i);
            if (goldCount == STANDARD_COUNT_ACHIEVEMENT) {
                golds++;
            }
        }
        return golds;
    }

    /// <summary>
    /// Builds each category's progress text from the claimed tier (old*), not the reached tier. The
    /// target therefore stays on the next unclaimed tier until receive runs.
    /// </summary>
    public static void checkDestribe()
    {
        // last holds the claimed tier from the old* int. The target shown is the threshold at that
        // tier, which is the next one the player has not claimed.
        int last = 0;
        string congratulations = "congratulations!";
        for (int i = 0; i < ACHIEVEMENT_ALL; i++) {
            if (i == 0) {
                last = GameData.getCount (oldHitBallType, 2, 0);
                // A claimed tier of 3 means all tiers are collected. This branch also keeps
                // standardCountAchievement[last] from being read at position 3, one past the end
                // of the 3-element array.
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    // The loop counter i equals the category constants, so getThisAchCount(i)
                    // returns this category's counter.
                    achievementDes[i].des ="par ("+getThisAchCount(i)+"/"+standardCountAchievement[last].count+") to get next|level";
                }
            }
            else if (i == 1) {
                last = GameData.getCount (oldHitBallType, 2, 2);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    // Example: birdie claimed tier 1 with 20 birdies gives "birdie (20/36) to get
                    // next|level", since birdCountAchievement[1].count is 36.
                    achievementDes[i].des ="birdie ("+getThisAchCount(i)+"/"+birdCountAchievement[last].count+") to get next|level";
                }
            }
            else if (i == 2) {
                last = GameData.getCount (oldHitBallType, 2, 4);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="eagle ("+getThisAchCount(i)+"/"+eagleCountAchievement[last].count+") to get next|level";
                }
            }
            else if (i == 3) {
                last = GameData.getCount (oldHitBallType, 2, 6);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="drop water ("+getThisAchCount(i)+"/"+doubleEagleCountAchievement[last].count+") to get"+"|next level";
                }
            }
            else if (i == 4) {
                last = GameData.getCount (oldHitBallType, 2, 8);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="hole-in-one ("+getThisAchCount(i)+"/"+oneCountAchievement[last].count+") to get"+"|next level";
                }
            }
            else if (i == 5) {
                last = GameData.getCount (oldHitBallType, 2, 10);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="nice shot ("+getThisAchCount(i)+"/"+niceShotCountAchievement[last].count+") to get next|level";
                }
            }
            else if (i == 6) {
                last = GameData.getCount (oldHitBallType, 2, 12);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Use ("+getThisAchCount(i)+"/"+effectCountAchievement[last].count+") special balls to"+"|get next level";
                }
            }

            else if (i == 7) {
                // Categories 7–12 read their claimed tier from oldLockType at (i-7)*2, the same
                // offsets setStorage uses for lockType.
                last = GameData.getCount (oldLockType, 2, 0);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Get 1st ("+getThisAchCount(i)+"/"+easyAchievement[last].count+") in easy cups"+"|to get next level";
                }
            }
            else if (i == 8) {
                last = GameData.getCount (oldLockType, 2, 2);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Get 1st ("+getThisAchCount(i)+"/"+normalAchievement[last].count+") in normal"+"|cups to get next level";
                }
            }
            else if (i == 9) {
                last = GameData.getCount (oldLockType, 2, 4);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Get 1st ("+getThisAchCount(i)+"/"+hardAchievement[last].count+") in hard cups"+"|to get next level";
                }
            }
            else if (i == 10) {
                last = GameData.getCount (oldLockType, 2, 6);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="win ("+getThisAchCount(i)+"/"+challengeAchievement[last].count+") challenges"+"|success to get next level";
                }

            }
            else if (i == 11) {
                last = GameData.getCount (oldLockType, 2, 8);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Buy ("+getThisAchCount(i)+"/"+clothAchievement[last].count+") clothes to get"+"|next level";
                }
            }
            else if (i == 12) {
                last = GameData.getCount (oldLockType, 2, 10);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="buy ("+getThisAchCount(i)+"/"+cueAchievement[last].count+") equips to get next"+"|level";
                }
            }
            else if (i == 13) {
                // Categories 13–17 read their claimed tier from oldEarnType at (i-13)*2.
                last = GameData.getCount (oldEarnType, 2, 0);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="swing ("+getThisAchCount(i)+"/"+hitAchievement[last].count+") times to get"+"|next level";
                }
            }
            else if (i == 14) {
                last = GameData.getCount (oldEarnType, 2, 2);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Fail ("+getThisAchCount(i)+"/"+lostCountAchievement[last].count+") times to get"+"|next level";
                }
            }
            else if (i == 15) {
                last = GameData.getCount (oldEarnType, 2, 4);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="get level ("+getThisAchCount(i)+"/"+levelAchievement[last].count+") to get next"+"|level";
                }
            }

            else if (i == 16) {
                last = GameData.getCount (oldEarnType, 2, 6);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Scratch ("+getThisAchCount(i)+"/"+lotteryAchievement[last].count+") times to get"+"|next level";
                }
            }
            else if (i == 17) {
                last = GameData.getCount (oldEarnType, 2, 8);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Spend  ("+getThisAchCount(i)+"/"+spendAchievement[last].count+") dollars to get"+"|next level";
                }
            }

            else {
                // The final else covers i = 18, the gold category, at earnType offset 10.
                // checkGold writes that field.
                last = GameData.getCount (oldEarnType, 2, 10);
                if(last == 3)
                {
                    achievementDes[i].des = congratulations;
                }
                else
                {
                    achievementDes[i].des ="Get ("+getThisAchCount(i)+"/"+goldAchievement[last].count+") gold to get next"+"|level";
                }
            }
        }
    }

    /// <summary>
    /// Builds the indexed storage key arrays and the random defaults. bestBarStr and VERSION are
    /// declared further down, but static field initializers all run when the type is initialized,
    /// before any static method, so those arrays already exist here.
    /// </summary>
    static void setBestBarStr()
    {
        for (int i = 0; i < 12; i++) {
            bestBarStr[i] = baseBarStr+i;
        }

        for (int i = 0; i < EASY_CHAMPION_COUNT; i++) {
            LAST_TIME_FRESH_EASY[i] = LAST_TIME_FRESH_EASY_BASE+i;
        }
        for (int i = 0; i < NORMAL_CHAMPION_COUNT; i++) {
            LAST_TIME_FRESH_NORMAL[i] = LAST_TIME_FRESH_NORMAL_BASE+i;
        }
        for (int i = 0; i < HARD_CHAMPION_COUNT; i++) {
            LAST_TIME_FRESH_HARD[i] = LAST_TIME_FRESH_HARD_BASE+i;
        }
        for (int i = 0; i < SPECIAL_CHAMPION_COUNT; i++) {
            LAST_TIME_FRESH_SPECIAL[i] = LAST_TIME_FRESH_SPECIAL_BASE+i;
        }
        for (int i = 0; i < 4; i++) {
            CLOTH_NOW_SET[i] = "cloth_now_set"+i;
        }
        for (int i = 0; i < 9; i++) {
            RANDOM_RANDOM_DATA[i] = RANDOM_BASEDATA +i;
        }

        // Defaults for the nine random slots. They are paired by position with the keys in
        // RANDOM_RANDOM_DATA.
        randomBaseData[0] =15 ;
        randomBaseData[1] =3 ;
        randomBaseData[2] =20 ;
        randomBaseData[3] =10 ;
        randomBaseData[4] =2 ;
        randomBaseData[5] =17 ;
        randomBaseData[6] =10 ;
        randomBaseData[7] =15 ;
        randomBaseData[8] =8 ;

        for (int i= 0; i < SCENE_BIG_NUM; i++) {
            VERSION[i] = "map"+i;
        }
    }

    /// <summary>
    /// Holds twelve keys from "BEST_BAR0" to "BEST_BAR11". bestBarInt holds the value for each key
    /// at the same position.
    /// </summary>
    public static string[] bestBarStr = new string[12];
    public static int[] bestBarInt = new int[12];

    
    /// <summary>
    /// VERSION holds the keys "map0".."map3", set in setBestBarStr. versionCount is sized to match
    /// them.
    /// </summary>
    public static string[] VERSION = new string[SCENE_BIG_NUM];
    public static int[] versionCount = new int[SCENE_BIG_NUM];
    public static string[] LOCK_ALL = new string[4];
    public static int[] lockAll = new int[4];
    /// <summary>
    /// Fills courtLockStr with one key per big scene by appending the scene number to BASE_COURT.
    /// </summary>
    static void setCourt()
    {
        for (int i = 0; i < SCENE_BIG_NUM; i++) {
            courtLockStr[i] = BASE_COURT +i;
        }
    }
    //清除成就是否满足的记录
    public static void clearAchievementFlag()
    {
        for (int i = 0; i < ACHIEVEMENT_ALL*3; i++) {
            achievementAll[i].isReach = false;
        }
    }
    //外部调用接口
    public static bool getAchievementIsReach(int index)
    {
        return achievementAll [index].isReach;
    }
    /// <summary>
    /// Callers pass a counter's value before and after a change, plus the flag constant naming that
    /// counter. All flags are cleared first, then one check method is chosen by string comparison.
    /// An unknown flag, including the gold one, leaves every flag false and stores nothing.
    /// </summary>
    public static void checkIsReachAchievement(int oldCount, int newCount, string flag)
    {
        clearAchievementFlag();
        if (flag == EAGLE_COUNT) {
            checkEagle(oldCount, newCount);
        } else if (flag == BIRD_COUNT) {
            checkBird(oldCount, newCount);
        } else if (flag == STANDARD_COUNT) {
            checkStandard(oldCount, newCount);
        } else if (flag == ONE_COUNT) {
            checkOneCount(oldCount, newCount);
        } else if (flag == DOUBLE_EAGLE_COUNT) {
            checkDoubleEagle(oldCount, newCount);
        } else if (flag == LOSE_COUNT) {
            checkLose(oldCount, newCount);
        } else if (flag == EFFECT_COUNT) {
            checkEffect(oldCount, newCount);
        } else if (flag == NICESHOT_COUNT) {
            checkNiceShot(oldCount, newCount);
        } else if (flag == SEX_CLOTH_CUE_LOCK_COUNT) {
            checkCloth(oldCount, newCount);
        } else if (flag == CUE) {
            checkCue(oldCount, newCount);
        } else if (flag == SPENDMONEY) {
            // The money-spent flag is routed to checkSpeed, which tests the spend thresholds.
            checkSpeed(oldCount, newCount);
        } else if (flag == EASY_CHAM_COUNT) {
            checkEasy(oldCount, newCount);
        } else if (flag == NORMAL_CHAM_COUNT) {
            checkNormal(oldCount, newCount);
        } else if (flag == HARD_CHAM_COUNT) {
            checkHard(oldCount, newCount);
        } else if (flag == CHALLENGE_SUCCESS_COUNT) {
            checkChallenge(oldCount, newCount);
        } else if (flag == HIT_COUNT) {
            checkHit(oldCount, newCount);
        } else if (flag == LEVEL) {
            checkLevel(oldCount, newCount);
        } else if (flag == LOTTERY_COUNT) {
            checkLottery(oldCount, newCount);
        }
    }
    
    /// <summary>
    /// A tier is crossed when its threshold lies in the range (oldCount, newCount]. Example with
    /// thresholds 2, 4 and 10: old 1 and new 5 cross tiers 0 and 1, flag slots 6 and 7, and call
    /// setStorage with 1 and then 2. A new value at or below the old one crosses nothing.
    /// </summary>
    public static void checkEagle(int oldCount, int newCount)
    {
        for (int i = 0; i < EAGLE_COUNT_ACHIEVEMENT; i++) {
            if (eagleCountAchievement [i].count > oldCount && eagleCountAchievement [i].count <= newCount) {
                achievementAll [eagleCountAchievement[i].index].isReach = true;
                // i+1 is the number of tiers now reached (1–3), and it is written as the reached
                // tier. The loop runs upward, so the highest tier crossed is written last.
                setStorage(EAGLE_COUNT, i+1);
            }
        }
    }
    
    public static void checkBird(int oldCount, int newCount)
    {
        for (int i = 0; i < BIRD_COUNT_ACHIEVEMENT; i++) {
            if (birdCountAchievement [i].count > oldCount && birdCountAchievement [i].count <= newCount) {
                achievementAll [birdCountAchievement[i].index].isReach = true;
                setStorage(BIRD_COUNT, i+1);
            }
        }
    }
    
    /// <summary>
    /// Same crossing rule for par. Its thresholds are 10, 36 and 50, and its tier is stored in
    /// hitBallType at offset 0.
    /// </summary>
    public static void checkStandard(int oldCount, int newCount)
    {
        for (int i = 0; i < STANDARD_COUNT_ACHIEVEMENT; i++) {
            if (standardCountAchievement [i].count > oldCount && standardCountAchievement [i].count <= newCount) {
                achievementAll [standardCountAchievement[i].index].isReach = true;
                setStorage(STANDARD_COUNT, i+1);
            }
        }
    }
    
    public static void checkOneCount(int oldCount, int newCount)
    {
        for (int i = 0; i < ONE_COUNT_ACHIEVEMENT; i++) {
            if (oneCountAchievement [i].count > oldCount && oneCountAchievement [i].count <= newCount) {
                achievementAll [oneCountAchievement[i].index].isReach = true;
                setStorage(ONE_COUNT, i+1);
            }
        }
    }
    
    public static void checkDoubleEagle(int oldCount, int newCount)
    {
        for (int i = 0; i < DOUBLE_EAGLE_COUNT_ACHIEVEMENT; i++) {
            if (doubleEagleCountAchievement [i].count > oldCount && doubleEagleCountAchievement [i].count <= newCount) {
                achievementAll [doubleEagleCountAchievement[i].index].isReach = true;
                setStorage(DOUBLE_EAGLE_COUNT, i+1);
            }
        }
    }
    /// <summary>
    /// Same crossing rule for the failure counter, which is stored in earnType at offset 2 through
    /// setStorage.
    /// </summary>
    public static void checkLose(int oldCount, int newCount)
    {
        for (int i = 0; i < LOSE_COUNT_ACHIEVEMENT; i++) {
            if (lostCountAchievement [i].count > oldCount && lostCountAchievement [i].count <= newCount) {
                achievementAll [lostCountAchievement[i].index].isReach = true;
                setStorage(LOSE_COUNT, i+1);
            }
        }
    }
    public static void checkEffect(int oldCount, int newCount)
    {
        for (int i = 0; i < EFFECT_COUNT_ACHIEVEMENT; i++) {
            if (effectCountAchievement [i].count > oldCount && effectCountAchievement [i].count <= newCount) {
                achievementAll [effectCountAchievement[i].index].isReach = true;
                setStorage(EFFECT_COUNT, i+1);
            }
        }
    }
    public static void checkNiceShot(int oldCount, int newCount)
    {
        for (int i = 0; i < NICESHOT_COUNT_ACHIEVEMENT; i++) {
            if (niceShotCountAchievement [i].count > oldCount && niceShotCountAchievement [i].count <= newCount) {
                achievementAll [niceShotCountAchievement[i].index].isReach = true;
                setStorage(NICESHOT_COUNT, i+1);
            }
        }
    }
    /// <summary>
    /// Passes SEX_CLOTH_CUE_LOCK_COUNT as the flag, so setStorage writes lockType at offset 8.
    /// </summary>
    public static void checkCloth(int oldCount, int newCount)
    {
        for (int i = 0; i < CLOTH_COUNT_ACHIEVEMENT; i++) {
            if (clothAchievement [i].count > oldCount && clothAchievement [i].count <= newCount) {
                achievementAll [clothAchievement[i].index].isReach = true;
                setStorage(SEX_CLOTH_CUE_LOCK_COUNT, i+1);
            }
        }
    }
    public static void checkCue(int oldCount, int newCount)
    {

        for (int i = 0; i < CUE_COUNT_ACHIEVEMENT; i++) {
            if (cueAchievement [i].count > oldCount && cueAchievement [i].count <= newCount) {
                achievementAll [cueAchievement[i].index].isReach = true;
                setStorage(CUE, i+1);
            }
        }
    }
    /// <summary>
    /// Tests the spend thresholds 5, 30 and 60. Its flag SPENDMONEY makes setStorage write earnType
    /// at offset 8.
    /// </summary>
    public static void checkSpeed(int oldCount, int newCount)
    {
        for (int i = 0; i < SPEND_ACHIEVEMENT; i++) {
            if (spendAchievement [i].count > oldCount && spendAchievement [i].count <= newCount) {
                achievementAll [spendAchievement[i].index].isReach = true;
                setStorage(SPENDMONEY, i+1);
            }
        }
    }
    public static void checkEasy(int oldCount, int newCount)
    {
        for (int i = 0; i < EASY_ACHIEVEMENT; i++) {
            if (easyAchievement [i].count > oldCount && easyAchievement [i].count <= newCount) {
                achievementAll [easyAchievement[i].index].isReach = true;
                setStorage(EASY_CHAM_COUNT, i+1);
            }
        }
    }
    public static void checkNormal(int oldCount, int newCount)
    {
        for (int i = 0; i < NORMAL_ACHIEVEMENT; i++) {
            if (normalAchievement [i].count > oldCount && normalAchievement [i].count <= newCount) {
                achievementAll [normalAchievement[i].index].isReach = true;
                setStorage(NORMAL_CHAM_COUNT, i+1);
            }
        }
    }
    public static void checkHard(int oldCount, int newCount)
    {
        for (int i = 0; i < HARD_ACHIEVEMENT; i++) {
            if (hardAchievement [i].count > oldCount && hardAchievement [i].count <= newCount) {
                achievementAll [hardAchievement[i].index].isReach = true;
                setStorage(HARD_CHAM_COUNT, i+1);
            }
        }
    }
    /// <summary>
    /// Same crossing rule for challenge wins, stored in lockType at offset 6.
    /// </summary>
    public static void checkChallenge(int oldCount, int newCount)
    {
        for (int i = 0; i < CHALLENGE_ACHIEVEMENT; i++) {
            if (challengeAchievement [i].count > oldCount && challengeAchievement [i].count <= newCount) {
                achievementAll [challengeAchievement[i].index].isReach = true;
                 setStorage(CHALLENGE_SUCCESS_COUNT, i+1);
            }
        }
    }
    public static void checkHit(int oldCount, int newCount)
    {
        for (int i = 0; i < HIT_ACHIEVEMENT; i++) {
            if (hitAchievement [i].count > oldCount && hitAchievement [i].count <= newCount) {
                achievementAll [hitAchievement[i].index].isReach = true;
                setStorage(HIT_COUNT, i+1);
            }
        }
    }
    public static void checkLevel(int oldCount, int newCount)
    {
        for (int i = 0; i < LEVEL_ACHIEVEMENT; i++) {
            if (levelAchievement [i].count > oldCount && levelAchievement [i].count <= newCount) {
                achievementAll [levelAchievement[i].index].isReach = true;
                setStorage(LEVEL, i+1);
            }
        }
    }
    /// <summary>
    /// Same crossing rule for lottery, stored in earnType at offset 6.
    /// </summary>
    public static void checkLottery(int oldCount, int newCount)
    {
        for (int i = 0; i < LOTTERY_ACHIEVEMENT; i++) {
            if (lotteryAchievement [i].count > oldCount && lotteryAchievement [i].count <= newCount) {
                achievementAll [lotteryAchievement[i].index].isReach = true;
                setStorage(LOTTERY_COUNT, i+1);
            }
        }
    }
    /// <summary>
    /// Called only from setStorage, with the gold count before and after its recount. It writes
    /// earnType offset 10 directly rather than through setStorage, so it does not recount gold
    /// again or persist anything. setStorage saves earnType after this returns. Example: a count
    /// going from 4 to 5 crosses threshold 5 and sets tier 1.
    /// </summary>
    public static void checkGold(int oldCount, int newCount)
    {
        for (int i = 0; i < GOLD_ACHIEVEMENT; i++)
        {
            if (goldAchievement [i].count > oldCount && goldAchievement [i].count <= newCount)
            {
                achievementAll [goldAchievement[i].index].isReach = true;
                earnType = GameData.setCount((i+1), earnType, 2, 10);
            }
        }
    }

     //设置成就的值
    public static void setStorage(string s, int valueCount)
    {
        if (s == EAGLE_COUNT)
        {
            hitBallType = GameData.setCount(valueCount ,  hitBallType, 2, 4);
        }
        else if (s == BIRD_COUNT)
        {
            hitBallType = GameData.setCount(valueCount, hitBallType, 2, 2);
        }
        else if (s == STANDARD_COUNT)
        {
            hitBallType = GameData.setCount(valueCount, hitBallType, 2, 0);
        }
        else if (s == DOUBLE_EAGLE_COUNT)
        {
            hitBallType = GameData.setCount(valueCount, hitBallType, 2, 6); //doubleEagleCount
        }
        else if (s == ONE_COUNT)
        {
            hitBallType = GameData.setCount(valueCount, hitBallType, 2, 8);   //oneCount
        }
        else if (s == EFFECT_COUNT)
        {
            hitBallType = GameData.setCount(valueCount, hitBallType, 2, 12);   //effectCount
        }
        else if (s == NICESHOT_COUNT)
        {
            hitBallType = GameData.setCount(valueCount, hitBallType, 2, 10);          //niceShotCount
        }
        else if (s == EASY_CHAM_COUNT)
        {
            lockType = GameData.setCount(valueCount, lockType, 2, 0);
        }
        else if (s == NORMAL_CHAM_COUNT)
        {
            lockType = GameData.setCount(valueCount, lockType, 2, 2);
        }
        else if (s == HARD_CHAM_COUNT)
        {
            lockType = GameData.setCount(valueCount, lockType, 2, 4);
        }
        else if (s == CHALLENGE_SUCCESS_COUNT)
        {
            lockType = GameData.setCount(valueCount,lockType, 2, 6);
        }
        else if (s == SEX_CLOTH_CUE_LOCK_COUNT)
        {
            lockType = GameData.setCount(valueCount, lockType, 2, 8);      //clothCount
        }
        else if (s == CUE)
        {
            lockType = GameData.setCount(valueCount, lockType, 2, 10);      //cueCount
        }
        else if (s == HIT_COUNT)
        {
            earnType = GameData.setCount(valueCount, earnType, 2, 0);
        }
        else if (s == LOSE_COUNT)
        {
            earnType = GameData.setCount(valueCount, earnType, 2, 2);
        }
        else if (s == LEVEL)
        {
            earnType = GameData.setCount(valueCount, earnType, 2, 4);
        }
        else if (s == LOTTERY_COUNT)
        {
            earnType = GameData.setCount(valueCount, earnType, 2, 6);
        }
        else if (s == SPENDMONEY)
        {
            earnType = GameData.setCount(valueCount, earnType, 2, 8);      //spendMoney
        }

        // Only a top-tier write changes how many categories are maxed. Several tiers crossed in
        // one check call reach this recount once, on the final call with 3.
        if (valueCount == STANDARD_COUNT_ACHIEVEMENT) 
        {
            // The old count is kept before it is overwritten, so checkGold can test which gold
            // thresholds fall between the two values. The recount runs after the field write
            // above, so it includes the category that just reached tier 3.
            int oldGoldCount = AchievementName.goldCount;
            int goalCount = getThisAchCount(GET_GOLD_INDEX);
            AchievementName.goldCount = goalCount;
            FileStorage.setInt (AchievementName.GOLD_COUNT, AchievementName.goldCount);
            checkGold (oldGoldCount, AchievementName.goldCount);
        }
        // All three ints are saved after checkGold has run, so a gold tier written into earnType
        // is stored in the same call.
        FileStorage.setInt (AchievementName.HIT_BALL_TYPE, AchievementName.hitBallType);
        FileStorage.setInt (AchievementName.LOCK_TYPE, AchievementName.lockType);
        FileStorage.setInt (AchievementName.EARN_TYPE, AchievementName.earnType);
    }
}
