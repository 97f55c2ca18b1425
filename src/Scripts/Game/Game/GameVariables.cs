/*
 * Declares the Game singleton's state: client status, login and gate data, counter caches, hang
 * state, static flags shared by all instances, and the subsystem managers the accessors hand out.
 * Fields with an initializer exist from construction; most manager fields without one are created
 * by ClearLocalData_bw, which InitData_bw runs first, and stay null until then.
 */
#define __USE_AUTOBLADE__
#define __DISTINCT_DEVICE__
#define __ALPHA_VERSION__
#define __DEVELOPMENT_VERSION__
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏数组缓存类
/// </summary>
public partial class Game : Singleton<Game>
{
    #region VARIABLES_BW START
    private GameClientStatus_bw _LastStatus;
    /// <summary>
    /// _CurStatus drives IsPlaying; scene loads copy it into _LastStatus before overwriting it.
    /// </summary>
    private GameClientStatus_bw _CurStatus;
    /// <summary>
    /// Set to true by InitGame_bw.
    /// </summary>
    private bool _CheckHasInited = false;
    private bool _CheckGetLoginServerIP = false;
    private int _LoginStatus;
    //新增切换账号
    public bool _IsChangeRole = false;
    #endregion

    #region DATA START
    public List<socket_struct.StructGateInfo> _GateInfoList;
    public long _RoleId;
    /// <summary>
    /// Nonzero means an offline hang report is pending; EnterGameHallProcess_bw sends it and zeroes
    /// the field, and ClearLocalData_bw zeroes it too.
    /// </summary>
    public int _OfflineHangCopyID;
    public long _OnlineHangGetExp = 0;
    /// <summary>
    /// Above zero means an online hang is in progress for LoadSceneLevelAsync_bw's cancel check.
    /// </summary>
    public float _OnlineHangLastTime = 0f;
    private List<int> _CurAchieveType;
    private List<int> _ClickAchieveType;
    private List<socket_struct.StructMall> _MallInfoList;
    private List<socket_struct.StructItemCount> _ItemCountNum;
    private List<socket_struct.StructLand> _GardenTypeList;
    private int _CurAchievementType;
    private int _AppleTreeExploitDayCount;
    private int _AppleTreeMoneyDayCount;
    private int _MaxAppleTreeDayCount;
    public List<int> LimitActivityList = new List<int>();
    public List<socket_struct.StructCount> _HeroCopyCountInfoList = new List<socket_struct.StructCount>();
    /// <summary>
    /// Counter caches updated in place by the count update methods; lookups return -1 for keys not
    /// present, and MonitorResetDayCount_bw replaces the day list outright.
    /// </summary>
    public List<socket_struct.StructCount> _DataCountList = new List<socket_struct.StructCount>();
    public List<socket_struct.StructDayCount> _DayCountInfoList = new List<socket_struct.StructDayCount>();
    // 服务器
    public string _OtherServerID = string.Empty;
    // token
    public string _TokenStr = string.Empty;
    // ID
    public long _UserID;
    public int _ServerID;
    #endregion

    #region AUDIO START
    /// <summary>
    /// Static, so one dictionary serves every Game instance; the finalizer clears it and sets it to
    /// null.
    /// </summary>
    public static Dictionary<string, AudioClip> _AudioClipList;
    public static bool _HasLoadedAudioClip = false;
    #endregion

    #region Monitor_Message
    /// <summary>
    /// Zero means no offline experience is waiting to be shown.
    /// </summary>
    public long _OfflineExpToShow;
    #endregion

    #region LAMP
    /// <summary>
    /// Static and created once; ClearLocalData_bw calls Reset on it rather than creating a new one.
    /// </summary>
    private static CLamp _LampMgr = new CLamp();
    #endregion


    /// <summary>
    /// 所要跳转的场景
    /// </summary>
    private string _FollowingScene;
    private TowerManager_bw _TowerUpMgr;
    private GlyphsManager_bw _GlyphsMgr;
    private GemManager_bw _JewelMgr;
    private DragPearlManager_bw _DragonMgr;
    private AlchemyManger_bw _AngelMgr;
    private AttManager_bw _AttrMgr;
    private GBullManager_bw _GBullMgr;
    private GBNewActivity_bw _GBNewAcyMgr;
    private InforManager_bw _InforMgr;
    private GardenManager _GardenMgr;
    private PetanimalManager _PetanimalMgr;

    private ChatSpeed _ChatSpeed;

    /// <summary>
    /// Filled lazily by MultiplePVE from the PVEMore scene object.
    /// </summary>
    private PVEMoreMgr_bw _MultiplePveMgr;
    public static int _NPCShopType = 0;

    public static int _NetRoleHideStatus = 0;

    public static Vector3 _RolePos;

    private PlayerSkillMgr_bw _RoleSkillList;
    private BattleProperties_bw _CurSceneAttr;
    private BattleSystemManager _BattleSysMgr;
    private SystemCD2 _CoolDownMgr;
    private BattlePlayerData_bw _RoleBattleData;

    private socket_struct.StructRoleInfo _CurRoleInfo;
    private List<socket_struct.StructRoleSchema> _RoleDataList;

    private ClientStockTake_bw _StockTake;
    private ClientItemPublican _ItemDataList;
    #region 声音相关数据
    /// <summary>
    /// When true, a lost connection still clears data but skips NetDisconnectEvt and the switch to
    /// GC_Reconecttion.
    /// </summary>
    public static bool _IsLoginOtherPlace = false;
    /// <summary>
    /// _StopPlayMovie cancels the next battle-scene movie once; LoadSceneLevelAsync_bw clears both
    /// flags when it does.
    /// </summary>
    public static bool _StopPlayMovie = false;
    public static bool _NeedToPlayMovie = false;
    public static bool _IsDownLoadResourceInBack = false;
    public static bool _IsWholeClientVersion = false;
    public static bool _HasGodFriendList = false;
    #endregion
    public static int _ShakeStatus = 0;
    public static float _SoundVolume = 1.0f;
    public static int _VisibleRoleNum = 20;
    public static int OnlineCurActType = -1;
    public static int OnlineCurActReward = 0;
    public static int CheckFirstCharge = 1;
    public static int GetFirstChargeReward = 1;
    /// <summary>
    /// Set back to true by ClearLocalData_bw.
    /// </summary>
    public static bool ShowOnlineHangInfo = true;
    #region GameMgr
    /// <summary>
    /// Created with the instance and not replaced by ClearLocalData_bw, which only calls clear on
    /// the GameBase.
    /// </summary>
    private GameBase _ClientInfo = new GameBase();
    private SocketNetWorkMgr_bw _SocketNetWorkMgr = new SocketNetWorkMgr_bw();
    #endregion

    #region 传送门定义
    public static int _DesCityTriggerID = -1;
    public static int _DesCityNPCID = -1;
    public static int _DesGameCityID = -1;
    public static int _CurGameCityID = 1;
    #endregion

    /// <summary>
    /// Cleared by ClearLocalData_bw and set up again by InitData_bw and after a lost connection.
    /// </summary>
    private BeginnerGuideMgr _BeginnerGuideMgr = new BeginnerGuideMgr();

    private string _GMChatInfo = string.Empty;
    /// <summary>
    /// Holds ChatCellData entries as object; cleared in place by ClearLocalData_bw.
    /// </summary>
    private ArrayList _ChatContentList = new ArrayList();

    #region Login等游戏信息
    public static string _AccessToken = null;
    public static string _ServerConnId = null;
    public static string _SecretKey = null;
    public static int _payMoney = -1;
    public static string _uId = null;
    public static string _ckPhoneNum = null;
    #endregion
    #region 好友系统业务类
    /// <summary>
    /// 好友系统业务类
    /// </summary>
    public FriendManager_bw _FriendMgr = new FriendManager_bw();
    #endregion
    #region 客户端好友信息
    /// <summary>
    /// 客户端好友信息
    /// </summary>
    private socket_struct.S2CStructFriendList _FriendInfoList = new socket_struct.S2CStructFriendList();
    #endregion

    #region 玩家信息
    /// <summary>
    /// 游戏的大厅玩家列表
    /// </summary>
    private List<socket_struct.StructPlayerInfo> _NetPlayerList = new List<socket_struct.StructPlayerInfo>();
    /// <summary>
    /// 主动查看的玩家信息列表
    /// </summary>
    private List<socket_struct.StructPlayerInfo> _PlayerInfoList = new List<socket_struct.StructPlayerInfo>();
    #endregion

    #region  助手系统业务类
    /// <summary>
    /// 助手系统业务类
    /// </summary>
    private AssistantManager _AssistantMgr = new AssistantManager();
    #endregion

    #region 公会系统业务类
    /// <summary>
    /// 公会系统业务类
    /// </summary>
    private TradeUnion_bw _TradeUnionMgr = new TradeUnion_bw();
    #endregion
    #region 排行榜系统业务类
    /// <summary>
    /// 排行榜系统业务类
    /// </summary>
    private ChartsMgr_bw _ChartsMgr = new ChartsMgr_bw();
    #endregion

    #region PVAI-Revenge业务类
    /// <summary>
    /// PVAI复仇系统业务类
    /// </summary>
    private RevengeMgr _RevengeMgr = new RevengeMgr();
    #endregion

    #region 商城促销人员活动业务
    /// <summary>
    /// Created once with the singleton; ClearLocalData_bw clears this and the PvP, VIP, quest and
    /// billboard managers in place, while the egg and timed-item managers are left untouched.
    /// </summary>
    private MallPromotionMgr _PromotionMgr = new MallPromotionMgr();
    #endregion
    #region PK相关
    private BattleVSPlayer_bw _BattleVSPlayer = new BattleVSPlayer_bw();
    #endregion
    #region VIP业务类
    private VipManager_bw _VIPMgr = new VipManager_bw();
    #endregion
    #region 任务系统业务类
    private GameQuestManager_bw _QuestMgr = new GameQuestManager_bw();
    #endregion
    #region EggManager
    EggLogicManager _eggMgr = new EggLogicManager();
    #endregion
    private ItemDestroyTimeMgr _timeItemMgr = new ItemDestroyTimeMgr();
    #region Version Ctrl
    /// <summary>
    /// No initializer; set through LocalGameVersion.
    /// </summary>
    private VersionManager_bw _VersionMgr;
    #endregion

    #region 广告公告相关
    BillboardManager _BillboardMgr = new BillboardManager();
    #endregion
}
