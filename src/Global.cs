/*
 * Gathers the game's tuning numbers, resource paths and audio enums as constants and static
 * arrays, plus a few mutable statics that hold shared run state such as pause, score and distance.
 * The class cannot be instantiated, so everything is reached through Global. Several arrays are
 * computed from earlier ones at type load, so their order of declaration matters.
 */
using UnityEngine;


/// <summary>
/// 全局参数类(常用常量设定,相关枚举定义等)
/// </summary>
public sealed class Global
{
    /// <summary>
    /// The private constructor keeps Global from being instantiated; it serves only as a holder for
    /// static members.
    /// </summary>
    private Global() { }

    //游戏内出现的音频列表
    public enum AU_GAME
    {
        /// <summary>
        /// Members start at 0 and count up, so each value can also serve as an array index.
        /// </summary>
        collision = 0,
        click,
        turn,
        coins,
        bg1,
        bg2,
        hurt,
        run,
		start,
    }

    // game main panel audios
    public enum AU_MAIN
    {
        menuSound = 0,
        click,
    }
	/// <summary>
	/// 设置包名为APPID，以方便联运使用
	/// </summary>
	public const string APP_ID = "com.example.SpeedNight";

    public const int FRAME_RATE = 60;

	/// <summary>
	/// 火车的四种类型
	/// </summary>
	public const int TRAINONE = 1;
	public const int TRAINTWO = 2;
	public const int TRAINTHREE = 3;
	public const int TRAINFOUR = 4;

	/// <summary>
	/// 默认玩家名字设定
	/// </summary>
    public const string DEFAULT_PLAYER_NAME = "Player1";

    #region 屏幕分辨率设置
    //屏幕分辨率设置( 768/1280 )
    public const float SRC_WIDTH                     = 768f;
    public const float SRC_HEIGHT                    = 1280f;

    /// <summary>
    /// Half values are written out rather than computed: 768 / 2 = 384 and 1280 / 2 = 640, so they
    /// must be kept in step with SRC_WIDTH and SRC_HEIGHT.
    /// </summary>
    public const float HALF_SRC_WIDTH                = 384f;
    public const float HALF_SRC_HEIGHT               = 640f;

    #endregion

    #region ui文件设置
    //----------------------------通用--------------------------------------
    public const string RES_ROOT                 = "swf/Res.swf:";
    /// <summary>
    /// Like RES_ROOT, these roots end with a colon, so an item name can be appended straight after
    /// them.
    /// </summary>
    public const string GAMEUI_ROOT              = "swf/GameUI.swf:";
    public const string GAMEDLG_ROOT             = "swf/GameDlg.swf:";

    #endregion

	/// <summary>
	/// 道路宽度的一半
	/// </summary>
    public const float ROAD_HALF_SIZE                = 8;

	/// <summary>
	/// 玩法设置
	/// </summary>
    public const int MAX_CAR_NUM                     = 4;    // max cars of a player
    public const int MAX_CAR_LIFE                    = 4;
    public const int MAX_ALARM_TIMES                 = 3;
    public const float MAGNET_DURATION               = 16;
    /// <summary>
    /// Warning times sit below their durations: 16 − 13 = 3 for the magnet and 10 − 7 = 3 for god
    /// mode.
    /// </summary>
    public const float MAGNET_DISAPPEAR_WARNNING     = 13;
    public const float BRAKE_INTERVAL                = 5;
    public const float GOD_DURATION                  = 10;
    public const float GOD_DISAPPEAR_WARNNING        = 7;

    public const int   COIN                          = 5;
    public const int   REVIVAL_COST_COIN             = 10;
    public const int   TOP_SCORE_CNT                 = 5;
    public const int   SCORE_ADD_DELTA               = 2;
    public const int   SCORE_EACH_COIN               = 20;
    public const int   RUN_SPEED_PER_SEC             = 90;
    public const int   MAX_RANK_SIZE                 = 20;
    public const float WARNNING_LINE                 = 2;
    public const float COIN_MOVE_DISTANCE            = 30;

    //-- scene
    public const int MAX_SCENE_LOOP                   = 8;
    public const int MIN_SCENE_LOOP                   = 2;
    public static readonly string[] SCENE_NAME        = {"scenes/scene1", "scenes/scene2", 
                                                         "scenes/scene3", "scenes/scene4","scenes/scene5"};
    /// <summary>
    /// Computed from SCENE_NAME, so it must stay declared after it: static initializers run in text
    /// order, and reading SCENE_NAME earlier would give null and throw. Here it is 5.
    /// </summary>
    public static readonly int MAX_SCENE_NUM          = SCENE_NAME.Length;

    public const int P_EFFECT                        = 100;
    public const int P_CAR                           = 200;
    public const int P_ITEM                          = 300;
    public const int P_SCENE                         = 400;

    public const int P_SIZE_SCENE                    = 2;
    public const int P_SIZE_CAR                      = 2;

    /// <summary>
    /// One entry per ITEM_ constant, in the same order: 30 for coins and 1 each for magnet, god and
    /// life.
    /// </summary>
    public static readonly int[] P_SIZE_ITEM = { 30, 1,1,1 };

    //-- item
    public const int ITEM_COIN                       = 0;
    public const int ITEM_MAGNET                     = 1;
    public const int ITEM_GOD                        = 2;
    public const int ITEM_LIFE                       = 3;
    public const int GENERATE_ITEM_DIS               = 500;
    /// <summary>
    /// Four x offsets 4 apart, all inside ±ROAD_HALF_SIZE (8).
    /// </summary>
    public static readonly float[] RANDOM_OBJ_POSX = { -6, -2, 2, 6 };
    public static readonly float[] GENERATE_ITEM_TIMESETP = { 2f, 5f };
    /// <summary>
    /// Values rise to 1 in step with ITEM_NAME; the gaps are 0.7, 0.15, 0.1 and 0.05, which sum to
    /// 1.
    /// </summary>
    public static readonly float[] GENERATE_ITEM_RATE = { .7f, .85f, .95f, 1f };
    public static readonly string[] ITEM_NAME         = { "Item/Coin", "Item/Magnet", "Item/Hiding", "Item/Life" };

    //-- cars

    //--游戏初始化为火车
    public static readonly int[] CAR_LIFE                  = { 2, 2, 3, 4 };
    public static readonly int[] CAR_PRICE                 = { 5000, 50000, 100000, 400000 };
    public static readonly float[] MY_CAR_MASS             = { 3, 4, 5, 8 };
    public static readonly float[] MY_CAR_DRAG             = { 3, 4, 4, 4 };
    public static readonly Vector3 START_CAR_SPEED         = new Vector3(0, 0, 80);
    public static readonly float[] MAX_CAR_SPEED           = { 200F, 
                                                                 220F,
                                                                 240F,
                                                                 240F };
    /// <summary>
    /// Each rate divides a fixed speed by that car's top speed: 240 / 200 = 1.2, 180 / 220 ≈ 0.82,
    /// and 180 / 240 = 0.75 for the last two. MAX_CAR_SPEED must be declared above, or it would
    /// still be null here.
    /// </summary>
    public static readonly float[] SPEED_RATE              = { 240F / MAX_CAR_SPEED[0], 
                                                               180F / MAX_CAR_SPEED[1], 
                                                               180F / MAX_CAR_SPEED[2], 
                                                               180F / MAX_CAR_SPEED[3] };
    public static readonly Vector3[] CAR_ACCS              = { new Vector3(0, 0, 10), new Vector3(0, 0, 15), new Vector3(0, 0, 18), new Vector3(0, 0, 12) };
    

    public const float MAX_CAR_TURN_ANGLE                  = 3.5f;

    //--agent cars
    public static readonly float[] NPC_CAR_SPEED           = 
        { START_CAR_SPEED.z * .6F, START_CAR_SPEED.z * .8F };
    public static readonly float[] NPC_CAR_SPACE           = { 30F, 200F };
    public static readonly float NPC_CAR_ALARM_DIS         = 10;
    /// <summary>
    /// A fifth of the gap between top speed and start speed: (200 − 80) / 5 = 24, then 28, 32 and
    /// 32.
    /// </summary>
    public static readonly float[] SCORE_MULTI_STEP        = 
        { (MAX_CAR_SPEED[0] - START_CAR_SPEED.z) / 5,
          (MAX_CAR_SPEED[1] - START_CAR_SPEED.z) / 5,
          (MAX_CAR_SPEED[2] - START_CAR_SPEED.z) / 5,
          (MAX_CAR_SPEED[3] - START_CAR_SPEED.z) / 5};

    
    /// <summary>
    /// Six entries against five in NPC_CAR_NAME; index 5 matches POLICE_CAR_TYPE, giving the police
    /// car mass 3 and drag 4.
    /// </summary>
    public static readonly float[] NPC_CAR_MASS           = { 2, 3, 10, 3, 3, 3 };
    public static readonly float[] NPC_CAR_DRAG           = { 2, 3, 4, 3, 3, 4 };
    public static readonly string[] NPC_CAR_NAME          = { "Car/Car_Blue", "Car/Car_Green", "Car/Car_Oil",
                                                                "Car/Car_Pika", "Car/Car_Yellow"};
    /// <summary>
    /// Derived from NPC_CAR_NAME, so it is 5, and like MAX_SCENE_NUM it is only valid while
    /// declared after that array.
    /// </summary>
    public static readonly int NPC_CAR_TYPE               = NPC_CAR_NAME.Length;

    public const int CAR_PLAYER               = 100;
    public const int CAR_BLUE                 = 0;
    public const int CAR_GREEN                = 1;
    public const int CAR_OIL                  = 2;
    public const int CAR_PIKA                 = 3;
    public const int CAR_YELLOW               = 4;
    public const int POLICE_CAR_TYPE          = 5;
    public const string POLICE_CAR            = "Car/PoliceCar";
    public const float POLICE_ACTIVE_INTERVAL = 10f;
    public const float MIN_KEEP_CHASE_TIME    = 2f;
    public const float MAX_KEEP_CHASE_TIME    = 4f;
    /// <summary>
    /// 火车来回移动的最大距离
    /// </summary>
    public const float COLLISON_RESULT = 4f;
    public const int MAX_NPCCAR_ON_SCENE      = 10;
    public const int MIN_NPCCAR_ON_SCENE      = 2;
    public const int GENERATE_NPCCAR_DIS      = 400;
    public const float GENERATE_NPCCAR_INTERVAL = 1f;


    //游戏暂停（停止更新状态）
    public static bool m_gamePause = false;
    
    /// <summary>
    /// Unlike the constants, these fields change at run time and are shared game-wide; nothing in
    /// this class resets them between runs.
    /// </summary>
    public static int m_scoreMultiFactor = 1;
    public static float m_score = 0;
    public static float m_distance = 0;
    
    public static bool isShowMagnet = false;
    public static bool isShowGod = false;
    public static int maxNpcCarNum = 2;
}
