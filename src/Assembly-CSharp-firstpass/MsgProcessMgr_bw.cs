/*
 * Turns incoming server messages, each an integer id with an optional MemoryStream body, into
 * decoded objects and queues them for later dispatch. The constructor fills an array indexed by
 * message id with parse delegates. PushMsg looks up the delegate for the id and decodes the body
 * through it, or copies the raw bytes when no delegate is registered. It then wraps the result in
 * a Message_bw and enqueues it. MsgProcess drains the queue through PopMessage and hands each
 * message to one GameProcessMsg instance. The queue is the state shared by the pushing and
 * processing sides, and every touch of it happens under a lock on the queue object.
 */
using System.Collections.Generic;

public class MsgProcessMgr_bw
{
	/// <summary>
	/// Parse table indexed directly by message id. A slot holds the delegate that decodes that id's
	/// body, or null when the id has no parser, in which case PushMsg keeps the raw bytes instead.
	/// </summary>
	private ParseMessageHanlder[] _ParseMessageHandles;
	/// <summary>
	/// FIFO of parsed messages waiting for MsgProcess. PushMsg and PopMessage each lock this same
	/// object, so one thread can push while another drains.
	/// </summary>
	private Queue<Message_bw> _messageQueue = new Queue<Message_bw>();
	/// <summary>
	/// Single dispatcher that receives every drained message in queue order; MsgProcess is its only
	/// caller here.
	/// </summary>
	private GameProcessMsg _handle = new GameProcessMsg();

	/// <summary>
	/// Builds the id-to-parser table once per instance. Each line binds one id, and ids never
	/// assigned keep the default null slot, which PushMsg treats as "store the raw bytes".
	/// Assigning the same id twice would keep only the later delegate.
	/// </summary>
	public MsgProcessMgr_bw()
	{
		// Array length is S2C_ActionEnumEnum.MAX, so usable ids run from 0 to MAX - 1. If PushMsg
		// gets a body with an id at or above MAX, the lookup throws IndexOutOfRangeException. An
		// id that large with a null body is queued without any lookup.
		_ParseMessageHandles = new ParseMessageHanlder[S2C_ActionEnumEnum.MAX];
		// Ids with a single-value payload share the generic ParsePBInt, ParsePBLong and
		// ParsePBString decoders. The consumer must know which wrapper (StructInt, StructLong or
		// StructString) each id produces, because MessageBody is only typed as object.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GET_LOGIN_SERVER_RESP] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SESSION_CREATED] = ParsePBLong;
		// This id uses ParsePBLong while the similar PVP buy-count id on the first line uses
		// ParsePBInt, so the two responses reach the consumer as different wrapper types.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVAI_BUY_DAILY_COUNT_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LOGIN_RESP] = ParseS2CLogined;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_AUTH_RESP] = ParseS2CAuth;
		// Role creation yields a full StructRoleSchema, while role deletion on the next line
		// yields only a StructLong.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ROLE_CREATE_RESP] = ParsePBRoleSummary;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ROLE_DELETE_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP] = ParseS2CEnterResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP] = ParseS2CInventoryAddItem;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP] = ParseS2CInventoryDelItem;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP] = ParseS2CInventoryUpdateItemQuantity;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ITEM_SET_RESP] = ParseS2CInventorySetItem;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_CD_RESP] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ITEM_UPDATE_DATA_RESP] = ParseS2CUpdateItemData;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ADD_MAIN_BAG_SIZE_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ADD_GEM_BAG_SIZE_RESP] = ParsePBInt;
		// Exp, level, money and the other currency ids below all decode to StructLong. A handler
		// that switches between them can cast the body the same way.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_EXP_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LEVEL_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MONEY_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP] = ParseS2CChatMessage;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_CRYSTAL_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TICKET_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_HONOR_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_EXPLOIT_RESP] = ParsePBLong;
		// The skill list decodes as S2CStructSkills. The single-skill ParseSkill is shared by
		// level-up here and by the put-on and put-off ids further down.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SKILLS_RESP] = ParseS2CSkills;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SKILL_LEVEL_UP_RESP] = ParseSkill;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP] = ParsePlayerBattleAttr;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GAIN_SERVER_TIME_RESP] = ParseS2CGetServerTimeResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_OUT_RESP] = ParseS2CStructCopyPassed;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_DAILY_COUNT] = ParseS2CSceneDayCount;
		// Three mission responses share ParsePBInt, while daily mission init on the next lines
		// gets its own S2CStructDailyMission decoder.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MISSION_GET_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MISSION_DELIVER_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MISSION_DELIVER_DAILY_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MISSION_INIT_DAILY_RESP] = ParseS2CDailyQuest;
		// Title change, level-up and the town equip notify further down all produce
		// StructPlayerInfo through ParsePlayerAttr.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWN_ROLE_TITLE_RESP] = ParsePlayerAttr;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWN_ROLE_LEVELUP_RESP] = ParsePlayerAttr;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MISSION_REQUIRE] = ParseS2CQuestData;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MISSION_STATE] = ParseS2CQuests;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ERR_CODE] = ParseS2CErrorCode;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_NOTICE_RESP] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PING_VALUE_RESP] = ParseS2CPingTimeResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_OPEN_ROOM_RESP] = ParsePBInt;
		// The PVP room ids below each have a dedicated decoder, except kick, ready, unready and
		// begin, which reuse the generic int and long wrappers.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_QUICK_ENTER_ROOM_RESP] = ParseS2CRoomFastEntered;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_ENTER_ROOM_RESP] = ParseS2CRoomPlayers;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_OUT_ROOM_RESP] = ParseS2CRoomOuted;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_KICK_ROLE_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_BEGIN_PK_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_ROOM_LIST_RESP] = ParseS2CRoomList;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_MOVE_PLACE_RESP] = ParseS2CSeatMoved;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_DO_READYED_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_DO_UNREADYED_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_LOAD_GAME_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_ROLE_DEAD_RESP] = ParseS2CPlayerDead;
		// Cancelling a PVP game and the normal game-end message share ParseS2CRoomPvpGameEnded. A
		// consumer cannot tell them apart by body type, only by message id.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_CANCEL_GAME_RESP] = ParseS2CRoomPvpGameEnded;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_ROOM_PVP_GAME_END_RESP] = ParseS2CRoomPvpGameEnded;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_ROLE_REWARD_RESP] = ParseS2CRoomPvpAwarded;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVAI_INIT_RESP] = ParseS2CArenaOpened;
		// The PVAI begin response and the challenge-rank response further down both decode to
		// S2CStructPlayerAttrs.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVAI_BEGIN_RESP] = ParseS2CPlayerAttrs;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP] = ParseS2CStructPvaiLog;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVAI_END_RESP] = ParseS2CArenaEnded;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVAI_ATTACKER] = ParseS2CArenaAttacker;
		// Training and training save both yield StructRoleTraining.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ROLE_TRAINING_RESP] = ParsePBRoleTrainingValue;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ROLE_TRAINING_SAVE_RESP] = ParsePBRoleTrainingValue;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_RESP] = ParseS2CPowers;
		// Sell and pick-up go through two separately named methods, but both decode the same
		// S2CStructLifeStoneResp type.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_SELL_RESP] = HandlePowSellResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_PICK_UP_RESP] = HandlePowPickUp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_PUT_ON_RESP] = ParseS2CGodPowerEquip;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_MIX_RESP] = ParseS2CGodPowerMergeMessage;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_BATCH_REFINE_RESP] = ParseS2CPowerGenerateBatchResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_OPEN_EQUIP_SIZE_RESP] = ParseS2CGodPowerEquipOpenSize;
		// Every PVE room and game id gets its own decoder. The multi-player end message is bound
		// at the bottom of this constructor.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_GET_ROOM_LIST_RESP] = ParseS2CPveRoomList;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP] = ParseS2CPveCreateRoom;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_RESP] = ParseS2CPveEnterRoom;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_SEAT_RESP] = ParseS2CPveEnterRoomSeat;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_OPERATE_ROOM_PLACE_RESP] = ParseS2CPveOperateRoomSeat;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_START_GAME_RESP] = ParseS2CPveRoomStart;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_GAME_COPY_MAIN_AI_RESP] = ParseS2CPveGameSceneMainAi;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_GAME_COPY_ORDER_RESP] = ParseS2CPveGameCopyOrderResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP] = ParseS2CPvePlayerDead;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_DRAGON_BALL_LIGHT_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FINESTONE_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVP_INFO_RESP] = ParsePBPvpInfo;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ADD_LIFESTONE_BAG_SIZE_RESP] = ParsePBInt;
		// Town enter and the town display response further down share ParseS2CCityEnter and both
		// produce S2CStructTownEnter.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWN_ENTER_RESP] = ParseS2CCityEnter;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWN_ENTER_NOTIFY_RESP] = ParseS2CCityEnterNotify;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWN_QUIT_NOTIFY_RESP] = ParseS2CCityQuitNotify;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWN_MOVE_NOTIFY_RESP] = ParseS2CCityMoveNotify;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWN_EQUIP_NOTIFY_RESP] = ParsePlayerAttr;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWN_DISPLAY_RESP] = ParseS2CCityEnter;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_OFFLINE_EXP_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ENERGY_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_VIP_RESP] = ParseS2CVip;
		// Both golden-apple ids decode through ParseS2CAlchemy into S2CStructGoldenApple.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GOLD_APPLE_MONEY_RESP] = ParseS2CAlchemy;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GOLD_APPLE_EXPLOIT_RESP] = ParseS2CAlchemy;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP] = ParseS2CDailyAwardDraw;
		// All six AFK ids in this run share ParseS2CHang, so each yields S2CStructCopyAfk.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_BEGIN_RESP] = ParseS2CHang;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_CANCEL_RESP] = ParseS2CHang;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_CALL_RESULT_RESP] = ParseS2CHang;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_SPEED_UP_RESP] = ParseS2CHang;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP] = ParseS2CHang;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_OFFLINE_RESULT_RESP] = ParseS2CHang;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_RELIVE] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_DAILY_DATA_RESET_RESP] = ParseS2CDailyDataReset;
		// Counts are split into two decoders: StructCount for general data counts and
		// StructDayCount for daily counts.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP] = ParsePBCount;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_DAILY_COUNT_RESP] = ParsePBDayCount;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MARQUEE_RESP] = ParseS2CSplurge;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GEM_FILL_RESP] = ParseS2CGemEmbed;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GEM_TAKE_DOWN_RESP] = ParseS2CGemUnload;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GEM_OPEN_HOLE_RESP] = ParseS2CGemMakeSlot;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GLYPHS_STONE_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GLYPHS_OPEN_SIZE_RESP] = ParsePBInt;
		// Glyph fill, activate, lock and refresh share ParseS2CRuneSlot (S2CStructGlyphsHole).
		// Unload is the only glyph id with a different body type.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP] = ParseS2CRuneSlot;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GLYPHS_UNLOAD] = ParseS2CRuneUnload;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GLYPHS_ACTIVE_ATTR] = ParseS2CRuneSlot;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GLYPHS_LOCK_ATTR] = ParseS2CRuneSlot;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GLYPHS_REFRESH_ATTR] = ParseS2CRuneSlot;
		// Put-on and put-off reuse ParseSkill together with the skill level-up id bound earlier.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SKILL_PUT_ON_RESP] = ParseSkill;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SKILL_PUT_OFF_RESP] = ParseSkill;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COMMON_REWARD_VIP_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SERVER_WILL_SHUTDOWN_RESP] = ParsePBInt;
		// Friend add and friend apply success share one decoder. Friend remove and delete success
		// both reduce to a StructLong.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FRIEND_ADD_RESP] = ParseS2CFriendApplySuccess;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FRIEND_LIST_RESP] = ParseS2CFriendList;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FRIEND_REMOVE_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FRIEND_APPLY_FRIEND_RESP] = ParseS2CFriendApplyList;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FRIEND_APPLY_SUCCESS_RESP] = ParseS2CFriendApplySuccess;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FRIEND_DELETE_SUCCESS_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FRIEND_EQUIP_LIST_RESP] = ParseS2CFriendEquipInfo;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FRIEND_ONLINE_STATE_RESP] = ParseS2CFriendOnline;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOTAL_CHARGE_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_CREATE_RESP] = ParseS2CCreateTradeUnionResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INIT_RESP] = ParseS2CTradeUnionList;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INFO_RESP] = ParsePBTradeUnion;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_SUCCESS_RESP] = ParseS2CTradeUnionApplySuccess;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_REFUSE_RESP] = ParseS2CTradeUnionDelApplyResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_REFUSE_RESP] = ParseS2CTradeUnionRefuseInvite;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_QUIT_SUCCESS_RESP] = ParseS2CQuitTradeUnion;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_RESP] = ParseS2CInviteTradeUnion;
		// Invite-accept and examine-apply successes both decode as S2CStructTradeUnionExamineResp.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_ACCEPT_SUCCESS_RESP] = ParseS2CTradeUnionExamineResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_KICK_SUCCESS_RESP] = ParseS2CTradeUnionKickRole;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_UPDATE_NOTICE_SUCCESS_RESP] = ParseS2CTradeUnionUpdateNotice;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_EXAMINE_APPLY_SUCCESS_RESP] = ParseS2CTradeUnionExamineResp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_LIST] = ParseS2CTradeUnionApplyList;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_BUFF_LIMIT_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_NOTIFY_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_RESP] = ParseS2CBattleAward;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MALL_LIST_RESP] = ParseS2CMallList;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MALL_RESULT_RESP] = ParseS2CMallResult;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ONLINE_AFK_EXP_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ONLINE_AFK_OFFLINE_EXP_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ASSISTANT_ALL_RESP] = ParsePBAssistantAttr;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ASSISTANT_TYPE_RESP] = ParsePBAssistant;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ASSISTANT_REWARD_RESP] = ParseS2CAssistantAward;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWER_INFO_RESP] = ParseS2CTowerInfo;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWER_OUT_COPY_RESP] = ParseS2CTowerPassed;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ITEM_GIFT_COUNT_RESP] = ParseS2CItemCount;
		// The vow and reward responses of the god lamp share ParseS2CGodLampAwards, and the bless
		// and call-friends replies are plain StructString.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GODLAMP_VOW_RESP] = ParseS2CGodLampAwards;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GODLAMP_BLESS_RESP] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GODLAMP_INFO_RESP] = ParseS2CGodLampInfo;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GODLAMP_BE_BLESSED] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GODLAMP_CALL_FRIENDS_RESP] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GODLAMP_CALL_FRIENDS_CD_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GODLAMP_REWARD_RESP] = ParseS2CGodLampAwards;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GODLAMP_RESET_RESP] = ParseS2CResetGodLamp;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GARDEN_SHOW_RESP] = ParsePBGarden;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GARDEN_UP_LAND_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GARDEN_REFRESH_SEED_RESP] = ParsePBSeed;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GARDEN_GROW_RESP] = ParseS2CGardenGraw;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GARDEN_RESET_LAND_CD_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SERIAL_NO_RESP] = ParseS2Cserial;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SYN_SYS_ACTIVITY_RESP] = ParseS2CActivities;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GET_SYS_ACTIVITY_REWARD_RESP] = ParseS2CActivityAward;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_NEW_SYS_ACTIVITY_REWARD] = ParseS2CNewActivityAward;
		// ParsesStructLongs yields the same StructLongs type as ParsePBLongs, which is bound to
		// the item-destroy notice at the end of this list.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_LOGIN] = ParsesStructLongs;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_BEGIN] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_END] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVAI_ROLE_RANK] = ParseS2CPvaiRoleRank;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GARDEN_HARVEST_RESP] = ParseS2CGardenHaver;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_BUG_LIST] = ParseS2CEmailHaver;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_BUG_SINGLE] = ParseS2CNewEmailHaver;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_RANKING] = ParseS2CRankCharts;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_CHECK_VERSION] = ParseS2CCheckVersionHaver;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_REMOVE_SYS_ACTIVITY] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_DAY_ONLINE_ACTIVITY] = ParseS2CDayOnlineActy;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_DAY_ONLINE_REWARD] = ParseS2CDayOnlineReward;
		// The day-online reward fetch and the login common reward reuse ParseS2CPvaiRoleRank,
		// whose body is a StructInt exactly like ParsePBInt.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GET_DAY_ONLINE_REWARD] = ParseS2CPvaiRoleRank;
		// The continue-login activity reuses the day-online activity decoder, so both arrive as
		// StructActivityInfo.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_CONTINUE_LOGIN_ACTIVITY] = ParseS2CDayOnlineActy;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COMMON_REWARD_LOGIN_RESP] = ParseS2CPvaiRoleRank;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_NOTICE_SERVER_CONN_ID] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ORDER_ID_RESP] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_TOWER_BUY_DAILY_COUNT] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SEND_NOTICE] = ParsePBString;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_SEND_CONSUME_TO_CLIENT] = ParseSendConsumeToClient;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_USER_FIRST_CHARGE_INFO] = ParseS2CUserFirstChargeInfo;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_CHALLENGE_RANK_RESP] = ParseS2CPlayerAttrs;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_KNOCK_EGG_RESP] = ParseS2CGetEggEncourge;
		// Start, material and auto evolution all reduce to a StructInt through
		// ParseS2CGetPetEvolution, while pet information has its own struct.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_START_RESP] = ParseS2CGetPetEvolution;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PET_INFORMATION_RESP] = ParseS2CGetPetinformation;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_MATERIAL_RESP] = ParseS2CGetPetEvolution;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_AUTO_RESP] = ParseS2CGetPetEvolution;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ONLINE_ACTIVITY_NOTICE] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_GET_USER_FIRST_CHARGE_REWARD] = ParsePBInt;
		// Giving up and upgrading a daily mission share one S2cstructmissionUpStar decoder.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MISSION_DAILY_GIVE_UP] = ParseS2cstructmissionUpStar;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_MISSION_DAILY_UP_STAR] = ParseS2cstructmissionUpStar;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_FIRST_CHARGE_RETURN_TICKET_RESP] = ParsePBInt;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_CHIP_RESP] = ParsePBLong;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_LOAD_MALL_ACTIVITY] = ParseS2CLoadMallActivity;
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_BUY_MALL_ACTIVITY_ITEM] = ParsePBInt;
		// The item-destroy notice carries StructLongs, unlike the single-item destroy response
		// bound near the top, which carries S2CStructBagDeleteItem.
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_ITEM_DESTROY_NOTICE] = ParsePBLongs;
		// 龙珠
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_DRAGON_BALL_GET_RESP] = ParseS2CConstellation;
		// 进入副本
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP] = ParsePBInt;
		// 多人副本结束
		_ParseMessageHandles[S2C_ActionEnumEnum.S2C_PVE_GAME_END_RESP] = ParseS2CPveEnd;
	}

	/// <summary>
	/// Called with each received message. It parses the body right away on the calling thread and
	/// queues the result for MsgProcess, so decode cost is paid here, not during processing.
	/// </summary>
	public void PushMsg(int msgId, System.IO.MemoryStream msgBody)
	{
		// Ids of zero or below are dropped: nothing is queued and the body is left untouched. For
		// example, msgId 0 returns here, while msgId 1 continues.
		if (msgId <= 0)
		{
			return;
		}
		// The whole lookup, parse and enqueue runs under the queue lock. Concurrent pushes are
		// therefore parsed one at a time and queued in the order they obtain the lock. PopMessage
		// also waits while a parse is in progress.
		lock (_messageQueue)
		{
			// The message starts with a null body. When msgBody is null, it stays null and is
			// still queued, so ProcessMessage can receive a message with no body.
			Message_bw message = new Message_bw(msgId, null);
			if (msgBody != null)
			{
				// The lookup runs only for a non-null body. This is where an id at or above the
				// table length throws.
				ParseMessageHanlder parseMessageHanlder = _ParseMessageHandles[msgId];
				if (parseMessageHanlder != null)
				{
					// Whatever the parser returns becomes the body, including null if a parser
					// yields null. The message is queued either way.
					message.MessageBody = parseMessageHanlder(msgBody);
				}
				else
				{
					// No parser for this id: the body is kept as a separate copy of the bytes
					// rather than the caller's stream object.
					System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
					// This rewinds the caller's stream. The copy on the next line reads from the
					// raw buffer starting at index 0, so it copies from the start no matter where
					// Position was.
					msgBody.Position = 0L;
					// GetBuffer returns the whole internal array, which may be longer than the
					// data. The Length bound copies only the written bytes: with capacity 256 and
					// Length 12, exactly 12 bytes are copied. GetBuffer throws
					// UnauthorizedAccessException for a stream built over an array that is not
					// publicly visible.
					memoryStream.Write(msgBody.GetBuffer(), 0, (int)msgBody.Length);
					// After Write, the copy's Position equals its Length (12 in the example
					// above). Code that reads this body must set Position to 0 first.
					message.MessageBody = memoryStream;
				}
			}
			// This thread already holds the lock from the outer block. Monitor locks are
			// reentrant, so this is entered at once without blocking.
			lock (_messageQueue)
			{
				_messageQueue.Enqueue(message);
			}
		}
	}

	/// <summary>
	/// Drains the queue in FIFO order. Each message is taken under a short lock and processed with
	/// the lock released, so PushMsg on other threads is not blocked during ProcessMessage.
	/// Messages pushed while the loop runs are handled in the same call.
	/// </summary>
	public void MsgProcess()
	{
		// A null result means the queue was empty at that moment, and the loop ends without
		// calling the handler.
		Message_bw message_bw = PopMessage();
		while (message_bw != null)
		{
			// Messages are handed over one at a time in queue order. If ProcessMessage throws, the
			// loop stops and the remaining messages stay queued for the next call.
			_handle.ProcessMessage(message_bw);
			message_bw = PopMessage();
		}
	}

	/// <summary>
	/// Returns the oldest queued message, or null when the queue is empty. MsgProcess relies on
	/// that null to stop draining.
	/// </summary>
	public Message_bw PopMessage()
	{
		lock (_messageQueue)
		{
			// The count check keeps Dequeue from throwing InvalidOperationException on an empty
			// queue, which is turned into a null return instead.
			if (_messageQueue != null && _messageQueue.Count > 0)
			{
				return _messageQueue.Dequeue();
			}
		}
		// Reached after the lock is released, only when nothing was dequeued.
		return null;
	}

	/// <summary>
	/// Bound to the mall-activity load id. As in the other parsers, a null stream gives null and
	/// any other stream gives the PbDeSerialize result boxed as object.
	/// </summary>
	public object ParseS2CLoadMallActivity(System.IO.MemoryStream msgBody)
	{
		// PushMsg calls parsers only with a non-null body, so this check matters only to other
		// callers.
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructMallActivity>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Serves both the daily-mission give-up and up-star ids, so its result alone does not say
	/// which action happened.
	/// </summary>
	public object ParseS2cstructmissionUpStar(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2cstructmissionUpStar>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Used for the pet information response. Its result type differs from the three evolution ids,
	/// which share the next method.
	/// </summary>
	public object ParseS2CGetPetinformation(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructPetInformation>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Start, material and auto evolution all land here and produce a StructInt, the same type
	/// ParsePBInt produces.
	/// </summary>
	public object ParseS2CGetPetEvolution(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructInt>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the knock-egg response and produces S2CStructKnockEggResp.
	/// </summary>
	public object ParseS2CGetEggEncourge(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructKnockEggResp>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the first-charge info id. The first-charge reward and return-ticket ids use
	/// ParsePBInt instead.
	/// </summary>
	public object ParseS2CUserFirstChargeInfo(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CUserFirstChargeInfo>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Garden grow response. Harvest has its own decoder, and land upgrade and CD reset use
	/// ParsePBInt.
	/// </summary>
	public object ParseS2CGardenGraw(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CGardenGrow>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by the day-online activity and continue-login activity ids.
	/// </summary>
	public object ParseS2CDayOnlineActy(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructActivityInfo>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Day-online reward list. Fetching a single day-online reward goes through
	/// ParseS2CPvaiRoleRank instead.
	/// </summary>
	public object ParseS2CDayOnlineReward(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CDayOnlineRewards>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the ranking id and produces S2CRankingList.
	/// </summary>
	public object ParseS2CRankCharts(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CRankingList>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the version-check id.
	/// </summary>
	public object ParseS2CCheckVersionHaver(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CCheckVersion>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// The bug-list id decodes to a mail list here, and the single-bug id goes to the next method
	/// as one StructMail.
	/// </summary>
	public object ParseS2CEmailHaver(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CMailList>(msgBody);
		}
		return null;
	}

	public object ParseS2CNewEmailHaver(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructMail>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Garden harvest response, decoded as S2CGardenHarvest.
	/// </summary>
	public object ParseS2CGardenHaver(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CGardenHarvest>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the limited-activity login id. The matching begin and end ids carry only a
	/// StructInt.
	/// </summary>
	public object ParsesStructLongs(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructLongs>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Despite its name, this produces a StructInt. It is used by the PVAI role rank, day-online
	/// reward fetch and login common reward ids.
	/// </summary>
	public object ParseS2CPvaiRoleRank(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructInt>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// New activity reward push, distinct from the reward-claim response handled by the next
	/// method.
	/// </summary>
	public object ParseS2CNewActivityAward(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CNewActivityReward>(msgBody);
		}
		return null;
	}

	public object ParseS2CActivityAward(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CGetActivityReward>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Activity sync response, decoded as S2CActivitys. Removal of an activity arrives separately
	/// as a StructInt.
	/// </summary>
	public object ParseS2CActivities(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CActivitys>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Serial number response, decoded as S2CUseSerial.
	/// </summary>
	public object ParseS2Cserial(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CUseSerial>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by every id whose body is a single string wrapper, including the login server, CD,
	/// notice, god-lamp bless and call-friend replies, server connection id and order id.
	/// </summary>
	public object ParsePBString(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructString>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// The most widely shared decoder. Dozens of ids map here, so for a StructInt body the message
	/// id is the only way to tell what the number means.
	/// </summary>
	public object ParsePBInt(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructInt>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by currency, exp, level, energy, kick, ready and friend-removal ids. Each of those
	/// bodies is a StructLong.
	/// </summary>
	public object ParsePBLong(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructLong>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the item-destroy notice and yields StructLongs.
	/// </summary>
	public object ParsePBLongs(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructLongs>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Login response, decoded as S2CStructLogined. The auth and session ids have separate
	/// decoders.
	/// </summary>
	public object ParseS2CLogined(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructLogined>(msgBody);
		}
		return null;
	}

	public object ParseS2CAuth(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CAuth>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Role creation response, decoded as StructRoleSchema.
	/// </summary>
	public object ParsePBRoleSummary(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructRoleSchema>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Enter-game response, decoded as S2CStructEnterResp.
	/// </summary>
	public object ParseS2CEnterResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructEnterResp>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Item create, destroy, quantity update, placement and data update each decode through their
	/// own method in the group starting here.
	/// </summary>
	public object ParseS2CInventoryAddItem(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructBagAddItem>(msgBody);
		}
		return null;
	}

	public object ParseS2CInventoryDelItem(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructBagDeleteItem>(msgBody);
		}
		return null;
	}

	public object ParseS2CInventoryUpdateItemQuantity(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructUpdateItemNumber>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the item-set id and produces S2CStructBagPlaceItem.
	/// </summary>
	public object ParseS2CInventorySetItem(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructBagPlaceItem>(msgBody);
		}
		return null;
	}

	public object ParseS2CUpdateItemData(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructUpdateItemInfo>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the talk-message id.
	/// </summary>
	public object ParseS2CChatMessage(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTalkMessage>(msgBody);
		}
		return null;
	}

	public object ParseS2CPrivateChatPlayer(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTalkPrivatePlayer>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Full skill list response. Single-skill changes go through ParseSkill.
	/// </summary>
	public object ParseS2CSkills(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructSkills>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by skill level-up, put-on and put-off, all yielding StructSkill.
	/// </summary>
	public object ParseSkill(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructSkill>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the role fight-attribute id.
	/// </summary>
	public object ParsePlayerBattleAttr(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructFightAttribute>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Server time response, decoded as S2CStructServerTimeResp. Ping replies use
	/// ParseS2CPingTimeResp.
	/// </summary>
	public object ParseS2CGetServerTimeResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructServerTimeResp>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Copy-out response, decoded as S2CStructCopyPassed.
	/// </summary>
	public object ParseS2CStructCopyPassed(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructCopyPassed>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Copy daily count, decoded as S2CStructCopyDayCount. General daily counts use ParsePBDayCount
	/// instead.
	/// </summary>
	public object ParseS2CSceneDayCount(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructCopyDayCount>(msgBody);
		}
		return null;
	}

	public object ParsePBQuestState(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructMissionState>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Daily mission init, decoded as S2CStructDailyMission.
	/// </summary>
	public object ParseS2CDailyQuest(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructDailyMission>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by town title change, town level-up and town equip notify, all yielding
	/// StructPlayerInfo.
	/// </summary>
	public object ParsePlayerAttr(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructPlayerInfo>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Mission require goes here as S2CStructMissionData. Mission state goes to the next method as
	/// S2CStructMissions.
	/// </summary>
	public object ParseS2CQuestData(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructMissionData>(msgBody);
		}
		return null;
	}

	public object ParseS2CQuests(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructMissions>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the error-code id and yields S2CStructErrorCode.
	/// </summary>
	public object ParseS2CErrorCode(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructErrorCode>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Ping value response, decoded as S2CStructPingTimeResp.
	/// </summary>
	public object ParseS2CPingTimeResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPingTimeResp>(msgBody);
		}
		return null;
	}

	public object ParseS2CAchievements(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructAchieves>(msgBody);
		}
		return null;
	}

	public object ParseStructAchieve(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructAchieve>(msgBody);
		}
		return null;
	}

	public object ParseS2CBroadcastAchi(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructBroadcastAchieve>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Quick enter yields S2CStructPvpRoomEnterDirect. A normal enter is decoded by the next method
	/// into the room's player infos.
	/// </summary>
	public object ParseS2CRoomFastEntered(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvpRoomEnterDirect>(msgBody);
		}
		return null;
	}

	public object ParseS2CRoomPlayers(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvpRoomPlayerInfos>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVP out-room response, decoded as S2CStructPvpOutRoom.
	/// </summary>
	public object ParseS2CRoomOuted(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvpOutRoom>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVP room list, decoded as S2CStructPVPRoomList.
	/// </summary>
	public object ParseS2CRoomList(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPVPRoomList>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Seat move response, decoded as S2CStructPvpMovePlace.
	/// </summary>
	public object ParseS2CSeatMoved(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvpMovePlace>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVP role death. PVE deaths use ParseS2CPvePlayerDead with a different struct.
	/// </summary>
	public object ParseS2CPlayerDead(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvpPlayerDead>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by PVP game cancel and PVP game end.
	/// </summary>
	public object ParseS2CRoomPvpGameEnded(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructRoomPvpGameEnd>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVP role reward, decoded as S2CStructPvpRewards.
	/// </summary>
	public object ParseS2CRoomPvpAwarded(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvpRewards>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVAI init response, decoded as S2CStructPvaiInit.
	/// </summary>
	public object ParseS2CArenaOpened(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvaiInit>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVAI log response, decoded as S2CStructPvaiLog.
	/// </summary>
	public object ParseS2CStructPvaiLog(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvaiLog>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by PVAI begin and challenge rank, both yielding S2CStructPlayerAttrs.
	/// </summary>
	public object ParseS2CPlayerAttrs(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPlayerAttrs>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the PVAI attacker id, and the next method to PVAI end.
	/// </summary>
	public object ParseS2CArenaAttacker(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvaiAttacker>(msgBody);
		}
		return null;
	}

	public object ParseS2CArenaEnded(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvaiEnd>(msgBody);
		}
		return null;
	}

	public object ParseS2CArenaRankAwards(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvaiRewards>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by training and training save, both yielding StructRoleTraining.
	/// </summary>
	public object ParsePBRoleTrainingValue(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructRoleTraining>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Lifestone list response, decoded as S2CStructlifeStoneFurnaces.
	/// </summary>
	public object ParseS2CPowers(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructlifeStoneFurnaces>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Lifestone sell. Its body type is identical to the pick-up method below.
	/// </summary>
	public object HandlePowSellResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructLifeStoneResp>(msgBody);
		}
		return null;
	}

	public object HandlePowPickUp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructLifeStoneResp>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// The lifestone put-on, mix, batch refine and equip-size ids each have one decoder in this
	/// group.
	/// </summary>
	public object ParseS2CGodPowerEquip(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructLifeStoneEquip>(msgBody);
		}
		return null;
	}

	public object ParseS2CGodPowerMergeMessage(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructLifeStoneMerge>(msgBody);
		}
		return null;
	}

	public object ParseS2CPowerGenerateBatchResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructLifeStoneBatchRefineResp>(msgBody);
		}
		return null;
	}

	public object ParseS2CGodPowerEquipOpenSize(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructLifestoneEquipOpenSize>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVE room list. The create, enter, seat, operate and start responses follow, each with its
	/// own struct.
	/// </summary>
	public object ParseS2CPveRoomList(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveRoomList>(msgBody);
		}
		return null;
	}

	public object ParseS2CPveCreateRoom(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveRoomCreate>(msgBody);
		}
		return null;
	}

	public object ParseS2CPveEnterRoom(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveRoomEnter>(msgBody);
		}
		return null;
	}

	public object ParseS2CPveEnterRoomSeat(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveEnterRoomPlace>(msgBody);
		}
		return null;
	}

	public object ParseS2CPveOperateRoomSeat(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveOperateRoomPlace>(msgBody);
		}
		return null;
	}

	public object ParseS2CPveRoomStart(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveRoomStart>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVE copy order response, decoded as S2CStructPveGameCopyOrderStart.
	/// </summary>
	public object ParseS2CPveGameCopyOrderResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveGameCopyOrderStart>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVE main AI response, decoded as S2CStructPveGameCopyMainAi.
	/// </summary>
	public object ParseS2CPveGameSceneMainAi(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveGameCopyMainAi>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVE player death, decoded as S2CStructPvePlayerDead.
	/// </summary>
	public object ParseS2CPvePlayerDead(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPvePlayerDead>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the multi-player copy end id at the bottom of the constructor.
	/// </summary>
	public object ParseS2CPveEnd(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructPveEnd>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the dragon-ball get id and yields S2CStructDragonBall. Dragon-ball light uses
	/// ParsePBInt.
	/// </summary>
	public object ParseS2CConstellation(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructDragonBall>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// PVP info response, decoded as StructPvpVictoryInfo.
	/// </summary>
	public object ParsePBPvpInfo(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructPvpVictoryInfo>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by town enter and town display, both yielding S2CStructTownEnter.
	/// </summary>
	public object ParseS2CCityEnter(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTownEnter>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// The enter, quit and move notifications of other players in town each have their own struct,
	/// starting here.
	/// </summary>
	public object ParseS2CCityEnterNotify(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTownEnterNotify>(msgBody);
		}
		return null;
	}

	public object ParseS2CCityQuitNotify(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTownQuitNotify>(msgBody);
		}
		return null;
	}

	public object ParseS2CCityMoveNotify(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTownMoveNotify>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// VIP response, decoded as S2CStructVip.
	/// </summary>
	public object ParseS2CVip(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructVip>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by both golden-apple ids.
	/// </summary>
	public object ParseS2CAlchemy(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructGoldenApple>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Daily reward draw, decoded as S2CStructDrawDailyReward.
	/// </summary>
	public object ParseS2CDailyAwardDraw(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructDrawDailyReward>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by all six AFK copy ids: begin, cancel, call result, speed-up, last check and offline
	/// result.
	/// </summary>
	public object ParseS2CHang(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructCopyAfk>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Daily data reset, decoded as S2CStructResetDailyData.
	/// </summary>
	public object ParseS2CDailyDataReset(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructResetDailyData>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// General data counts, decoded as StructCount. The next method handles daily counts as
	/// StructDayCount.
	/// </summary>
	public object ParsePBCount(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructCount>(msgBody);
		}
		return null;
	}

	public object ParsePBDayCount(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructDayCount>(msgBody);
		}
		return null;
	}

	public object ParseS2CSpriteStirps(System.IO.MemoryStream msgBody)
	{
		return null;
	}

	public object ParseS2CSpriteFeed(System.IO.MemoryStream msgBody)
	{
		return null;
	}

	public object ParseS2CSpriteAdvance(System.IO.MemoryStream msgBody)
	{
		return null;
	}

	public object ParseS2CSpriteAdvancePro(System.IO.MemoryStream msgBody)
	{
		return null;
	}

	/// <summary>
	/// Bound to the marquee id and yields S2CStructMarquee.
	/// </summary>
	public object ParseS2CSplurge(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructMarquee>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// The gem fill, take-down and open-hole ids each map to one decoder in this group.
	/// </summary>
	public object ParseS2CGemEmbed(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructGemFill>(msgBody);
		}
		return null;
	}

	public object ParseS2CGemUnload(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructGemPutOff>(msgBody);
		}
		return null;
	}

	public object ParseS2CGemMakeSlot(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructGemOpenHole>(msgBody);
		}
		return null;
	}

	public object ParsePBStar(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructBall>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by glyph fill, activate, lock and refresh, all yielding S2CStructGlyphsHole.
	/// </summary>
	public object ParseS2CRuneSlot(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructGlyphsHole>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Glyph unload, decoded as S2CStructGlyphsPutOff.
	/// </summary>
	public object ParseS2CRuneUnload(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructGlyphsPutOff>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by friend add and friend apply success.
	/// </summary>
	public object ParseS2CFriendApplySuccess(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructFriendApplySuccess>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Friend list, decoded as S2CStructFriendList. Apply list, equip info and online state follow
	/// with their own structs.
	/// </summary>
	public object ParseS2CFriendList(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructFriendList>(msgBody);
		}
		return null;
	}

	public object ParseS2CFriendApplyList(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructFriendApplyList>(msgBody);
		}
		return null;
	}

	public object ParseS2CFriendEquipInfo(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructFriendEquipInfo>(msgBody);
		}
		return null;
	}

	public object ParseS2CFriendOnline(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructFriendOnline>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// The trade-union ids from here on mostly have one decoder each. The examine decoder is shared
	/// by invite-accept and examine-apply successes.
	/// </summary>
	public object ParseS2CCreateTradeUnionResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructCreateTradeUnionResp>(msgBody);
		}
		return null;
	}

	public object ParseS2CTradeUnionList(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTradeUnionList>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Trade-union info response, decoded as StructTradeUnion.
	/// </summary>
	public object ParsePBTradeUnion(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructTradeUnion>(msgBody);
		}
		return null;
	}

	public object ParseS2CTradeUnionApplySuccess(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTradeUnionApplySuccess>(msgBody);
		}
		return null;
	}

	public object ParseS2CTradeUnionDelApplyResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTradeUnionDelApplyResp>(msgBody);
		}
		return null;
	}

	public object ParseS2CTradeUnionRefuseInvite(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTradeUnionRefuseInvite>(msgBody);
		}
		return null;
	}

	public object ParseS2CQuitTradeUnion(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructQuitTradeUnion>(msgBody);
		}
		return null;
	}

	public object ParseS2CInviteTradeUnion(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructInviteTradeUnion>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Serves two ids, so the consumer must check the message id to know whether an invite was
	/// accepted or an application was examined.
	/// </summary>
	public object ParseS2CTradeUnionExamineResp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTradeUnionExamineResp>(msgBody);
		}
		return null;
	}

	public object ParseS2CTradeUnionKickRole(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTradeUnionKickRole>(msgBody);
		}
		return null;
	}

	public object ParseS2CTradeUnionUpdateNotice(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTradeUnionUpdateNotice>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Trade-union apply list. The buff limit id uses ParsePBInt instead.
	/// </summary>
	public object ParseS2CTradeUnionApplyList(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTradeUnionApplyList>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Chapter reward response. The chapter reward notify id carries only a StructInt.
	/// </summary>
	public object ParseS2CBattleAward(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructChapterReward>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Mall list, with mall purchase results decoded by the next method.
	/// </summary>
	public object ParseS2CMallList(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructMallList>(msgBody);
		}
		return null;
	}

	public object ParseS2CMallResult(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructMallResult>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// The assistant all-attribute id yields StructAssistantAttr, and the per-type id uses the next
	/// method.
	/// </summary>
	public object ParsePBAssistantAttr(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructAssistantAttr>(msgBody);
		}
		return null;
	}

	public object ParsePBAssistant(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructAssistant>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Assistant reward response, decoded as S2CStructAssistantReward.
	/// </summary>
	public object ParseS2CAssistantAward(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructAssistantReward>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Tower info response. Tower copy exit uses the next method, and the tower daily-count
	/// purchase uses ParsePBInt.
	/// </summary>
	public object ParseS2CTowerInfo(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTowerInfo>(msgBody);
		}
		return null;
	}

	public object ParseS2CTowerPassed(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructTowerPassed>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Item gift count response, decoded as S2CStructItemCount.
	/// </summary>
	public object ParseS2CItemCount(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructItemCount>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Shared by the god-lamp vow and god-lamp reward ids.
	/// </summary>
	public object ParseS2CGodLampAwards(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructGodLampRewards>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// God-lamp info, decoded as S2CStructGodLampInfo.
	/// </summary>
	public object ParseS2CGodLampInfo(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructGodLampInfo>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// God-lamp reset, decoded as S2CStructResetGodLamp.
	/// </summary>
	public object ParseS2CResetGodLamp(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CStructResetGodLamp>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Garden show yields StructGarden, and seed refresh uses the next method as StructSeed.
	/// </summary>
	public object ParsePBGarden(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructGarden>(msgBody);
		}
		return null;
	}

	public object ParsePBSeed(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.StructSeed>(msgBody);
		}
		return null;
	}

	/// <summary>
	/// Bound to the consume-to-client id and yields S2CConsumeInfo.
	/// </summary>
	public object ParseSendConsumeToClient(System.IO.MemoryStream msgBody)
	{
		if (msgBody != null)
		{
			return BuildMessage_bw.PbDeSerialize<socket_struct.S2CConsumeInfo>(msgBody);
		}
		return null;
	}
}
