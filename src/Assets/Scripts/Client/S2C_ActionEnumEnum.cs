/// <summary>
/// Holds named integer ids as public static readonly fields, with no methods and no instance state.
/// The ids fall into two ranges: the C2C_ names run from 1000 to 1028, and the S2C_ names start at
/// 10000. Above 10100 the S2C_ names are grouped by hundreds, and each group numbers its entries
/// from 01 (10101, 10201, and so on up to 12801). MAX is 12802, one above the largest id. Because
/// the fields are readonly rather than const, callers read each value at run time, and C# does not
/// accept them as switch case labels.
/// </summary>
public class S2C_ActionEnumEnum
{
	/// <summary>
	/// The C2C_ range starts here. All of its values sit below 10000, so they cannot clash with any
	/// S2C_ value while new C2C_ ids stay under that bound. Nothing in the class stops two names
	/// from sharing a value, so uniqueness has to be kept by hand.
	/// </summary>
	public static readonly int C2C_WALK_TRANSMIT = 1000;


	public static readonly int C2C_WALK_STOP_TRANSMIT = 1001;


	public static readonly int C2C_ATTACK_BEGIN_TRANSMIT = 1002;


	public static readonly int C2C_BE_ATTACKED_TRANSMIT = 1003;


	public static readonly int C2C_BE_ATTACKED_COLOR_TRANSMIT = 1004;


	public static readonly int C2C_BE_ATTACKED_MOVE_TRANSMIT = 1005;


	public static readonly int C2C_BE_ATTACKED_FLY_TRANSMIT = 1006;


	/// <summary>
	/// The C2C_ ids run consecutively from 1000 up to this 1007 and on to 1024, one per name in
	/// declaration order.
	/// </summary>
	public static readonly int C2C_SKILL_START_TRANSMIT = 1007;


	public static readonly int C2C_ATTACK_STOP_POSITION_TRANSMIT = 1008;


	public static readonly int C2C_DEATH_TRANSMIT = 1009;


	public static readonly int C2C_BULLET_CLEAR_TRANSMIT = 1010;


	public static readonly int C2C_SKILL_WALK_TRANSMIT = 1011;


	public static readonly int C2C_SKILL_WALK_STOP_TRANSMIT = 1012;


	public static readonly int C2C_INTERIM_TRANSMIT = 1013;


	public static readonly int C2C_ROLE_RELIVE = 1014;


	public static readonly int C2C_PLAY_EFFECT = 1015;


	public static readonly int C2C_UNDER_ATTACK_FLY_MOVE_TRANSMIT = 1016;


	public static readonly int C2C_PVE_LOAD_COPY_CONFIG_TRANSMIT = 1017;


	public static readonly int C2C_PVE_ADD_MONSTER_TRANSMIT = 1018;


	public static readonly int C2C_PVE_BEFORE_INIT_TRANSMIT = 1019;


	public static readonly int C2C_PVE_GO_TRANSMIT = 1020;


	public static readonly int C2C_PVE_CROSS_TRANSMIT = 1021;


	public static readonly int C2C_PVE_PLAYER_DEAD_TRANSMIT = 1022;


	public static readonly int C2C_PVE_GAME_INIT_COPY_TRANSMIT = 1023;


	public static readonly int C2C_PVE_CLEAR_CROSS_TRANSMIT = 1024;


	/// <summary>
	/// The sequence jumps from 1024 straight to 1026. No name here uses 1025, so a new C2C_ id
	/// could take 1025 or continue after 1028 without clashing.
	/// </summary>
	public static readonly int C2C_PVE_GAME_SET_LEFT_TRANSMIT = 1026;


	public static readonly int C2C_PVE_GAME_POSITION_TRANSMIT = 1027;


	/// <summary>
	/// This is the last C2C_ id, 1028. The next value in the class, 10000, begins the S2C_ range.
	/// </summary>
	public static readonly int C2C_BUFFERS_TRANSMIT = 1028;


	/// <summary>
	/// This 10000 stands alone, below the first numbered block at 10101. It does not follow the
	/// hundreds pattern the later ids use.
	/// </summary>
	public static readonly int S2C_GM_COMMAND_RESP = 10000;


	/// <summary>
	/// The 101xx block starts here and runs from 10101 to 10122 with no gaps. It covers the
	/// REGISTER, LOGIN, AUTH, SESSION and PING names, among others.
	/// </summary>
	public static readonly int S2C_REGISTER_RESP = 10101;


	public static readonly int S2C_LOGIN_RESP = 10102;


	public static readonly int S2C_GET_LOGIN_SERVER_RESP = 10103;


	public static readonly int S2C_AUTH_RESP = 10104;


	public static readonly int S2C_SESSION_CREATED = 10105;


	public static readonly int S2C_ERR_CODE = 10106;


	public static readonly int S2C_ROLE_CREATE_RESP = 10107;


	public static readonly int S2C_ROLE_DELETE_RESP = 10108;


	public static readonly int S2C_ROLE_LOGOUT_RESP = 10109;


	public static readonly int S2C_ENTER_GAME_RESP = 10110;


	public static readonly int S2C_GAIN_SERVER_TIME_RESP = 10111;


	public static readonly int S2C_PING_VALUE_RESP = 10112;


	public static readonly int S2C_PING_ALIVE = 10113;


	public static readonly int S2C_TALK_MESSAGE_RESP = 10114;


	public static readonly int S2C_MARQUEE_RESP = 10115;


	public static readonly int S2C_NOTICE_RESP = 10116;


	public static readonly int S2C_SERVER_WILL_SHUTDOWN_RESP = 10117;


	public static readonly int S2C_TOTAL_CHARGE_RESP = 10118;


	public static readonly int S2C_NOTICE_SERVER_CONN_ID = 10119;


	public static readonly int S2C_ORDER_ID_RESP = 10120;


	public static readonly int S2C_SEND_CONSUME_TO_CLIENT = 10121;


	public static readonly int S2C_SEND_NOTICE = 10122;


	/// <summary>
	/// The 102xx block runs from 10201 to 10236 without gaps, which makes it 36 entries, the
	/// longest block in the class. A new entry here would take 10237, still well below the next
	/// block at 10301.
	/// </summary>
	public static readonly int S2C_TOWN_ENTER_RESP = 10201;


	public static readonly int S2C_TOWN_ENTER_NOTIFY_RESP = 10202;


	public static readonly int S2C_SKILLS_RESP = 10203;


	public static readonly int S2C_SKILL_LEVEL_UP_RESP = 10204;


	public static readonly int S2C_ENERGY_RESP = 10205;


	public static readonly int S2C_MONEY_RESP = 10206;


	public static readonly int S2C_EXP_RESP = 10207;


	public static readonly int S2C_LEVEL_RESP = 10208;


	public static readonly int S2C_CRYSTAL_RESP = 10209;


	public static readonly int S2C_TICKET_RESP = 10210;


	public static readonly int S2C_EXPLOIT_RESP = 10211;


	public static readonly int S2C_FINESTONE_RESP = 10212;


	public static readonly int S2C_ROLE_TRAINING_RESP = 10213;


	public static readonly int S2C_ROLE_TRAINING_SAVE_RESP = 10214;


	public static readonly int S2C_ITEM_CREATE_RESP = 10215;


	public static readonly int S2C_ITEM_SET_RESP = 10216;


	public static readonly int S2C_ITEM_UPDATE_NUMNER_RESP = 10217;


	public static readonly int S2C_ITEM_DESTROY_RESP = 10218;


	public static readonly int S2C_CD_RESP = 10219;


	public static readonly int S2C_ITEM_UPDATE_DATA_RESP = 10220;


	public static readonly int S2C_ADD_MAIN_BAG_SIZE_RESP = 10221;


	public static readonly int S2C_ITEM_GIFT_COUNT_RESP = 10222;


	public static readonly int S2C_CHAPTER_REWARD_RESP = 10223;


	public static readonly int S2C_CHAPTER_REWARD_NOTIFY_RESP = 10224;


	public static readonly int S2C_ROLE_FIGHT_ATTR_RESP = 10225;


	public static readonly int S2C_SKILL_PUT_ON_RESP = 10226;


	public static readonly int S2C_SKILL_PUT_OFF_RESP = 10227;


	public static readonly int S2C_VIP_RESP = 10228;


	public static readonly int S2C_OFFLINE_EXP_RESP = 10229;


	public static readonly int S2C_DAILY_COUNT_RESP = 10230;


	public static readonly int S2C_DAILY_DATA_RESET_RESP = 10231;


	public static readonly int S2C_DATA_COUNT_RESP = 10232;


	public static readonly int S2C_HONOR_RESP = 10233;


	public static readonly int S2C_LIFESTONE_CHIP_RESP = 10234;


	public static readonly int S2C_FIRST_CHARGE_RETURN_TICKET_RESP = 10235;


	public static readonly int S2C_ITEM_DESTROY_NOTICE = 10236;


	/// <summary>
	/// The 103xx block holds the LIFESTONE and ADD_LIFESTONE_BAG_SIZE names, from 10301 to 10309.
	/// </summary>
	public static readonly int S2C_LIFESTONE_RESP = 10301;


	public static readonly int S2C_LIFESTONE_OPEN_EQUIP_SIZE_RESP = 10302;


	public static readonly int S2C_LIFESTONE_PUT_ON_RESP = 10303;


	public static readonly int S2C_LIFESTONE_BATCH_REFINE_RESP = 10304;


	public static readonly int S2C_LIFESTONE_SELL_RESP = 10305;


	public static readonly int S2C_LIFESTONE_PICK_UP_RESP = 10306;


	public static readonly int S2C_LIFESTONE_MIX_RESP = 10307;


	public static readonly int S2C_ADD_LIFESTONE_BAG_SIZE_RESP = 10308;


	public static readonly int S2C_LIFESTONE_BUY_STONE_RESP = 10309;


	/// <summary>
	/// The 104xx block, 10401 to 10409, mixes two families of names. DRAGON_BALL takes 10401 and
	/// 10402, and the TOWN_ names take 10403 onward.
	/// </summary>
	public static readonly int S2C_DRAGON_BALL_GET_RESP = 10401;


	public static readonly int S2C_DRAGON_BALL_LIGHT_RESP = 10402;


	public static readonly int S2C_TOWN_DISPLAY_RESP = 10403;


	public static readonly int S2C_TOWN_HIDDEN_RESP = 10404;


	public static readonly int S2C_TOWN_QUIT_NOTIFY_RESP = 10405;


	public static readonly int S2C_TOWN_MOVE_NOTIFY_RESP = 10406;


	public static readonly int S2C_TOWN_EQUIP_NOTIFY_RESP = 10407;


	public static readonly int S2C_TOWN_ROLE_TITLE_RESP = 10408;


	public static readonly int S2C_TOWN_ROLE_LEVELUP_RESP = 10409;


	/// <summary>
	/// The 105xx block has only three entries, 10501 to 10503.
	/// </summary>
	public static readonly int S2C_GOLD_APPLE_MONEY_RESP = 10501;


	public static readonly int S2C_GOLD_APPLE_EXPLOIT_RESP = 10502;


	public static readonly int S2C_GET_DAILY_REWARD_RESP = 10503;


	/// <summary>
	/// The 106xx block holds the COPY_ names from 10601 to 10611. This includes the COPY_AFK run
	/// from 10604 to 10609.
	/// </summary>
	public static readonly int S2C_COPY_ENTER_RESP = 10601;


	public static readonly int S2C_COPY_OUT_RESP = 10602;


	public static readonly int S2C_COPY_RELIVE = 10603;


	public static readonly int S2C_COPY_AFK_BEGIN_RESP = 10604;


	public static readonly int S2C_COPY_AFK_CALL_RESULT_RESP = 10605;


	public static readonly int S2C_COPY_AFK_CANCEL_RESP = 10606;


	public static readonly int S2C_COPY_AFK_SPEED_UP_RESP = 10607;


	public static readonly int S2C_COPY_AFK_OFFLINE_RESULT_RESP = 10608;


	public static readonly int S2C_COPY_AFK_LAST_CHECK_RESP = 10609;


	public static readonly int S2C_COPY_DAILY_COUNT = 10610;


	public static readonly int S2C_BUY_COPY_DAILY_COUNT = 10611;


	/// <summary>
	/// The 107xx block holds the MISSION_ names from 10701 to 10708.
	/// </summary>
	public static readonly int S2C_MISSION_GET_RESP = 10701;


	public static readonly int S2C_MISSION_DELIVER_RESP = 10702;


	public static readonly int S2C_MISSION_DELIVER_DAILY_RESP = 10703;


	public static readonly int S2C_MISSION_INIT_DAILY_RESP = 10704;


	public static readonly int S2C_MISSION_REQUIRE = 10705;


	public static readonly int S2C_MISSION_STATE = 10706;


	public static readonly int S2C_MISSION_DAILY_GIVE_UP = 10707;


	public static readonly int S2C_MISSION_DAILY_UP_STAR = 10708;


	/// <summary>
	/// The 108xx block holds the GEM_ names, 10801 to 10805. It includes ADD_GEM_BAG_SIZE, which
	/// follows the same ADD_..._BAG_SIZE naming as 10221 and 10308.
	/// </summary>
	public static readonly int S2C_GEM_COMBINE_RESP = 10801;


	public static readonly int S2C_ADD_GEM_BAG_SIZE_RESP = 10802;


	public static readonly int S2C_GEM_FILL_RESP = 10803;


	public static readonly int S2C_GEM_TAKE_DOWN_RESP = 10804;


	public static readonly int S2C_GEM_OPEN_HOLE_RESP = 10805;


	/// <summary>
	/// The 109xx block holds the GLYPHS_ names, 10901 to 10907.
	/// </summary>
	public static readonly int S2C_GLYPHS_STONE_RESP = 10901;


	public static readonly int S2C_GLYPHS_OPEN_SIZE_RESP = 10902;


	public static readonly int S2C_GLYPHS_FILL_RESP = 10903;


	public static readonly int S2C_GLYPHS_UNLOAD = 10904;


	public static readonly int S2C_GLYPHS_ACTIVE_ATTR = 10905;


	public static readonly int S2C_GLYPHS_LOCK_ATTR = 10906;


	public static readonly int S2C_GLYPHS_REFRESH_ATTR = 10907;


	/// <summary>
	/// The 110xx block runs from 11001 to 11011. It is mostly FRIEND_ names, but COMMON_REWARD
	/// names occupy 11004 and 11005 in the middle of it.
	/// </summary>
	public static readonly int S2C_FRIEND_ADD_RESP = 11001;


	public static readonly int S2C_FRIEND_REMOVE_RESP = 11002;


	public static readonly int S2C_FRIEND_LIST_RESP = 11003;


	public static readonly int S2C_COMMON_REWARD_LOGIN_RESP = 11004;


	public static readonly int S2C_COMMON_REWARD_VIP_RESP = 11005;


	public static readonly int S2C_FRIEND_ADD_NAME_RESP = 11006;


	public static readonly int S2C_FRIEND_EQUIP_LIST_RESP = 11007;


	public static readonly int S2C_FRIEND_ONLINE_STATE_RESP = 11008;


	public static readonly int S2C_FRIEND_APPLY_FRIEND_RESP = 11009;


	public static readonly int S2C_FRIEND_APPLY_SUCCESS_RESP = 11010;


	public static readonly int S2C_FRIEND_DELETE_SUCCESS_RESP = 11011;


	/// <summary>
	/// The 111xx block runs from 11101 to 11119. It opens with BATTLEROOM_BROADCAST, and the PVP_
	/// names follow.
	/// </summary>
	public static readonly int S2C_BATTLEROOM_BROADCAST = 11101;


	public static readonly int S2C_PVP_ROOM_LIST_RESP = 11102;


	public static readonly int S2C_PVP_OPEN_ROOM_RESP = 11103;


	public static readonly int S2C_PVP_ENTER_ROOM_RESP = 11104;


	public static readonly int S2C_PVP_OUT_ROOM_RESP = 11105;


	public static readonly int S2C_PVP_KICK_ROLE_RESP = 11106;


	public static readonly int S2C_PVP_MOVE_PLACE_RESP = 11107;


	public static readonly int S2C_PVP_DO_READYED_RESP = 11108;


	public static readonly int S2C_PVP_DO_UNREADYED_RESP = 11109;


	public static readonly int S2C_PVP_BEGIN_PK_RESP = 11110;


	public static readonly int S2C_PVP_LOAD_GAME_RESP = 11111;


	public static readonly int S2C_PVP_CANCEL_GAME_RESP = 11112;


	public static readonly int S2C_PVP_ROOM_PVP_GAME_END_RESP = 11113;


	public static readonly int S2C_PVP_ROLE_DEAD_RESP = 11114;


	public static readonly int S2C_PVP_QUICK_ENTER_ROOM_RESP = 11115;


	public static readonly int S2C_PVP_ROLE_REWARD_RESP = 11116;


	public static readonly int S2C_PVP_BUY_DAILY_COUNT_RESP = 11117;


	public static readonly int S2C_PVP_TIMEUP_RESULT = 11118;


	public static readonly int S2C_PVP_INFO_RESP = 11119;


	/// <summary>
	/// The 112xx block holds the PVAI_ names from 11201 to 11209. These are distinct from the PVP_
	/// block above and the PVE_ block below.
	/// </summary>
	public static readonly int S2C_PVAI_INIT_RESP = 11201;


	public static readonly int S2C_PVAI_LOG_RESP = 11202;


	public static readonly int S2C_PVAI_END_RESP = 11203;


	public static readonly int S2C_PVAI_GET_RANK_REWARDS_RESP = 11204;


	public static readonly int S2C_PVAI_BUY_DAILY_COUNT_RESP = 11205;


	public static readonly int S2C_PVAI_BEGIN_RESP = 11206;


	public static readonly int S2C_PVAI_TIMEUP_RESP = 11207;


	public static readonly int S2C_PVAI_ROLE_RANK = 11208;


	public static readonly int S2C_PVAI_ATTACKER = 11209;


	/// <summary>
	/// The 113xx block holds the S2C_PVE_ names, 11301 to 11314. They share the PVE wording with
	/// the C2C_PVE_ ids at 1017 to 1027 but sit in a separate numeric range.
	/// </summary>
	public static readonly int S2C_PVE_GET_ROOM_LIST_RESP = 11301;


	public static readonly int S2C_PVE_ENTER_ROOM_RESP = 11302;


	public static readonly int S2C_PVE_ENTER_ROOM_SEAT_RESP = 11303;


	public static readonly int S2C_PVE_START_GAME_RESP = 11304;


	public static readonly int S2C_PVE_GAME_LOAD_RESP = 11305;


	public static readonly int S2C_PVE_CREATE_ROOM_RESP = 11306;


	public static readonly int S2C_PVE_LEAVE_ROOM_RESP = 11307;


	public static readonly int S2C_PVE_CLOSE_ROOM_RESP = 11308;


	public static readonly int S2C_PVE_OPERATE_ROOM_PLACE_RESP = 11309;


	public static readonly int S2C_PVE_GAME_COPY_MAIN_AI_RESP = 11310;


	public static readonly int S2C_PVE_GAME_END_RESP = 11311;


	public static readonly int S2C_PVE_GAME_COPY_ORDER_RESP = 11312;


	public static readonly int S2C_PVE_PLAYER_DEAD_RESP = 11313;


	public static readonly int S2C_PVE_CANCEL_GAME_RESP = 11314;


	/// <summary>
	/// The 114xx block holds the TRADEUNION_ names, 11401 to 11415.
	/// </summary>
	public static readonly int S2C_TRADEUNION_CREATE_RESP = 11401;


	public static readonly int S2C_TRADEUNION_INIT_RESP = 11402;


	public static readonly int S2C_TRADEUNION_INFO_RESP = 11403;


	public static readonly int S2C_TRADEUNION_DISMISS_SUCCESS_RESP = 11404;


	public static readonly int S2C_TRADEUNION_APPLY_SUCCESS_RESP = 11405;


	public static readonly int S2C_TRADEUNION_QUIT_SUCCESS_RESP = 11406;


	public static readonly int S2C_TRADEUNION_INVITE_RESP = 11407;


	public static readonly int S2C_TRADEUNION_INVITE_ACCEPT_SUCCESS_RESP = 11408;


	public static readonly int S2C_TRADEUNION_KICK_SUCCESS_RESP = 11409;


	public static readonly int S2C_TRADEUNION_UPDATE_NOTICE_SUCCESS_RESP = 11410;


	public static readonly int S2C_TRADEUNION_EXAMINE_APPLY_SUCCESS_RESP = 11411;


	public static readonly int S2C_TRADEUNION_APPLY_LIST = 11412;


	public static readonly int S2C_TRADEUNION_INVITE_REFUSE_RESP = 11413;


	public static readonly int S2C_TRADEUNION_APPLY_REFUSE_RESP = 11414;


	public static readonly int S2C_TRADEUNION_BUFF_LIMIT_RESP = 11415;


	/// <summary>
	/// The 115xx block runs from 11501 to 11506. MALL names take 11501 and 11502, and ONLINE_AFK
	/// names take the rest.
	/// </summary>
	public static readonly int S2C_MALL_LIST_RESP = 11501;


	public static readonly int S2C_MALL_RESULT_RESP = 11502;


	public static readonly int S2C_ONLINE_AFK_BEGIN_RESP = 11503;


	public static readonly int S2C_ONLINE_AFK_END_RESP = 11504;


	public static readonly int S2C_ONLINE_AFK_EXP_RESP = 11505;


	public static readonly int S2C_ONLINE_AFK_OFFLINE_EXP_RESP = 11506;


	/// <summary>
	/// The 116xx block holds the three ASSISTANT_ names, 11601 to 11603.
	/// </summary>
	public static readonly int S2C_ASSISTANT_ALL_RESP = 11601;


	public static readonly int S2C_ASSISTANT_TYPE_RESP = 11602;


	public static readonly int S2C_ASSISTANT_REWARD_RESP = 11603;


	/// <summary>
	/// The 117xx block holds the TOWER_ names, 11701 to 11706.
	/// </summary>
	public static readonly int S2C_TOWER_INFO_RESP = 11701;


	public static readonly int S2C_TOWER_AFK_REWARD_RESP = 11702;


	public static readonly int S2C_TOWER_REFRESH_RESP = 11703;


	public static readonly int S2C_TOWER_ENTER_COPY_RESP = 11704;


	public static readonly int S2C_TOWER_OUT_COPY_RESP = 11705;


	public static readonly int S2C_TOWER_BUY_DAILY_COUNT = 11706;


	/// <summary>
	/// The 118xx block holds the GODLAMP_ names, 11801 to 11809.
	/// </summary>
	public static readonly int S2C_GODLAMP_CALL_FRIENDS_RESP = 11801;


	public static readonly int S2C_GODLAMP_BLESS_RESP = 11802;


	public static readonly int S2C_GODLAMP_VOW_RESP = 11803;


	public static readonly int S2C_GODLAMP_GET_MONEY_RESP = 11804;


	public static readonly int S2C_GODLAMP_CALL_FRIENDS_CD_RESP = 11805;


	public static readonly int S2C_GODLAMP_BE_BLESSED = 11806;


	public static readonly int S2C_GODLAMP_INFO_RESP = 11807;


	public static readonly int S2C_GODLAMP_REWARD_RESP = 11808;


	public static readonly int S2C_GODLAMP_RESET_RESP = 11809;


	/// <summary>
	/// The 119xx block holds the GARDEN_ names, 11901 to 11908.
	/// </summary>
	public static readonly int S2C_GARDEN_SHOW_RESP = 11901;


	public static readonly int S2C_GARDEN_UP_LAND_RESP = 11902;


	public static readonly int S2C_GARDEN_BUY_SEED_RESP = 11903;


	public static readonly int S2C_GARDEN_REFRESH_SEED_RESP = 11904;


	public static readonly int S2C_GARDEN_REFRESH_FULL_RESP = 11905;


	public static readonly int S2C_GARDEN_GROW_RESP = 11906;


	public static readonly int S2C_GARDEN_HARVEST_RESP = 11907;


	public static readonly int S2C_GARDEN_RESET_LAND_CD_RESP = 11908;


	/// <summary>
	/// The 120xx block has three LIMIT_ACTIVITY entries, 12001 to 12003.
	/// </summary>
	public static readonly int S2C_LIMIT_ACTIVITY_BEGIN = 12001;


	public static readonly int S2C_LIMIT_ACTIVITY_END = 12002;


	public static readonly int S2C_LIMIT_ACTIVITY_LOGIN = 12003;


	/// <summary>
	/// The 121xx block has a single entry, 12101.
	/// </summary>
	public static readonly int S2C_SERIAL_NO_RESP = 12101;


	/// <summary>
	/// The 122xx block is split into sub-runs rather than one consecutive sequence. The first run
	/// is 12201 to 12204; the others start at 12210 and 12220.
	/// </summary>
	public static readonly int S2C_SYN_SYS_ACTIVITY_RESP = 12201;


	public static readonly int S2C_GET_SYS_ACTIVITY_REWARD_RESP = 12202;


	public static readonly int S2C_NEW_SYS_ACTIVITY_REWARD = 12203;


	public static readonly int S2C_REMOVE_SYS_ACTIVITY = 12204;


	/// <summary>
	/// This second sub-run of the 122xx block covers 12210 to 12214. The values 12205 to 12209 are
	/// unused, so related ids could be added there without renumbering.
	/// </summary>
	public static readonly int S2C_DAY_ONLINE_ACTIVITY = 12210;


	public static readonly int S2C_DAY_ONLINE_REWARD = 12211;


	public static readonly int S2C_GET_DAY_ONLINE_REWARD = 12212;


	public static readonly int S2C_USER_FIRST_CHARGE_INFO = 12213;


	public static readonly int S2C_GET_USER_FIRST_CHARGE_REWARD = 12214;


	/// <summary>
	/// The third sub-run of the 122xx block covers 12220 to 12222. The values 12215 to 12219 are
	/// free.
	/// </summary>
	public static readonly int S2C_LOAD_MALL_ACTIVITY = 12220;


	public static readonly int S2C_BUY_MALL_ACTIVITY_ITEM = 12221;


	public static readonly int S2C_MALL_ACTIVITY_SHELVES = 12222;


	/// <summary>
	/// The 123xx block has two entries, 12301 and 12302.
	/// </summary>
	public static readonly int S2C_BUG_LIST = 12301;


	public static readonly int S2C_BUG_SINGLE = 12302;


	/// <summary>
	/// The 124xx block holds 12401 and then jumps to 12411 for CHECK_VERSION. The values in between
	/// are unused.
	/// </summary>
	public static readonly int S2C_RANKING = 12401;


	public static readonly int S2C_CHECK_VERSION = 12411;


	/// <summary>
	/// The 125xx block runs from 12501 to 12504. It starts with CONTINUE_LOGIN_ACTIVITY, and the
	/// EGG names follow.
	/// </summary>
	public static readonly int S2C_CONTINUE_LOGIN_ACTIVITY = 12501;


	public static readonly int S2C_KNOCK_EGG_RESP = 12502;


	public static readonly int S2C_KNOCK_EGG_REFRESH = 12503;


	public static readonly int S2C_REFRESH_EGG_RESP = 12504;


	/// <summary>
	/// The 126xx block has a single entry, 12601.
	/// </summary>
	public static readonly int S2C_CHALLENGE_RANK_RESP = 12601;


	/// <summary>
	/// The 127xx block holds the PET_ names, 12701 to 12704.
	/// </summary>
	public static readonly int S2C_PET_INFORMATION_RESP = 12701;


	public static readonly int S2C_PET_EVOLUTION_START_RESP = 12702;


	public static readonly int S2C_PET_EVOLUTION_AUTO_RESP = 12703;


	public static readonly int S2C_PET_EVOLUTION_MATERIAL_RESP = 12704;


	/// <summary>
	/// At 12801, this is the largest id in the class.
	/// </summary>
	public static readonly int S2C_ONLINE_ACTIVITY_NOTICE = 12801;


	/// <summary>
	/// MAX is 12802, which is 12801 plus 1, so it sits above every other value declared here. That
	/// holds only while it is raised along with new ids. For example, adding an id at 12802 would
	/// make that id equal MAX, and any higher id would exceed it.
	/// </summary>
	public static readonly int MAX = 12802;
}
