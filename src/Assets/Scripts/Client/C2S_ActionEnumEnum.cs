/// <summary>
/// 客户端请求的消息Id, 与它的回复(S2C_ActionEnumEnum)同号
/// </summary>
public class C2S_ActionEnumEnum
{
	/// <summary>
	/// These are static readonly, not const, so they cannot be case labels in a switch; compare
	/// with if or map them in a dictionary. Entries are not in numeric order, and no two of them
	/// share a value.
	/// </summary>
	public static readonly int C2S_GET_LOGIN_SERVER_REQ = 10103;


	public static readonly int C2S_AUTH_REQ = 10104;


	public static readonly int C2S_ROLE_LOGOUT_REQ = 10109;


	public static readonly int C2S_ADD_MAIN_BAG_SIZE_REQ = 10221;


	public static readonly int C2S_GAIN_SERVER_TIME_REQ = 10111;


	/// <summary>
	/// The COPY_AFK ids span 10604-10608; OFFLINE_RESULT 10608 is declared here and the other four
	/// near the end of the class.
	/// </summary>
	public static readonly int C2S_COPY_AFK_OFFLINE_RESULT_REQ = 10608;


	/// <summary>
	/// ONLINE_AFK_BEGIN 11503 and END 11504 sit beside MALL_BUY 11502, not in the 106xx range of
	/// the COPY_AFK ids.
	/// </summary>
	public static readonly int C2S_ONLINE_AFK_BEGIN_REQ = 11503;


	public static readonly int C2S_ONLINE_AFK_END_REQ = 11504;


	/// <summary>
	/// The GODLAMP ids in this class are 11801-11804 and INFO 11807, declared in two places.
	/// </summary>
	public static readonly int C2S_GODLAMP_BLESS_REQ = 11802;


	/// <summary>
	/// The PVP ids run 11102-11117. KICK_ROLE 11106 and MOVE_PLACE 11107 fall between OUT_ROOM
	/// 11105 and DO_READYED 11108, which are declared further down.
	/// </summary>
	public static readonly int C2S_PVP_KICK_ROLE_REQ = 11106;


	public static readonly int C2S_PVP_MOVE_PLACE_REQ = 11107;


	/// <summary>
	/// The PVE room ids run 11301-11312 and are split between this run and CLOSE_ROOM 11308,
	/// GAME_END 11311 and GAME_COPY_ORDER 11312 below.
	/// </summary>
	public static readonly int C2S_PVE_GET_ROOM_LIST_REQ = 11301;


	public static readonly int C2S_PVE_ENTER_ROOM_REQ = 11302;


	public static readonly int C2S_PVE_START_GAME_REQ = 11304;


	public static readonly int C2S_PVE_CREATE_ROOM_REQ = 11306;


	public static readonly int C2S_PVE_LEAVE_ROOM_REQ = 11307;


	public static readonly int C2S_PVE_OPERATE_ROOM_PLACE_REQ = 11309;


	/// <summary>
	/// The PVAI ids are INIT 11201, LOG 11202, END 11203, BUY_DAILY_COUNT 11205, BEGIN 11206 and
	/// UNREVENGE 11210, spread across the class.
	/// </summary>
	public static readonly int C2S_PVAI_BEGIN_REQ = 11206;


	public static readonly int C2S_PVAI_UNREVENGE_REQ = 11210;


	/// <summary>
	/// INVITE_ACCEPT 11408 follows the TRADEUNION run 11401-11407 declared later; APPLY_LIST is
	/// 11412.
	/// </summary>
	public static readonly int C2S_TRADEUNION_INVITE_ACCEPT_REQ = 11408;


	public static readonly int C2S_ROLE_FIGHT_ATTR_REQ = 10225;


	public static readonly int C2S_COPY_OUT_REQ = 10602;


	public static readonly int C2S_TOWER_OUT_COPY_REQ = 11705;


	public static readonly int C2S_PVAI_END_REQ = 11203;


	public static readonly int C2S_PVE_CLOSE_ROOM_REQ = 11308;


	public static readonly int C2S_PVE_GAME_END_REQ = 11311;


	public static readonly int C2S_PVE_GAME_COPY_ORDER_REQ = 11312;


	/// <summary>
	/// The two C2C ids are four-digit values, below every five-digit C2S id here, so they cannot
	/// collide with them.
	/// </summary>
	public static readonly int C2C_PVE_BEFORE_INIT_TRANSMIT = 1019;


	public static readonly int C2C_PVE_GAME_SET_LEFT_TRANSMIT = 1026;


	/// <summary>
	/// The item ids share the 102xx range with role ids such as ENERGY_BUY 10205, ROLE_TRAINING
	/// 10213 and ADD_MAIN_BAG_SIZE 10221.
	/// </summary>
	public static readonly int C2S_ITEM_SET_REQ = 10216;


	public static readonly int C2S_ITEM_DESTROY_REQ = 10218;


	public static readonly int C2S_ITEM_SELL_REQ = 10237;


	public static readonly int C2S_ITEM_USE_REQ = 10238;


	public static readonly int C2S_LIFESTONE_PUT_ON_REQ = 10303;


	public static readonly int C2S_LIFESTONE_SELL_REQ = 10305;


	public static readonly int C2S_LIFESTONE_PICK_UP_REQ = 10306;


	public static readonly int C2S_GEM_TAKE_DOWN_REQ = 10804;


	/// <summary>
	/// The GLYPHS ids run 10903-10908; ACTIVE_ATTR through LEGACY (10905-10908) are declared
	/// further down.
	/// </summary>
	public static readonly int C2S_GLYPHS_FILL_REQ = 10903;


	public static readonly int C2S_GLYPHS_UNLOAD_REQ = 10904;


	public static readonly int C2S_PVP_ROOM_LIST_REQ = 11102;


	public static readonly int C2S_PVP_OPEN_ROOM_REQ = 11103;


	public static readonly int C2S_PVP_ENTER_ROOM_REQ = 11104;


	public static readonly int C2S_PVP_OUT_ROOM_REQ = 11105;


	public static readonly int C2S_PVP_DO_READYED_REQ = 11108;


	public static readonly int C2S_PVP_DO_UNREADYED_REQ = 11109;


	public static readonly int C2S_PVP_BEGIN_PK_REQ = 11110;


	public static readonly int C2S_PVP_QUICK_ENTER_ROOM_REQ = 11115;


	public static readonly int C2S_PVP_ROLE_REWARD_REQ = 11116;


	public static readonly int C2S_PVP_BUY_DAILY_COUNT_REQ = 11117;


	public static readonly int C2S_ROLE_TRAINING_REQ = 10213;


	public static readonly int C2S_ROLE_TRAINING_SAVE_REQ = 10214;


	public static readonly int C2S_GLYPHS_ACTIVE_ATTR_REQ = 10905;


	public static readonly int C2S_GLYPHS_LOCK_ATTR_REQ = 10906;


	public static readonly int C2S_GLYPHS_REFRESH_ATTR_REQ = 10907;


	public static readonly int C2S_GLYPHS_LEGACY_REQ = 10908;
	/// <summary>
	/// ORDER_ID 10120 is the highest id in the 101xx range.
	/// </summary>
	public static readonly int C2S_ORDER_ID_REQ = 10120;


	public static readonly int C2S_COMMON_REWARD_VIP_REQ = 11005;


	public static readonly int C2S_MALL_BUY_REQ = 11502;


	public static readonly int C2S_GET_USER_FIRST_CHARGE_REWARD = 12214;


	public static readonly int C2S_BUY_MALL_ACTIVITY_ITEM = 12221;
	/// <summary>
	/// 10000 is the lowest C2S id in the class.
	/// </summary>
	public static readonly int C2S_GM_COMMAND_REQ = 10000;


	public static readonly int C2S_TALK_MESSAGE_REQ = 10114;


	public static readonly int C2S_FRIEND_ADD_REQ = 11001;


	public static readonly int C2S_FRIEND_ADD_NAME_REQ = 11006;
	/// <summary>
	/// 10503 shares the 105xx range with GOLD_APPLE_MONEY 10501 and GOLD_APPLE_EXPLOIT 10502.
	/// </summary>
	public static readonly int C2S_GET_DAILY_REWARD_REQ = 10503;


	/// <summary>
	/// The 12xxx ids are SERIAL_NO 12101, SYS_ACTIVITY 12202, DAY_ONLINE 12212, FIRST_CHARGE 12214,
	/// MALL_ACTIVITY 12221, RANKING 12401, the egg ids 12502 and 12504, and PET_EVOLUTION 12702 and
	/// 12703.
	/// </summary>
	public static readonly int C2S_SERIAL_NO_REQ = 12101;


	public static readonly int C2S_GET_DAY_ONLINE_REWARD_REQ = 12212;


	public static readonly int C2S_COMMON_REWARD_LOGIN_REQ = 11004;


	public static readonly int C2S_GET_SYS_ACTIVITY_REWARD_REQ = 12202;


	public static readonly int C2S_KNOCK_EGG_REQ = 12502;


	public static readonly int C2S_REFRESH_EGG_REQ = 12504;


	public static readonly int C2S_GODLAMP_INFO_REQ = 11807;


	public static readonly int C2S_GODLAMP_GET_MONEY_REQ = 11804;


	public static readonly int C2S_GODLAMP_VOW_REQ = 11803;


	public static readonly int C2S_GODLAMP_CALL_FRIENDS_REQ = 11801;


	public static readonly int C2S_RANKING_REQ = 12401;


	public static readonly int C2S_GOLD_APPLE_MONEY_REQ = 10501;


	public static readonly int C2S_GOLD_APPLE_EXPLOIT_REQ = 10502;
	public static readonly int C2S_COPY_AFK_BEGIN_REQ = 10604;


	public static readonly int C2S_COPY_AFK_CALL_RESULT_REQ = 10605;


	public static readonly int C2S_COPY_AFK_CANCEL_REQ = 10606;


	public static readonly int C2S_COPY_AFK_SPEED_UP_REQ = 10607;


	public static readonly int C2S_ADD_GEM_BAG_SIZE_REQ = 10802;


	public static readonly int C2S_ITEM_ARRANGE_REQ = 10239;
	/// <summary>
	/// The account and role ids fill 10101-10111: REGISTER, LOGIN, ROLE_CREATE, ROLE_DELETE and
	/// ENTER_GAME here, and GET_LOGIN_SERVER, AUTH, ROLE_LOGOUT and GAIN_SERVER_TIME near the top.
	/// </summary>
	public static readonly int C2S_REGISTER_REQ = 10101;


	public static readonly int C2S_LOGIN_REQ = 10102;


	public static readonly int C2S_ROLE_CREATE_REQ = 10107;


	public static readonly int C2S_ROLE_DELETE_REQ = 10108;


	public static readonly int C2S_ENTER_GAME_REQ = 10110;


	public static readonly int C2S_FRIEND_REMOVE_REQ = 11002;


	public static readonly int C2S_FRIEND_LIST_REQ = 11003;


	public static readonly int C2S_FRIEND_EQUIP_LIST_REQ = 11007;


	public static readonly int C2S_FRIEND_APPLY_FRIEND_REQ = 11009;
	public static readonly int C2S_TRADEUNION_CREATE_REQ = 11401;


	public static readonly int C2S_TRADEUNION_INIT_REQ = 11402;


	public static readonly int C2S_TRADEUNION_INFO_REQ = 11403;


	public static readonly int C2S_TRADEUNION_DISMISS_REQ = 11404;


	public static readonly int C2S_TRADEUNION_APPLY_REQ = 11405;


	public static readonly int C2S_TRADEUNION_QUIT_REQ = 11406;


	public static readonly int C2S_TRADEUNION_OPERATE_REQ = 11407;


	public static readonly int C2S_TRADEUNION_APPLY_LIST_REQ = 11412;


	/// <summary>
	/// The GARDEN ids fill 11901-11908 without gaps.
	/// </summary>
	public static readonly int C2S_GARDEN_SHOW_REQ = 11901;


	public static readonly int C2S_GARDEN_UP_LAND_REQ = 11902;


	public static readonly int C2S_GARDEN_BUY_SEED_REQ = 11903;


	public static readonly int C2S_GARDEN_REFRESH_SEED_REQ = 11904;


	public static readonly int C2S_GARDEN_REFRESH_FULL_REQ = 11905;


	public static readonly int C2S_GARDEN_GROW_REQ = 11906;


	public static readonly int C2S_GARDEN_HARVEST_REQ = 11907;


	public static readonly int C2S_GARDEN_RESET_LAND_CD_REQ = 11908;


	public static readonly int C2S_PET_EVOLUTION_START_REQ = 12702;


	public static readonly int C2S_PET_EVOLUTION_AUTO_REQ = 12703;


	public static readonly int C2S_PVAI_INIT_REQ = 11201;


	public static readonly int C2S_PVAI_LOG_REQ = 11202;


	public static readonly int C2S_PVAI_BUY_DAILY_COUNT_REQ = 11205;
	/// <summary>
	/// The daily mission ids are 10703, 10704, 10707 and 10708.
	/// </summary>
	public static readonly int C2S_MISSION_DELIVER_DAILY_REQ = 10703;


	public static readonly int C2S_MISSION_INIT_DAILY_REQ = 10704;


	public static readonly int C2S_MISSION_DAILY_GIVE_UP_REQ = 10707;


	public static readonly int C2S_MISSION_DAILY_UP_STAR_REQ = 10708;


	public static readonly int C2S_ENERGY_BUY_REQ = 10205;


	public static readonly int C2S_CHAPTER_REWARD_REQ = 10223;


	public static readonly int C2S_COPY_ENTER_REQ = 10601;


	/// <summary>
	/// Pairs with COPY_ENTER 10601 and COPY_OUT 10602; 10611 is the highest 106xx id in the class.
	/// </summary>
	public static readonly int C2S_BUY_COPY_DAILY_COUNT_REQ = 10611;
}
