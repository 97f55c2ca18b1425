/*
 * Routes each server message to a handler chosen by its Id. The constructor fills one table from
 * Id to handler. ProcessMessage looks up the message's Id and passes its body to the matching
 * handler; messages that are null or have no handler are dropped. Each handler casts the body to
 * the type it expects, writes the result into state held on Game, Game.Instance or one of Game's
 * managers, and then calls the matching Game notification. Several handlers depend on state set by
 * earlier messages, such as the role info from entering the game or the friend list, so the
 * server's message order matters.
 */
using System;
using System.Collections.Generic;
using socket_struct;

/// <summary>
/// 服务器消息处理: 主线程从消息队列逐条交到这里, 按消息Id分发
/// </summary>
public class GameProcessMsg
{
    // 消息Id -> 处理 (Game的缓存、管理器与Monitor*通知, 由游戏中心按Id登记)
    private Dictionary<int, Action<object>> _Handlers_Field = new Dictionary<int, Action<object>>();

    /// <summary>
    /// Every handler is static, so the table holds no state beyond the routing itself. The indexer
    /// assignment overwrites, so an Id registered twice keeps only the last handler. Several Ids
    /// share one handler, so a change to a shared handler changes every one of those messages.
    /// </summary>
    public GameProcessMsg()
    {
        // 登录
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GET_LOGIN_SERVER_RESP] = OnLoginServer_bw;
        // The login response carries no state that is kept here. Its fields go straight to the
        // gate-list notification.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LOGIN_RESP] = OnLogined_bw;
        // The auth response replaces the whole role list. The create and delete handlers below
        // only edit that list.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_AUTH_RESP] = OnAuth_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ROLE_CREATE_RESP] = OnRoleCreate_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ROLE_DELETE_RESP] = OnRoleDelete_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP] = OnEnterGame_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ROLE_LOGOUT_RESP] = OnLogout_bw;
        // Server error codes reach the notification on Game.Instance, not a static Monitor method.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ERR_CODE] = OnErrCode_bw;
        // 公告
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MARQUEE_RESP] = OnMarquee_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_NOTICE_RESP] = OnNotice_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_SEND_NOTICE] = OnSendNotice_bw;
        // The begin, end and login activity messages all work on the one list,
        // Game.Instance.LimitActivityList.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_BEGIN] = OnLimitActivityBegin_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_END] = OnLimitActivityEnd_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_LOGIN] = OnLimitActivityLogin_bw;
        // 角色资源
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ENERGY_RESP] = OnEnergy_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MONEY_RESP] = OnMoney_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_CRYSTAL_RESP] = OnCrystal_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TICKET_RESP] = OnTicket_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_HONOR_RESP] = OnHonor_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_EXP_RESP] = OnExp_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LEVEL_RESP] = OnLevel_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_VIP_RESP] = OnVip_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOTAL_CHARGE_RESP] = OnTotalCharge_bw;
        // The VIP reward message carries only a VIP level, which goes straight to the
        // notification.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COMMON_REWARD_VIP_RESP] = OnVipAward_bw;
        // 次数
        _Handlers_Field[S2C_ActionEnumEnum.S2C_DAILY_COUNT_RESP] = OnDayCount_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP] = OnDataCount_bw;
        // The daily reset message bundles several resets. Its copy-count part reuses
        // OnCopyDayCount_bw.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_DAILY_DATA_RESET_RESP] = OnDailyDataReset_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_DAILY_COUNT] = OnCopyDayCount_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_BUY_COPY_DAILY_COUNT] = OnBuyCopyDayCount_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GOLD_APPLE_MONEY_RESP] = OnAppleMoney_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GOLD_APPLE_EXPLOIT_RESP] = OnAppleExploit_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP] = OnDailyReward_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_RESP] = OnChapterReward_bw;
        // This notify only marks a chapter as having a reward. OnChapterReward_bw, above, records
        // the server's actual value.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_NOTIFY_RESP] = OnChapterRewardNotify_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_OUT_RESP] = OnCopyPassed_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWER_BUY_DAILY_COUNT] = OnTowerBuyCount_bw;
        // 挂机
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_AFK_BEGIN_RESP] = OnHangBegin_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_AFK_CALL_RESULT_RESP] = OnHangAction_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_AFK_CANCEL_RESP] = OnHangCancel_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_AFK_SPEED_UP_RESP] = OnHangSpeedUp_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_AFK_OFFLINE_RESULT_RESP] = OnHangOffline_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP] = OnHangLastCheck_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP] = OnOnlineHangBegin_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ONLINE_AFK_END_RESP] = OnOnlineHangEnd_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ONLINE_AFK_EXP_RESP] = OnOnlineHangExp_bw;
        // Both this Id and S2C_OFFLINE_EXP_RESP go to OnOfflineExp_bw, so the two messages produce
        // the same notification.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ONLINE_AFK_OFFLINE_EXP_RESP] = OnOfflineExp_bw;
        // This is the second Id that shares OnOfflineExp_bw.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_OFFLINE_EXP_RESP] = OnOfflineExp_bw;
        // 物品与背包
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP] = OnItemCreate_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ITEM_SET_RESP] = OnItemSet_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP] = OnItemNumber_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ITEM_GIFT_COUNT_RESP] = OnItemGiftCount_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ITEM_UPDATE_DATA_RESP] = OnItemData_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP] = OnItemDestroy_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ADD_MAIN_BAG_SIZE_RESP] = OnMainBagSize_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ADD_GEM_BAG_SIZE_RESP] = OnGemBagSize_bw;
        // The life-stone bag size is routed to the god-gold bag handler, which sets the capacity
        // on the bag object itself.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ADD_LIFESTONE_BAG_SIZE_RESP] = OnGodGoldBagSize_bw;
        // 任务
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MISSION_GET_RESP] = OnQuestAccept_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MISSION_DELIVER_RESP] = OnQuestFinish_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MISSION_DELIVER_DAILY_RESP] = OnDailyQuestFinish_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MISSION_INIT_DAILY_RESP] = OnDailyQuests_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MISSION_STATE] = OnQuestStates_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MISSION_REQUIRE] = OnQuestFactorCount_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MISSION_DAILY_GIVE_UP] = OnDailyQuestGiveUp_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MISSION_DAILY_UP_STAR] = OnDailyQuestUpStar_bw;
        // 好友与聊天
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FRIEND_LIST_RESP] = OnFriendList_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FRIEND_ADD_RESP] = OnFriendAdd_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FRIEND_APPLY_SUCCESS_RESP] = OnFriendApplySuccess_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FRIEND_APPLY_FRIEND_RESP] = OnFriendApply_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FRIEND_REMOVE_RESP] = OnFriendRemove_bw;
        // The remove response and the delete-success message share OnFriendRemove_bw. Each takes a
        // role Id body and removes that friend the same way.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FRIEND_DELETE_SUCCESS_RESP] = OnFriendRemove_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FRIEND_ONLINE_STATE_RESP] = OnFriendOnline_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FRIEND_EQUIP_LIST_RESP] = OnFriendEquip_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVAI_ATTACKER] = OnPvaiAttacker_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP] = OnTalkMessage_bw;
        // 主城
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWN_ENTER_RESP] = OnCityEnter_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWN_ENTER_NOTIFY_RESP] = OnCityEnterNotify_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWN_QUIT_NOTIFY_RESP] = OnCityQuit_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWN_EQUIP_NOTIFY_RESP] = OnCityEquip_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWN_ROLE_TITLE_RESP] = OnCityPrestige_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWN_ROLE_LEVELUP_RESP] = OnCityLevel_bw;
        // 宝石, 神纹, 神力, 修炼
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GEM_OPEN_HOLE_RESP] = OnGemOpenHole_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GEM_FILL_RESP] = OnGemFill_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GEM_TAKE_DOWN_RESP] = OnGemPutOff_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GLYPHS_STONE_RESP] = OnRuneStone_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GLYPHS_OPEN_SIZE_RESP] = OnRuneOpenSize_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP] = OnRuneFill_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GLYPHS_UNLOAD] = OnRuneUnload_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GLYPHS_ACTIVE_ATTR] = OnRuneAttr_bw;
        // Activate, lock and refresh of a rune attribute all share OnRuneAttr_bw.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GLYPHS_LOCK_ATTR] = OnRuneAttr_bw;
        // The refresh reply takes the same path as activate and lock.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GLYPHS_REFRESH_ATTR] = OnRuneAttr_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIFESTONE_MIX_RESP] = OnGodGoldMerge_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ROLE_TRAINING_RESP] = OnTraining_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ROLE_TRAINING_SAVE_RESP] = OnTrainingSave_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP] = OnFightAttr_bw;
        // 活动, 邮件, 首充, 商城, 版本
        _Handlers_Field[S2C_ActionEnumEnum.S2C_REMOVE_SYS_ACTIVITY] = OnRemoveActivity_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVAI_ROLE_RANK] = OnPvaiRank_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_DAY_ONLINE_ACTIVITY] = OnDayOnlineActivity_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_CONTINUE_LOGIN_ACTIVITY] = OnLoginActivity_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GET_DAY_ONLINE_REWARD] = OnDayOnlineReward_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COMMON_REWARD_LOGIN_RESP] = OnLoginReward_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_CHECK_VERSION] = OnCheckVersion_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_SYN_SYS_ACTIVITY_RESP] = OnActivities_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GET_SYS_ACTIVITY_REWARD_RESP] = OnActivityReward_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_SERIAL_NO_RESP] = OnSerialNo_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_KNOCK_EGG_RESP] = OnKnockEgg_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_KNOCK_EGG_REFRESH] = OnEggTimes_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_REFRESH_EGG_RESP] = OnEggList_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_RANKING] = OnRanking_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_DAY_ONLINE_REWARD] = OnDayOnlineRewards_bw;
        // This Id is routed to the new-mail handler despite its name, so its body must be a
        // StructMail.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_BUG_SINGLE] = OnNewMail_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GET_USER_FIRST_CHARGE_REWARD] = OnFirstChargeReward_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MALL_RESULT_RESP] = OnMallResult_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_BUY_MALL_ACTIVITY_ITEM] = OnBuyMallActivity_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_MALL_LIST_RESP] = OnMallList_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LOAD_MALL_ACTIVITY] = OnLoadMallActivity_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_USER_FIRST_CHARGE_INFO] = OnFirstChargeInfo_bw;
        // 花园, 宠物
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GARDEN_SHOW_RESP] = OnGardenShow_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GARDEN_RESET_LAND_CD_RESP] = OnGardenResetCD_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GARDEN_UP_LAND_RESP] = OnGardenUpLand_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GARDEN_BUY_SEED_RESP] = OnGardenBuySeed_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GARDEN_REFRESH_SEED_RESP] = OnGardenRefreshSeed_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GARDEN_REFRESH_FULL_RESP] = OnGardenRefreshFull_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GARDEN_GROW_RESP] = OnGardenGrow_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GARDEN_HARVEST_RESP] = OnGardenHarvest_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_START_RESP] = OnPetEvolution_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_AUTO_RESP] = OnPetAuto_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_MATERIAL_RESP] = OnPetMaterial_bw;
        // 公会
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_CREATE_RESP] = OnTradeUnionCreate_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_INIT_RESP] = OnTradeUnionList_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_INFO_RESP] = OnTradeUnionInfo_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_DISMISS_SUCCESS_RESP] = OnTradeUnionDismiss_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_SUCCESS_RESP] = OnTradeUnionApply_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_QUIT_SUCCESS_RESP] = OnTradeUnionQuit_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_RESP] = OnTradeUnionInvite_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_ACCEPT_SUCCESS_RESP] = OnTradeUnionInviteSuccess_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_KICK_SUCCESS_RESP] = OnTradeUnionKick_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_UPDATE_NOTICE_SUCCESS_RESP] = OnTradeUnionNotice_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_EXAMINE_APPLY_SUCCESS_RESP] = OnTradeUnionExamine_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_LIST] = OnTradeUnionApplyList_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_REFUSE_RESP] = OnTradeUnionApplyRefuse_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TRADEUNION_BUFF_LIMIT_RESP] = OnTradeUnionBuffLimit_bw;
        // 神灯
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GODLAMP_CALL_FRIENDS_RESP] = OnLampBlessReq_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GODLAMP_CALL_FRIENDS_CD_RESP] = OnLampLeftTime_bw;
        // 竞技场
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVAI_INIT_RESP] = OnPvaiInit_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP] = OnPvaiLog_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVAI_END_RESP] = OnPvaiEnd_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVAI_BUY_DAILY_COUNT_RESP] = OnPvaiBuyCount_bw;
        // PVP房间
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_INFO_RESP] = OnPvpInfo_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP] = OnPvpLeftCount_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_ROOM_LIST_RESP] = OnPvpRoomList_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_OPEN_ROOM_RESP] = OnPvpRoomOpened_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_ENTER_ROOM_RESP] = OnPvpRoomPlayers_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_KICK_ROLE_RESP] = OnPvpKicked_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_DO_READYED_RESP] = OnPvpReady_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_DO_UNREADYED_RESP] = OnPvpUnready_bw;
        // 多人副本
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_GET_ROOM_LIST_RESP] = OnPveRoomList_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP] = OnPveRoomCreate_bw;
        // 登录成功, 对时, 技能, 声望, 神力, 龙珠, 主城, 闯天庭, 神灯, 活动奖励, 邮件
        _Handlers_Field[S2C_ActionEnumEnum.S2C_SESSION_CREATED] = OnSessionCreated_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GAIN_SERVER_TIME_RESP] = OnServerTime_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PING_VALUE_RESP] = OnPing_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_NOTICE_SERVER_CONN_ID] = OnServerConnId_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_SKILLS_RESP] = OnSkills_bw;
        // Skill level-up and put-on share OnSkill_bw, and both store the skill from the body.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_SKILL_LEVEL_UP_RESP] = OnSkill_bw;
        // The put-on reply goes through the same path as level-up.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_SKILL_PUT_ON_RESP] = OnSkill_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_SKILL_PUT_OFF_RESP] = OnSkillPutOff_bw;
        // Exploit updates reuse OnHonor_bw, so they overwrite the same honor field and fire the
        // same notifications as S2C_HONOR_RESP.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_EXPLOIT_RESP] = OnHonor_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_FINESTONE_RESP] = OnFineStone_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIFESTONE_RESP] = OnGodGoldFurnaces_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIFESTONE_BATCH_REFINE_RESP] = OnGodGoldBatchRefine_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIFESTONE_SELL_RESP] = OnGodGoldSell_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIFESTONE_PICK_UP_RESP] = OnGodGoldPickUp_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIFESTONE_OPEN_EQUIP_SIZE_RESP] = OnGodGoldEquipSize_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_LIFESTONE_PUT_ON_RESP] = OnGodGoldPutOn_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_DRAGON_BALL_GET_RESP] = OnDragonBall_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_DRAGON_BALL_LIGHT_RESP] = OnDragonBallLight_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWN_DISPLAY_RESP] = OnCityDisplay_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWER_INFO_RESP] = OnTowerUpdate_bw;
        // Both tower messages go to OnTowerUpdate_bw, which ignores the body.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_TOWER_OUT_COPY_RESP] = OnTowerUpdate_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GODLAMP_VOW_RESP] = OnLampAward_bw;
        // The vow and reward replies share OnLampAward_bw, so both bodies must be
        // S2CStructGodLampRewards.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GODLAMP_REWARD_RESP] = OnLampAward_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_GODLAMP_INFO_RESP] = OnLampInfo_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_NEW_SYS_ACTIVITY_REWARD] = OnNewActivityReward_bw;
        // The mail list replaces the cached mails, whereas S2C_BUG_SINGLE above adds one new mail.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_BUG_LIST] = OnMailList_bw;
        // PVP房间, 多人副本房间, 宠物信息
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_OUT_ROOM_RESP] = OnPvpOutRoom_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_MOVE_PLACE_RESP] = OnPvpMovePlace_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_QUICK_ENTER_ROOM_RESP] = OnPvpQuickEnter_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_ROLE_REWARD_RESP] = OnPvpRewards_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_RESP] = OnPveRoomEnter_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_SEAT_RESP] = OnPveRoomSeat_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_START_GAME_RESP] = OnPveRoomStart_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_OPERATE_ROOM_PLACE_RESP] = OnPveOperateSeat_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PET_INFORMATION_RESP] = OnPetInfo_bw;
        // 进入副本
        _Handlers_Field[S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP] = OnCopyEnter_bw;
        // 多人副本的关卡段
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_GAME_COPY_ORDER_RESP] = OnPveCopyOrder_bw;
        // 竞技场, 挑战, PVP 与多人副本中的其他玩家
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVAI_BEGIN_RESP] = OnPvaiBegin_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_CHALLENGE_RANK_RESP] = OnChallengeBegin_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_BEGIN_PK_RESP] = OnPvpBegin_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_LOAD_GAME_RESP] = OnPvpLoadGame_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_ROLE_DEAD_RESP] = OnPvpPlayerDead_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_ROOM_PVP_GAME_END_RESP] = OnPvpGameEnd_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVP_CANCEL_GAME_RESP] = OnPvpCancel_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP] = OnPvePlayerDead_bw;
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_GAME_END_RESP] = OnPveGameEnd_bw;
        // This is the last registration. Any Id not registered by this point is ignored by
        // ProcessMessage.
        _Handlers_Field[S2C_ActionEnumEnum.S2C_PVE_CANCEL_GAME_RESP] = OnPveCancel_bw;
    }

    /// <summary>
    /// 处理一条消息; 没有登记处理的消息Id忽略
    /// </summary>
    public void ProcessMessage(Message_bw msg)
    {
        // The handler runs on the caller's thread. ProcessMessage returns once the handler has
        // finished.
        Action<object> handler;
        // A null message or an Id with no handler is dropped silently, with no log and no
        // notification.
        if (msg != null && _Handlers_Field.TryGetValue(msg.MessageId, out handler))
        {
            // The body goes to the handler as object. If the body is not the type the handler
            // casts to, the cast throws and the exception reaches the caller of ProcessMessage.
            handler(msg.MessageBody);
        }
    }

    #region 登录
    // 登录服务器地址 "ip:port"
    private static void OnLoginServer_bw(object body)
    {
        // The body is split at ':'. For example, "host:7000" gives addr[0] = "host" and addr[1] =
        // "7000". A string with no ':' has no addr[1], and the indexing below throws.
        string[] addr = ((StructString)body).value.Split(':');
        // The address is stored in GameIpConfig_bw, where the host's status line reads it.
        GameIpConfig_bw.LoginServerIp = addr[0];
        // ushort.Parse throws on text that is not a number or is above 65535, and in that case the
        // flag below is not set.
        GameIpConfig_bw.LoginServerPort = ushort.Parse(addr[1]);
        // The flag is set before the notification, so listeners already see the address as gained.
        // The host's status line shows the address only once this flag is true.
        Game.GainLoginServerIP = true;
        // Listeners run after both the address fields and the flag are written.
        Game.MonitorGetLoginIp_bw();
    }

    private static void OnLogined_bw(object body)
    {
        // Nothing from the login response is cached. User Id, token, other Id and gates go
        // straight to the notification.
        S2CStructLogined logined = (S2CStructLogined)body;
        // Listeners of MonitorGainGateList_bw receive these values only here, so anything that
        // needs them later must keep its own copy.
        Game.MonitorGainGateList_bw(logined.user_id, logined.token, logined.other_id, logined.gates);
    }

    private static void OnAuth_bw(object body)
    {
        // The list is replaced by reference, so any earlier role list, including roles added by
        // the create handler, is discarded.
        Game.RoleDataList = ((S2CAuth)body).roles;
        // True is passed for the full list from auth. The create and delete handlers pass false.
        Game.MonitorUpdateRoleList_bw(true);
    }

    private static void OnRoleCreate_bw(object body)
    {
        // The auth reply may not have set a list yet, so a fresh list is created before adding.
        if (Game.RoleDataList == null)
        {
            // Without this, Add would dereference null when a role is created before any role list
            // exists.
            Game.RoleDataList = new List<StructRoleSchema>();
        }
        // The new role is appended with no check for an existing role_id, so a repeated create
        // reply adds a second entry.
        Game.RoleDataList.Add((StructRoleSchema)body);
        // Create passes false, the same as delete.
        Game.MonitorUpdateRoleList_bw(false);
    }

    private static void OnRoleDelete_bw(object body)
    {
        // The body carries only the role Id to delete.
        long roleId = ((StructLong)body).value;
        // A missing list means there is nothing to remove. The notification below still fires.
        if (Game.RoleDataList != null)
        {
            // RemoveAll drops every role with that Id. An unknown Id removes nothing.
            Game.RoleDataList.RemoveAll(delegate(StructRoleSchema r) { return r.role_id == roleId; });
        }
        // The notification fires whether or not anything was removed.
        Game.MonitorUpdateRoleList_bw(false);
    }

    // 进入游戏: 角色信息与次数
    private static void OnEnterGame_bw(object body)
    {
        // Entering the game fills the state that most later handlers read, such as ClientRoleInfo,
        // which the money, crystal, level and bag handlers write into.
        S2CStructEnterResp enter = (S2CStructEnterResp)body;
        // Handlers such as OnMoney_bw write into this object directly, so they depend on this
        // assignment having happened first.
        Game.ClientRoleInfo = enter.role_info;
        // Day counts and data counts are replaced as whole lists.
        Game.Instance._DayCountInfoList = enter.day_counts;
        Game.Instance._DataCountList = enter.data_counts;
        // Training, pet and battle initialisation are each guarded separately, so a partial enter
        // reply still gets as far as the scene load.
        if (enter.role_info != null)
        {
            // 没有培养过的角色: 培养值为空
            if (enter.role_info.training_value == null)
            {
                // The null training value is replaced on role_info itself, so later readers of
                // training_value also see an object instead of null.
                enter.role_info.training_value = new StructRoleTraining();
            }
            // True is passed here, as OnTrainingSave_bw does, whereas OnTraining_bw passes false.
            Game.AttrMgr.SetTraining_bw(enter.role_info.training_value, true);
        }
        // The pet data is copied into the pet manager. OnPetInfo_bw later compares its new values
        // against these to spot a blessing-oil reply.
        if (enter.role_info != null && enter.role_info.beast != null)
        {
            // petJie holds the pet's level.
            Game.PetanimalMgr.petJie = enter.role_info.beast.petLevel;
            Game.PetanimalMgr.petBlessing = enter.role_info.beast.petBlessing;
        }
        if (enter.enter_info != null)
        {
            // BattleVSPlayer is set up only when the reply carries enter_info. Otherwise it keeps
            // whatever it had before.
            Game.BattleVSPlayer.Init(enter.enter_info);
        }
        // The notification fires after all the caches are filled and before the scene load is
        // requested, so listeners still run in the current scene.
        Game.MonitorEnterProcess_bw();
        // 进入主城
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
    }

    // 退出登录的确认
    private static void OnLogout_bw(object body)
    {
        // The logout reply's body is not read.
        Game.MonitorLogoutGame_bw();
    }

    private static void OnErrCode_bw(object body)
    {
        // The error code is passed unchanged. Mapping it to text happens in the notification.
        Game.Instance.MonitorServerErrCode_bw(((S2CStructErrorCode)body).error_code);
    }
    #endregion

    #region 公告
    private static void OnMarquee_bw(object body)
    {
        // Marquee messages are not stored. The role name, type and three arguments go straight to
        // the notification.
        S2CStructMarquee m = (S2CStructMarquee)body;
        // The three args are passed through uninterpreted.
        Game.MonitorSplurge_bw(m.role_name, m.type, m.arg1, m.arg2, m.arg3);
    }

    private static void OnNotice_bw(object body)
    {
        // A notice uses the one-argument notification.
        Game.MonitorGameMasterNotify_bw(((StructString)body).value);
    }

    private static void OnSendNotice_bw(object body)
    {
        // A sent notice adds GC_ClientRight, cast to int, as the second argument, which sets it
        // apart from a plain notice.
        Game.MonitorGameMasterNotify_bw(((StructString)body).value, (int)GCGameText_bw.GC_ClientRight);
    }

    private static void OnLimitActivityBegin_bw(object body)
    {
        // The body carries the activity Id as an int.
        int id = ((StructInt)body).value;
        // The Contains check keeps one entry per Id. A repeated begin for the same Id adds nothing
        // but still notifies.
        if (!Game.Instance.LimitActivityList.Contains(id))
        {
            Game.Instance.LimitActivityList.Add(id);
        }
        // 1 is passed for begin and 0 for end.
        Game.MonitorActivityStatus(id, 1);
    }

    private static void OnLimitActivityEnd_bw(object body)
    {
        // The end message carries the same Id as the begin message.
        int id = ((StructInt)body).value;
        // Remove takes out the first matching entry. An Id that was never begun leaves the list
        // unchanged.
        Game.Instance.LimitActivityList.Remove(id);
        // The end is notified even when the Id was not in the list.
        Game.MonitorActivityStatus(id, 0);
    }

    // 登录时正在进行的限时活动
    private static void OnLimitActivityLogin_bw(object body)
    {
        // The list is cleared first, so it holds only the activities the server reports as running
        // at login.
        Game.Instance.LimitActivityList.Clear();
        // The Ids arrive as longs in StructLongs.
        foreach (long id in ((StructLongs)body).values)
        {
            // Each long is cast to int. Unlike OnLimitActivityBegin_bw, there is no Contains
            // check, so an Id repeated in the login list is stored twice. No notification fires
            // for this message.
            Game.Instance.LimitActivityList.Add((int)id);
        }
    }
    #endregion

    #region 角色资源
    private static void OnEnergy_bw(object body)
    {
        // Stamina is not written to ClientRoleInfo here. Only the notification receives it.
        Game.MonitorStamina_bw(((StructLong)body).value);
    }

    private static void OnMoney_bw(object body)
    {
        // The gold is overwritten with the server's total, not added to it. ClientRoleInfo must
        // already be set by the enter-game reply.
        Game.ClientRoleInfo.gold = ((StructLong)body).value;
        // This notification carries no amount, so listeners read the new gold from ClientRoleInfo.
        Game.MonitorChangeMoney_bw();
    }

    private static void OnCrystal_bw(object body)
    {
        // The new crystal total replaces the old one. The difference only decides which extra
        // notification fires.
        long value = ((StructLong)body).value;
        // The old value is read before the overwrite so the direction can be worked out.
        long old = Game.ClientRoleInfo.crystal;
        Game.ClientRoleInfo.crystal = value;
        // For example, 100 to 150 fires Add then Change, 100 to 80 fires Sub then Change, and an
        // unchanged total fires only Change.
        if (value > old)
        {
            Game.MonitorAddDiamond_bw();
        }
        else if (value < old)
        {
            Game.MonitorSubDiamond_bw();
        }
        // The change notification fires on every crystal message, including ones that leave the
        // value the same.
        Game.MonitorChangeDiamond_bw();
    }

    private static void OnTicket_bw(object body)
    {
        // Tickets follow the same pattern as crystals: overwrite, then an Add or Sub notification
        // by direction, then always Change.
        long value = ((StructLong)body).value;
        long old = Game.ClientRoleInfo.ticket;
        Game.ClientRoleInfo.ticket = value;
        if (value > old)
        {
            // Fires only when the ticket total went up.
            Game.MonitorAddTicket_bw();
        }
        else if (value < old)
        {
            // Fires only when the ticket total went down.
            Game.MonitorSubTicket_bw();
        }
        // Fires for every ticket message, whatever the direction.
        Game.MonitorChangeTicket_bw();
    }

    // 声望 (功勋): 这次得到的声望记下, PVP结算界面显示
    private static void OnHonor_bw(object body)
    {
        // The honor arrives as a long and is cast to int before it is compared or stored.
        int honor = (int)((StructLong)body).value;
        // Reputation is set only when the value changed, so a repeated same-value message leaves
        // the previous gain in place.
        if (honor != Game.ClientRoleInfo.honor)
        {
            // The gain is the new total minus the old one. For example, 300 to 340 gives
            // Reputation 40, and a drop gives a negative value. It has to be computed before the
            // store on the next line.
            Game.BattleVSPlayer.Reputation = honor - Game.ClientRoleInfo.honor;
        }
        // The new total is stored only after the difference has been taken.
        Game.ClientRoleInfo.honor = honor;
        Game.MonitorChangeHonor_bw();
        // The prestige notification receives the new total directly. The honor notification takes
        // no argument.
        Game.MonitorChangePrestige_bw(honor);
    }

    private static void OnExp_bw(object body)
    {
        // Experience is overwritten, and the notification is told that no level-up happened.
        Game.ClientRoleInfo.experience = ((StructLong)body).value;
        Game.MonitorChangeRoleLevelExp_bw(false);
    }

    private static void OnLevel_bw(object body)
    {
        // The level arrives as a long and is cast to int.
        int level = (int)((StructLong)body).value;
        // A level-up is detected before the overwrite. For example, 9 to 10 gives true, while an
        // equal or lower level gives false.
        bool lvUp = level > Game.ClientRoleInfo.role_level;
        Game.ClientRoleInfo.role_level = level;
        // The same notification serves experience changes, with false from OnExp_bw, and level
        // changes.
        Game.MonitorChangeRoleLevelExp_bw(lvUp);
    }

    private static void OnVip_bw(object body)
    {
        // The VIP manager is updated first, and then the notification gets the same level.
        Game.VipMgr.SetVipLevel_bw(((S2CStructVip)body).vip_level);
        Game.MonitorUpdateVIPLv_bw(((S2CStructVip)body).vip_level);
    }

    private static void OnTotalCharge_bw(object body)
    {
        // The total charge is stored on VipMgr.CurCost, and the notification gets the same value.
        Game.VipMgr.CurCost = ((StructInt)body).value;
        Game.MonitorVIPTotalCount_bw(((StructInt)body).value);
    }

    // 领取VIP奖励: VIP等级
    private static void OnVipAward_bw(object body)
    {
        Game.MonitorGainVIPAward_bw(((StructInt)body).value);
    }
    #endregion

    #region 次数
    private static void OnDayCount_bw(object body)
    {
        // Day counts are passed as a single StructDayCount. No cache is written here.
        Game.MonitorUpdateDayCount_bw((StructDayCount)body);
    }

    private static void OnDataCount_bw(object body)
    {
        // This goes through the instance notification, which receives the whole StructCount.
        Game.Instance.MonitorUpdateDataCount_bw((StructCount)body);
    }

    // 每日数据重置: 摇钱树, 每日奖励, 每日次数, 副本次数
    private static void OnDailyDataReset_bw(object body)
    {
        // Each part of the reset is optional, and a null part is skipped without any notification
        // for it.
        S2CStructResetDailyData reset = (S2CStructResetDailyData)body;
        if (reset.golden_apple != null)
        {
            // The apple tree reset gets the max count and both use counts. The money and exploit
            // amounts are not part of a reset.
            Game.MonitorResetAppleTree_bw(reset.golden_apple.max_count, reset.golden_apple.money_use_count, reset.golden_apple.exploit_use_count);
        }
        if (reset.daily_reward != null)
        {
            // The daily reward object is passed as received.
            Game.MonitorDailyReward_bw(reset.daily_reward);
        }
        if (reset.day_count != null)
        {
            // The inner day_count list is passed, not its wrapper.
            Game.MonitorResetDayCount_bw(reset.day_count.day_count);
        }
        if (reset.copy_day_count != null)
        {
            // Going through OnCopyDayCount_bw keeps the reset on the same caching and notification
            // path as the standalone copy-count message. It also means copy_day_count must be an
            // S2CStructCopyDayCount.
            OnCopyDayCount_bw(reset.copy_day_count);
        }
    }

    private static void OnCopyDayCount_bw(object body)
    {
        // The hero copy counts replace the previous list as a whole.
        Game.Instance._HeroCopyCountInfoList = ((S2CStructCopyDayCount)body).copy_day_count;
        Game.MonitorHeroCopyDayCount_bw();
    }

    // 购买英雄副本次数成功
    private static void OnBuyCopyDayCount_bw(object body)
    {
        // The purchase reply's body is not read. Game decides what to refresh.
        Game.CopyDyCount_bw();
    }

    private static void OnAppleMoney_bw(object body)
    {
        S2CStructGoldenApple a = (S2CStructGoldenApple)body;
        // Both apple replies pass the same five-argument call. Only the fourth argument differs:
        // money here.
        Game.MonitorShakeAppleTree_bw(a.max_count, a.money_use_count, a.exploit_use_count, a.money, a.crit_count);
    }

    private static void OnAppleExploit_bw(object body)
    {
        S2CStructGoldenApple a = (S2CStructGoldenApple)body;
        // Here the fourth argument is exploit, where OnAppleMoney_bw passes money.
        Game.MonitorShakeAppleTree_bw(a.max_count, a.money_use_count, a.exploit_use_count, a.exploit, a.crit_count);
    }

    private static void OnDailyReward_bw(object body)
    {
        S2CStructDrawDailyReward r = (S2CStructDrawDailyReward)body;
        // Reward type, reward, item list and arena rank are passed through together.
        Game.MonitorDailyRewardNew_bw(r.reward_type, r.daily_reward, r.rewards, r.pvai_rank);
    }

    private static void OnChapterReward_bw(object body)
    {
        S2CStructChapterReward reward = (S2CStructChapterReward)body;
        // The chapter's entry takes the server's hasReward value, which can clear a mark set
        // earlier by the notify message.
        Game.BattleSysMgr.BattleCopyAwardList[reward.chapterId] = reward.hasReward;
        // Only the chapter reward contents go to the notification.
        Game.MonitorGetCopyAward_bw(reward.chapterReward);
    }

    // 章节有可领取的星级奖励
    private static void OnChapterRewardNotify_bw(object body)
    {
        // The notify marks the chapter with 1 and fires no notification of its own.
        Game.BattleSysMgr.BattleCopyAwardList[((StructInt)body).value] = 1;
    }

    // 副本通关
    private static void OnCopyPassed_bw(object body)
    {
        S2CStructCopyPassed passed = (S2CStructCopyPassed)body;
        // The battle system records the pass and its star count before the guide is told.
        Game.BattleSysMgr.CopyPassed_bw(passed.copy_id, passed.star);
        // The guide gets the copy Id with null as its second argument.
        Game.GuideMgr.OnScenePassed(passed.copy_id, null);
    }

    private static void OnTowerBuyCount_bw(object body)
    {
        // The tower purchase reply's body is not read.
        Game.MonitorTowerBuyCount();
    }
    #endregion

    #region 挂机
    private static void OnHangBegin_bw(object body)
    {
        S2CStructCopyAfk h = (S2CStructCopyAfk)body;
        // All the hang handlers cast the same S2CStructCopyAfk and pass the same seven fields.
        // Only the notification they call differs.
        Game.MonitorBeginHang_bw(h.copy_id, h.total_count, h.call_result_count, h.interval, h.left_time, h.rewards, h.monster);
    }

    private static void OnHangAction_bw(object body)
    {
        S2CStructCopyAfk h = (S2CStructCopyAfk)body;
        // This is the periodic result of a running hang.
        Game.MonitorHangAction_bw(h.copy_id, h.total_count, h.call_result_count, h.interval, h.left_time, h.rewards, h.monster);
    }

    private static void OnHangCancel_bw(object body)
    {
        S2CStructCopyAfk h = (S2CStructCopyAfk)body;
        // Cancelling passes the hang's state as it stood when it was cancelled.
        Game.MonitorCancelHang_bw(h.copy_id, h.total_count, h.call_result_count, h.interval, h.left_time, h.rewards, h.monster);
    }

    private static void OnHangSpeedUp_bw(object body)
    {
        S2CStructCopyAfk h = (S2CStructCopyAfk)body;
        // The speed-up reply passes the updated time and result counts.
        Game.MonitorHangSpeedUp_bw(h.copy_id, h.total_count, h.call_result_count, h.interval, h.left_time, h.rewards, h.monster);
    }

    private static void OnHangOffline_bw(object body)
    {
        S2CStructCopyAfk h = (S2CStructCopyAfk)body;
        // Results gained while offline use their own notification.
        Game.MonitorHangOfflineAction_bw(h.copy_id, h.total_count, h.call_result_count, h.interval, h.left_time, h.rewards, h.monster);
    }

    private static void OnHangLastCheck_bw(object body)
    {
        S2CStructCopyAfk h = (S2CStructCopyAfk)body;
        // 离线时挂机已结束: 进入主城时上报离线挂机的结果
        if (h.copy_id != 0 && h.left_time == 0)
        {
            // This Id is kept on Game.Instance so that entering the city can report the offline
            // result.
            Game.Instance._OfflineHangCopyID = h.copy_id;
        }
        // The notification fires for every last-check reply, whether or not an Id was recorded.
        Game.MonitorHangLastCheck_bw(h);
    }

    // 在线挂机开始: 剩余时间
    private static void OnOnlineHangBegin_bw(object body)
    {
        // The long passed is the remaining time.
        Game.MonitorOnlineHangBegin_bw(((StructLong)body).value);
    }

    // 在线挂机结束
    private static void OnOnlineHangEnd_bw(object body)
    {
        // The end message's body is not read.
        Game.MonitorCancelOnlineHang_bw();
    }

    private static void OnOnlineHangExp_bw(object body)
    {
        // The experience gained is passed to the notification and is not added to ClientRoleInfo
        // here.
        Game.MonitorOnlineHangGetExp_bw(((StructLong)body).value);
    }

    private static void OnOfflineExp_bw(object body)
    {
        // This serves both offline-experience Ids.
        Game.MonitorOfflineExp_bw(((StructLong)body).value);
    }
    #endregion

    #region 物品与背包
    private static void OnItemCreate_bw(object body)
    {
        S2CStructBagAddItem add = (S2CStructBagAddItem)body;
        // A fresh ClientItem is built for each create message. No lookup checks whether the Id
        // already exists.
        ClientItem cItem = new ClientItem();
        // Init receives the template item_id, the count, the bind flag and the data string.
        cItem.Init(add.item_id, add.count, add.bind, add.data);
        // _ItemID is set after Init, so whatever Init left there is replaced by the server's
        // instance Id. Later messages look the item up by this Id.
        cItem._ItemID = add.id;
        // The item is registered before the notification so that listeners can already find it by
        // Id.
        Game.ItemPublican.AddItemData_bw(cItem);
        // The create notification gets the same object that was registered.
        Game.MonitorCreateItem_bw(cItem);
    }

    // 物品放入格子 (新物品或移动): 原来的格子一并通知
    private static void OnItemSet_bw(object body)
    {
        // Placement only moves an item that is already registered. The item is looked up by the
        // server Id.
        S2CStructBagPlaceItem place = (S2CStructBagPlaceItem)body;
        ClientItem cItem;
        // An unknown Id is ignored without a notification.
        if (Game.ItemPublican.LocateItemData_bw(place.id, out cItem))
        {
            // PlaceItem_bw returns the slot the item came from, and that slot is passed on so
            // listeners can refresh both slots.
            int srcSlot = Game.StockTake.PlaceItem_bw(cItem, place.slot_id);
            Game.MonitorSetItemSlot_bw(cItem, srcSlot);
        }
    }

    // 装备的可变数据 (强化等级, 宝石孔) 改变
    private static void OnItemData_bw(object body)
    {
        // The update carries the item's Id and a packed data string.
        S2CStructUpdateItemInfo upd = (S2CStructUpdateItemInfo)body;
        ClientItem cItem;
        // Items with no Mutable part, or unknown Ids, are skipped silently.
        if (Game.ItemPublican.LocateItemData_bw(upd.id, out cItem) && cItem.Mutable != null)
        {
            // The packed string is unpacked into the existing Mutable object, so the item
            // reference stays the same.
            cItem.Mutable.UnpackDataStr_bw(upd.data);
            Game.MonitorChangeItemData_bw(cItem);
        }
    }

    // 获得物品的统计 (礼包等): 弹出获得物品框
    private static void OnItemGiftCount_bw(object body)
    {
        // The gift counts are stored on Game.Instance, and the notification takes no argument.
        Game.Instance.itemCounts = ((S2CStructItemCount)body).items;
        Game.MonitorItemCountNum_bw();
    }

    private static void OnItemNumber_bw(object body)
    {
        // Count updates locate the item by its server Id.
        S2CStructUpdateItemNumber upd = (S2CStructUpdateItemNumber)body;
        ClientItem cItem;
        if (Game.ItemPublican.LocateItemData_bw(upd.id, out cItem))
        {
            // The change is the new count minus the stored one. For example, 3 to 10 gives 7 and 3
            // to 1 gives -6. It must be computed before the store below.
            int change = upd.count - cItem._QualityValue;
            // _QualityValue holds the item's count here.
            cItem._QualityValue = upd.count;
            // The count notification fires before the general item-changed notification.
            Game.MonitorChangeItemQuality_bw(cItem, change);
            Game.MonitorChangeItem_bw(cItem);
        }
    }

    private static void OnItemDestroy_bw(object body)
    {
        // A destroy message for an unknown Id does nothing.
        S2CStructBagDeleteItem del = (S2CStructBagDeleteItem)body;
        ClientItem cItem;
        if (Game.ItemPublican.LocateItemData_bw(del.id, out cItem))
        {
            // The item leaves the registry and then the bag. The slot from the message goes to the
            // notification.
            Game.ItemPublican.RemoveItemData_bw(del.id);
            // The bag removal gets the located ClientItem, not the Id.
            Game.StockTake.RemoveItem_bw(cItem);
            // The slot_id passed is the one in the message, not one read from the bag.
            Game.MonitorDeleteItem_bw(cItem, del.slot_id);
        }
    }

    private static void OnMainBagSize_bw(object body)
    {
        // The main bag size is stored on ClientRoleInfo.
        Game.ClientRoleInfo.main_bag_size = ((StructInt)body).value;
        Game.MonitorChangePackageSize_bw();
    }

    private static void OnGemBagSize_bw(object body)
    {
        // The gem bag size is also stored on ClientRoleInfo, with its own notification.
        Game.ClientRoleInfo.gem_bag_size = ((StructInt)body).value;
        Game.MonitorJewelPackageSize_bw();
    }

    // 神力背包的格子数
    private static void OnGodGoldBagSize_bw(object body)
    {
        // Unlike the main and gem bags, this size goes to the god-power bag object's capacity and
        // not to ClientRoleInfo.
        Game.StockTake.GetPlayerBag_bw((int)Enum_Container_Style.Container_Style_GodPower).SetCapacity_bw(((StructInt)body).value);
        Game.MonitorChangeGodGoldSize_bw();
    }
    #endregion

    #region 任务
    private static void OnQuestAccept_bw(object body)
    {
        // The quest Id passes through unchanged.
        Game.MonitorAcceptQuest_bw(((StructInt)body).value);
    }

    private static void OnQuestFinish_bw(object body)
    {
        // Finishing a main quest and finishing a daily quest use separate notifications.
        Game.MonitorFinishQuest_bw(((StructInt)body).value);
    }

    private static void OnDailyQuestFinish_bw(object body)
    {
        Game.MonitorFinishDailyQuest_bw(((StructInt)body).value);
    }

    // 今日日常任务
    private static void OnDailyQuests_bw(object body)
    {
        // The daily quests go to QuestMgr before listeners are told.
        Game.QuestMgr.SetDailyQuests_bw(((S2CStructDailyMission)body).mission);
        Game.MonitorGetDailyQuest_bw();
    }

    // 任务状态: 可接, 已接, 可交, 已完成
    private static void OnQuestStates_bw(object body)
    {
        // Quest states are stored without a notification.
        Game.QuestMgr.SetQuestStates_bw(((S2CStructMissions)body).missions);
    }

    // 任务条件的进度
    private static void OnQuestFactorCount_bw(object body)
    {
        // Factor progress is stored without a notification.
        Game.QuestMgr.SetQuestFactorCount_bw((S2CStructMissionData)body);
    }

    private static void OnDailyQuestGiveUp_bw(object body)
    {
        // Give-up passes true and up-star passes false, with the same result type for both.
        Game.QuestMgr.SetDailyQuestResult_bw((S2cstructmissionUpStar)body, true);
        Game.MissionDailyGiveUp_bw();
    }

    private static void OnDailyQuestUpStar_bw(object body)
    {
        S2cstructmissionUpStar result = (S2cstructmissionUpStar)body;
        Game.QuestMgr.SetDailyQuestResult_bw(result, false);
        // The up-star notification also gets the mission Id, its level and the result.
        Game.MissionDailyUp_bw(result.mission_id, result.level, result.result);
    }
    #endregion

    #region 好友与聊天
    private static void OnFriendList_bw(object body)
    {
        // The whole friend list object is replaced. The add, remove and online handlers below edit
        // its friends list, so they rely on this message having arrived first.
        Game.FriendInfoList = (S2CStructFriendList)body;
        Game.MonitorSetFriendList_bw();
    }

    private static void OnFriendAdd_bw(object body)
    {
        // The friend is appended with no duplicate check.
        Game.FriendInfoList.friends.Add(((S2CStructFriendApplySuccess)body).friend);
        Game.MonitorAddFriend_bw();
    }

    private static void OnFriendApplySuccess_bw(object body)
    {
        // This is the same append as OnFriendAdd_bw, with a different notification.
        Game.FriendInfoList.friends.Add(((S2CStructFriendApplySuccess)body).friend);
        Game.MonitorAddFriendSuccess_bw();
    }

    private static void OnFriendApply_bw(object body)
    {
        // Each applicant goes to the friend manager one by one. No notification fires from here.
        foreach (StructFriend f in ((S2CStructFriendApplyList)body).friends)
        {
            Game.Instance._FriendMgr.AddFriendApply_bw(f);
        }
    }

    private static void OnFriendRemove_bw(object body)
    {
        // The body carries the removed friend's role Id.
        long roleId = ((StructLong)body).value;
        // Every friend with that roleId is removed. An unknown Id removes none.
        Game.FriendInfoList.friends.RemoveAll(delegate(StructFriend f) { return f.roleId == roleId; });
        // DoRemoveFriend fires whether or not any friend matched.
        Game.DoRemoveFriend();
    }

    // 其他玩家的装备
    private static void OnFriendEquip_bw(object body)
    {
        // The equipment goes to the friend manager, and the notification takes no argument.
        Game.Instance._FriendMgr.SetFriendEquipInfo_bw((S2CStructFriendEquipInfo)body);
        Game.MonitorOtherRoleEquip_bw();
    }

    // 竞技场被挑战: 记下复仇对象
    private static void OnPvaiAttacker_bw(object body)
    {
        S2CStructPvaiAttacker attacker = (S2CStructPvaiAttacker)body;
        // The attacker's name and role Id are passed to the revenge manager.
        Game.PVAIRevengeMgr.DoGetRevengeTarget(attacker.role_name, attacker.role_id);
    }

    private static void OnFriendOnline_bw(object body)
    {
        S2CStructFriendOnline online = (S2CStructFriendOnline)body;
        // Every friend entry with a matching roleId is updated in place, so no new entry is added
        // for an unknown Id.
        foreach (StructFriend f in Game.FriendInfoList.friends)
        {
            if (f.roleId == online.friend_id)
            {
                // Online state, level and bless flag are overwritten together.
                f.is_online = online.friend_state;
                f.level = online.friend_level;
                f.can_bless = online.can_bless;
            }
        }
        // The whole-list notification fires even when no friend matched.
        Game.MonitorSetFriendList_bw();
    }

    // 聊天: 记入聊天内容, 按频道通知
    private static void OnTalkMessage_bw(object body)
    {
        S2CStructTalkMessage talk = (S2CStructTalkMessage)body;
        // The message is kept in ChatContents as a ChatCellData before the notification.
        Game.ChatContents.Add(new ChatCellData(talk));
        // The channel is msg_type cast to int, and the colour passed is always white.
        Game.MonitorChatContentInfo_bw((int)talk.msg_type, talk.message, (int)ChatColor_bw.White);
    }
    #endregion

    #region 主城
    private static void OnCityEnter_bw(object body)
    {
        S2CStructTownEnter town = (S2CStructTownEnter)body;
        // The town Id is stored on Game._CurGameCityID.
        Game._CurGameCityID = town.town_id;
        // The player list from the reply replaces the cached one by reference.
        Game.NetHallPlayerInfoList = town.players;
        Game.MonitorCityEnter_bw();
    }

    private static void OnCityEnterNotify_bw(object body)
    {
        // The entering player's attributes come in player_attr.
        StructPlayerInfo player = ((S2CStructTownEnterNotify)body).player_attr;
        // Any older entry for the same role is removed first, so a player who re-enters is listed
        // only once.
        RemoveNetPlayer_bw(player.role_id);
        // The new record is appended after the removal.
        Game.NetHallPlayerInfoList.Add(player);
        Game.MonitorCityEnterNotify_bw();
    }

    private static void OnCityQuit_bw(object body)
    {
        // Only the role Id is needed to drop the player.
        long roleId = ((S2CStructTownQuitNotify)body).role_id;
        RemoveNetPlayer_bw(roleId);
        // Listeners get the role Id of the player who left.
        Game.MonitorCityQuit_bw(roleId);
    }

    private static void OnCityEquip_bw(object body)
    {
        StructPlayerInfo player = (StructPlayerInfo)body;
        // The cached record is looked up by role Id, and the result is null when the player is not
        // cached.
        StructPlayerInfo cached = Game.GetPlayerInfo_bw(player.role_id);
        if (cached != null)
        {
            // Body, weapon and fashion are copied into the cached record, but other fields are
            // kept.
            cached.body = player.body;
            cached.weapon = player.weapon;
            cached.fashion_id = player.fashion_id;
        }
        // The notification always gets the message's values, even when no cached record existed.
        // fashion_id is not passed.
        Game.MonitorGameCityEquip_bw(player.role_id, player.body, player.weapon);
    }

    private static void OnCityPrestige_bw(object body)
    {
        StructPlayerInfo player = (StructPlayerInfo)body;
        StructPlayerInfo cached = Game.GetPlayerInfo_bw(player.role_id);
        if (cached != null)
        {
            // Only honor is copied into the cached record.
            cached.honor = player.honor;
        }
        // Listeners receive the role Id and the new honor.
        Game.MonitorUpdateCityPrestige_bw(player.role_id, player.honor);
    }

    private static void OnCityLevel_bw(object body)
    {
        StructPlayerInfo player = (StructPlayerInfo)body;
        StructPlayerInfo cached = Game.GetPlayerInfo_bw(player.role_id);
        if (cached != null)
        {
            // Only role_level is copied.
            cached.role_level = player.role_level;
        }
        // The notification fires even for uncached players.
        Game.MonitorUpdateCityLevel_bw(player.role_id, player.role_level);
    }

    private static void RemoveNetPlayer_bw(long roleId)
    {
        // RemoveAll drops every entry with the role Id, so duplicates go as well.
        Game.NetHallPlayerInfoList.RemoveAll(delegate(StructPlayerInfo p) { return p.role_id == roleId; });
    }
    #endregion

    #region 宝石, 神纹, 神力, 修炼
    // 装备上的宝石孔, 没有这件装备或这个孔时为 null
    private static EquipJewelSlot_bw FindJewelSlot_bw(long equipId, int slotID)
    {
        // This helper serves the three gem handlers below.
        ClientItem equip;
        // Unknown items, and items without a Mutable part, end the search with null.
        if (Game.ItemPublican.LocateItemData_bw(equipId, out equip) && equip.Mutable != null)
        {
            // The slots are scanned in order.
            foreach (EquipJewelSlot_bw slot in equip.Mutable.Slots)
            {
                // The first slot whose _SlotID matches is returned.
                if (slot._SlotID == slotID)
                {
                    return slot;
                }
            }
        }
        // Null also covers an item that has no slot with that Id.
        return null;
    }

    private static void OnGemOpenHole_bw(object body)
    {
        S2CStructGemOpenHole hole = (S2CStructGemOpenHole)body;
        // The opened hole is looked up on the item named in the message.
        EquipJewelSlot_bw slot = FindJewelSlot_bw(hole.item_id, hole.gem_hole);
        if (slot != null)
        {
            // The slot is marked open only when it was found.
            slot._HasBeOpened = true;
        }
        // The notification fires whether or not the local slot was found.
        Game.MonitorMakeJewelSlot_bw(hole.item_id, hole.gem_hole);
    }

    private static void OnGemFill_bw(object body)
    {
        S2CStructGemFill fill = (S2CStructGemFill)body;
        EquipJewelSlot_bw slot = FindJewelSlot_bw(fill.equip_id, fill.gem_hole);
        if (slot != null)
        {
            // The gem Id is written into the slot.
            slot._ItemID = fill.gem_id;
        }
        // The notification gets the equipment, the gem and the hole.
        Game.MonitorEmbJewel_bw(fill.equip_id, fill.gem_id, fill.gem_hole);
    }

    private static void OnGemPutOff_bw(object body)
    {
        S2CStructGemPutOff off = (S2CStructGemPutOff)body;
        EquipJewelSlot_bw slot = FindJewelSlot_bw(off.equip_id, off.gem_hole);
        if (slot != null)
        {
            // Taking a gem off sets the slot's _ItemID to 0.
            slot._ItemID = 0;
        }
        // DoGemUnLoad runs even when the slot was not found locally.
        Game.DoGemUnLoad(off.equip_id, off.gem_hole);
    }

    private static void OnRuneStone_bw(object body)
    {
        // The rune stone count is stored on ClientRoleInfo.
        Game.ClientRoleInfo.glyphs_stone = ((StructInt)body).value;
        Game.MonitorUpdateRuneStone_bw();
    }

    private static void OnRuneOpenSize_bw(object body)
    {
        Game.ClientRoleInfo.glyphs_open_size = ((StructInt)body).value;
        // The open rune size is stored on ClientRoleInfo.
        Game.MonitorUpdateRuneOpenSize_bw();
    }

    private static void OnRuneFill_bw(object body)
    {
        // The hole data goes to the rune manager's FlagUp, as the attribute replies also do.
        Game.RuneMgr.FlagUp((S2CStructGlyphsHole)body);
        Game.MonitorOnGlyFilled_bw();
    }

    private static void OnRuneUnload_bw(object body)
    {
        S2CStructGlyphsPutOff off = (S2CStructGlyphsPutOff)body;
        // Unloading passes the equipment Id and the hole number.
        Game.RuneMgr.GoFlagup(off.equip_id, off.glyphs_hole);
        Game.MonitorUpdateRuneInfoSize_bw();
    }

    // 神纹属性激活, 锁定, 洗炼
    private static void OnRuneAttr_bw(object body)
    {
        // The attribute replies share FlagUp with fill, but fire the rune-size notification.
        Game.RuneMgr.FlagUp((S2CStructGlyphsHole)body);
        Game.MonitorUpdateRuneInfoSize_bw();
    }

    private static void OnGodGoldMerge_bw(object body)
    {
        // The merge result goes straight to the notification.
        Game.MonitorMergeGodGold_bw((S2CStructLifeStoneMerge)body);
    }

    private static void OnTraining_bw(object body)
    {
        // A training reply passes false, and unlike the save reply it does not touch
        // ClientRoleInfo.training_value.
        Game.AttrMgr.SetTraining_bw((StructRoleTraining)body, false);
        // The same flag value is passed to the attribute notification.
        Game.MonitorUpdateAttrData_bw((StructRoleTraining)body, false);
    }

    private static void OnTrainingSave_bw(object body)
    {
        // Saving stores the body on ClientRoleInfo first, so it outlives the manager call.
        Game.ClientRoleInfo.training_value = (StructRoleTraining)body;
        // True is passed, as the enter-game reply also does.
        Game.AttrMgr.SetTraining_bw((StructRoleTraining)body, true);
        Game.MonitorUpdateAttrData_bw((StructRoleTraining)body, true);
    }

    // 角色战斗属性
    private static void OnFightAttr_bw(object body)
    {
        // The fight attributes replace RoleBattleData.Battle.
        Game.RoleBattleData.Battle = (StructFightAttribute)body;
        // The notification takes no argument.
        Game.MonitorChangeBattleAttr_bw();
    }
    #endregion

    #region 活动, 邮件, 首充, 商城, 版本
    private static void OnRemoveActivity_bw(object body)
    {
        // The activity Id is passed to the bulletin manager.
        Game.GbullMgr.RemoveActivitys(((StructInt)body).value);
    }

    private static void OnPvaiRank_bw(object body)
    {
        // The arena rank is passed to the bulletin manager.
        Game.GbullMgr.PvaiRank(((StructInt)body).value);
    }

    // 竞技场对手
    private static void OnPvaiInit_bw(object body)
    {
        // The opponent list goes to BattleVSPlayer.
        Game.BattleVSPlayer.DoStartArena(((S2CStructPvaiInit)body).players);
    }

    // 竞技场战报
    private static void OnPvaiLog_bw(object body)
    {
        // The battle logs go to BattleVSPlayer.
        Game.BattleVSPlayer.DoArenaRecord(((S2CStructPvaiLog)body).logs);
    }

    private static void OnPvaiEnd_bw(object body)
    {
        // The arena result is handed over before the guide check.
        Game.BattleVSPlayer.DoOverOfArena((S2CStructPvaiEnd)body);
        // 2: 挑战失败
        if (((S2CStructPvaiEnd)body).result == 2)
        {
            // The guide reacts only when the result is 2.
            Game.GuideMgr.OnPVAILose_bw();
        }
    }

    // 购买后的竞技场挑战次数
    private static void OnPvaiBuyCount_bw(object body)
    {
        // The purchased count arrives as a long and is cast to int.
        Game.BattleVSPlayer.DoArenaChangedNumber((int)((StructLong)body).value);
    }

    // PVP胜负场次
    private static void OnPvpInfo_bw(object body)
    {
        // The whole victory info goes through.
        Game.BattleVSPlayer.DoRefreshPvpInfo((StructPvpVictoryInfo)body);
    }

    // PVP剩余次数
    private static void OnPvpLeftCount_bw(object body)
    {
        // The remaining count passes through.
        Game.BattleVSPlayer.DoChangePVPLeftCount(((StructInt)body).value);
    }

    private static void OnPvpRoomList_bw(object body)
    {
        // The room list is refreshed with 0 as its first argument.
        Game.BattleVSPlayer.DoRefreshRoomList(0, ((S2CStructPVPRoomList)body).rooms);
    }

    // 房间已创建: 房间Id
    private static void OnPvpRoomOpened_bw(object body)
    {
        // Only the new room Id is passed.
        Game.BattleVSPlayer.DoCreatedRoom(((StructInt)body).value);
    }

    // 房间里的玩家与座位
    private static void OnPvpRoomPlayers_bw(object body)
    {
        // The players and their seats go to BattleVSPlayer.
        Game.BattleVSPlayer.DoRoomPlayers(((S2CStructPvpRoomPlayerInfos)body).players);
    }

    // 被踢出房间的角色
    private static void OnPvpKicked_bw(object body)
    {
        // The kicked role Id goes to BattleVSPlayer.
        Game.BattleVSPlayer.DoRemovePlayer(((StructLong)body).value);
    }

    private static void OnPvpReady_bw(object body)
    {
        // Ready and unready both call DoPlayerPrepared, with true here.
        Game.BattleVSPlayer.DoPlayerPrepared(true, ((StructLong)body).value);
    }

    private static void OnPvpUnready_bw(object body)
    {
        // False marks the player as not ready.
        Game.BattleVSPlayer.DoPlayerPrepared(false, ((StructLong)body).value);
    }

    // 多人副本房间列表: 多人副本界面打开时刷新
    private static void OnPveRoomList_bw(object body)
    {
        // GameObject.Find looks only at active objects named "PVEMore". When that window is not
        // open, the room list is dropped and not cached anywhere.
        if (UnityEngine.GameObject.Find("PVEMore") != null)
        {
            // RefreshRoomList runs only while that window is active.
            Game.MultiplePVE.RefreshRoomList((S2CStructPveRoomList)body);
        }
    }

    // 多人副本房间已创建
    private static void OnPveRoomCreate_bw(object body)
    {
        // Creation is also ignored while the window is not active.
        if (UnityEngine.GameObject.Find("PVEMore") != null)
        {
            Game.MultiplePVE.CreateRoom((S2CStructPveRoomCreate)body);
        }
    }

    private static void OnDayOnlineActivity_bw(object body)
    {
        // The online activity info is stored before the refresh.
        Game.GbNewActivity.GBNewActyOnline((StructActivityInfo)body);
        // This is the same refresh that OnDayOnlineRewards_bw calls.
        Game.OnlineDayReward_bw();
    }

    private static void OnLoginActivity_bw(object body)
    {
        // The login activity info goes to GbNewActivity.
        Game.GbNewActivity.GBNewActyDayLogin((StructActivityInfo)body);
        Game.LoginActivity_bw();
    }

    private static void OnDayOnlineReward_bw(object body)
    {
        // The reward Id passes through.
        Game.DayOnlineRewardszx_bw(((StructInt)body).value);
    }

    private static void OnLoginReward_bw(object body)
    {
        int rewardId = ((StructInt)body).value;
        // The reward Id is kept on GbNewActivity before the success call.
        Game.GbNewActivity.DayLoginRewardId = rewardId;
        Game.CommSuccReward_bw(rewardId);
    }

    private static void OnCheckVersion_bw(object body)
    {
        // The version reply is stored on GbullMgr before the check runs.
        Game.GbullMgr.CheckVersions = (S2CCheckVersion)body;
        Game.CheckVersion_bw();
    }

    // 精彩活动列表与各奖励的状态
    private static void OnActivities_bw(object body)
    {
        S2CActivitys a = (S2CActivitys)body;
        // The activities are stored before their reward states.
        Game.GbullMgr.GBActivityInfo(a.activitys);
        Game.GbullMgr.GBActivityRewards(a.activityRewards);
    }

    private static void OnActivityReward_bw(object body)
    {
        S2CGetActivityReward r = (S2CGetActivityReward)body;
        // The activity Id, reward Id and state pass through.
        Game.AwardSuccessGB(r.activityId, r.rewardId, r.rewardState);
    }

    // 激活码兑换所得
    private static void OnSerialNo_bw(object body)
    {
        // The rewards from the redeemed code go to Game.
        Game.UponCodeSuccess(((S2CUseSerial)body).rewards);
    }

    // 砸蛋所得与下次倍数
    private static void OnKnockEgg_bw(object body)
    {
        S2CStructKnockEggResp r = (S2CStructKnockEggResp)body;
        // The items gained and the next multiple pass through.
        Game.MonitorGetEggReward_bw(r.item_counts, r.multiple);
    }

    private static void OnEggTimes_bw(object body)
    {
        // The refresh message's body is not read.
        Game.MonitorRefreshEggTimes();
    }

    private static void OnEggList_bw(object body)
    {
        // The egg list refresh also ignores its body.
        Game.MonitorRefreshEggList();
    }

    // 每日在线活动各奖励的状态
    private static void OnDayOnlineRewards_bw(object body)
    {
        // The reward states are stored, and then the online reward view is refreshed.
        Game.GbNewActivity.GBNewActyReward(((S2CDayOnlineRewards)body).rewards);
        Game.OnlineDayReward_bw();
    }

    private static void OnRanking_bw(object body)
    {
        // The ranking list goes to ChartsInfoMgr.
        Game.ChartsInfoMgr.UpdateChartsList_bw((S2CRankingList)body);
    }

    private static void OnNewMail_bw(object body)
    {
        // The single mail is stored before its effect plays.
        Game.InforMgr.InfoerNewEMail((StructMail)body);
        Game.Email_Neweffect();
    }

    private static void OnFirstChargeReward_bw(object body)
    {
        // The reward value is stored on Game.GetFirstChargeReward.
        Game.GetFirstChargeReward = ((StructInt)body).value;
        Game.MonitorUserFirstChargeReward();
    }

    // 购买结果: 商品Id与数量
    private static void OnMallResult_bw(object body)
    {
        // The result carries the goods Id and the new count.
        S2CStructMallResult r = (S2CStructMallResult)body;
        // When Malllist has not been loaded yet, the ?? gives an empty list, so the loop does
        // nothing.
        foreach (StructMall mall in Game.Instance.Malllist ?? new List<StructMall>())
        {
            if (mall.id == r.mall_id)
            {
                // Every mall entry with the matching Id takes the server's count.
                mall.count = r.mall_count;
            }
        }
        // BuyGoods gets a two-element list of Id then count. For example, Id 12 and count 3 give
        // {12, 3}.
        Game.BuyGoods(new List<int> { r.mall_id, r.mall_count });
    }

    private static void OnBuyMallActivity_bw(object body)
    {
        Game.BuyActivityMall_bw(((StructInt)body).value);
    }

    private static void OnMallList_bw(object body)
    {
        // The whole list is replaced. OnMallResult_bw later edits its entries.
        Game.Instance.Malllist = ((S2CStructMallList)body).mallList;
    }

    private static void OnLoadMallActivity_bw(object body)
    {
        // The activity goes to MallActivityMgr.
        Game.MallActivityMgr.LoadMallActivity((StructMallActivity)body);
    }

    // 首充活动: 当前类型与奖励状态 (0 未充值, 1 可领取)
    private static void OnFirstChargeInfo_bw(object body)
    {
        S2CUserFirstChargeInfo info = (S2CUserFirstChargeInfo)body;
        // The type and reward state are stored before the notification.
        Game.OnlineCurActType = info.type;
        Game.OnlineCurActReward = info.reward;
        Game.MonitorUserFirstChargeInfo();
    }
    #endregion

    #region 花园, 宠物
    private static void OnGardenShow_bw(object body)
    {
        // The seed numbers go to GardenMgr, and the lands are kept on Game.Instance.
        Game.GardenMgr.FlowerSeedNumber((StructGarden)body);
        Game.Instance.GardenTypelist = ((StructGarden)body).lands;
        Game.MonitorGardenCreate_bw();
    }

    private static void OnGardenUpLand_bw(object body)
    {
        // The land value passes through.
        Game.MonitorGardenUpGod_bw(((StructInt)body).value);
    }

    // 购买种子成功 (无消息体)
    private static void OnGardenBuySeed_bw(object body)
    {
        // The body is not read.
        Game.MonitorGardenBuySeed_bw();
    }

    // 刷新后的种子品质
    private static void OnGardenRefreshSeed_bw(object body)
    {
        // Only the seed's level is passed on.
        Game.MonitorGardenLv_bw(((StructSeed)body).level);
    }

    // 种子品质升满 (无消息体)
    private static void OnGardenRefreshFull_bw(object body)
    {
        // The body is not read.
        Game.MonitorGardenMaxLv_bw();
    }

    private static void OnGardenGrow_bw(object body)
    {
        S2CGardenGrow grow = (S2CGardenGrow)body;
        // The plant type and the land Id pass through.
        Game.MonitorGardenPlantType_bw(grow.type, grow.land_id);
    }

    private static void OnGardenHarvest_bw(object body)
    {
        S2CGardenHarvest harvest = (S2CGardenHarvest)body;
        // The type, award and land Id pass through.
        Game.MonitorGardenHarvest_bw(harvest.type, harvest.award, harvest.land_id);
    }

    private static void OnGardenResetCD_bw(object body)
    {
        // The land value passes through.
        Game.MonitorGardenResetLandCDTime_bw(((StructInt)body).value);
    }

    private static void OnPetEvolution_bw(object body)
    {
        // Each pet reply passes its int value to its own Game method.
        Game.PetanimalEvolution_bw(((StructInt)body).value);
    }

    private static void OnPetAuto_bw(object body)
    {
        // The auto-evolution result passes through.
        Game.PetanimalAutomatuc_bw(((StructInt)body).value);
    }

    private static void OnPetMaterial_bw(object body)
    {
        // The material result passes through.
        Game.PetanimalMaterial_bw(((StructInt)body).value);
    }
    #endregion

    #region 公会
    private static void OnTradeUnionCreate_bw(object body)
    {
        // The new union goes to TradeUnionMgr.
        Game.TradeUnionMgr.DoCreateTradeUnion(((S2CStructCreateTradeUnionResp)body).tradeUnion);
    }

    private static void OnTradeUnionList_bw(object body)
    {
        // The union list goes to TradeUnionMgr.
        Game.TradeUnionMgr.DoUpdateTradeUnionList(((S2CStructTradeUnionList)body).tradeUnions);
    }

    private static void OnTradeUnionInfo_bw(object body)
    {
        // The body itself is the union.
        Game.TradeUnionMgr.DoInitTradeUnion((StructTradeUnion)body);
    }

    // 公会已解散 (无消息体): 与自己退出公会一样清空
    private static void OnTradeUnionDismiss_bw(object body)
    {
        // The dismiss reply has no role Id of its own, so the local role's Id is used.
        Game.TradeUnionMgr.DoTradeUnionQuitSuccess(Game.ClientRoleInfo.role_id);
    }

    private static void OnTradeUnionApply_bw(object body)
    {
        S2CStructTradeUnionApplySuccess apply = (S2CStructTradeUnionApplySuccess)body;
        // The union Id and flag pass through.
        Game.TradeUnionMgr.DoApplyTradeUnionSuccess(apply.tradeId, apply.flag);
    }

    private static void OnTradeUnionQuit_bw(object body)
    {
        // The quitting role's Id comes from the message.
        Game.TradeUnionMgr.DoTradeUnionQuitSuccess(((S2CStructQuitTradeUnion)body).roleId);
    }

    private static void OnTradeUnionInvite_bw(object body)
    {
        S2CStructInviteTradeUnion invite = (S2CStructInviteTradeUnion)body;
        // The inviter's name, the union Id and the union name pass through.
        Game.TradeUnionMgr.DoTradeUnionInvite(invite.roleName, invite.tradeId, invite.tradeName);
    }

    private static void OnTradeUnionInviteSuccess_bw(object body)
    {
        // The accepted member goes to TradeUnionMgr.
        Game.TradeUnionMgr.DoTradeUnionInviteSuccess(((S2CStructTradeUnionExamineResp)body).member);
    }

    private static void OnTradeUnionKick_bw(object body)
    {
        S2CStructTradeUnionKickRole kick = (S2CStructTradeUnionKickRole)body;
        // Both the kicker's role Id and the kicked role Id pass through.
        Game.TradeUnionMgr.DoTradeUnionKickSuccess(kick.roleId, kick.kickedRoleId);
    }

    private static void OnTradeUnionNotice_bw(object body)
    {
        S2CStructTradeUnionUpdateNotice notice = (S2CStructTradeUnionUpdateNotice)body;
        // The notice text and the editor's name pass through.
        Game.TradeUnionMgr.DoTradeUnionUpdateNotice(notice.notice, notice.roleName);
    }

    private static void OnTradeUnionExamine_bw(object body)
    {
        // The approved member goes to TradeUnionMgr.
        Game.TradeUnionMgr.DoTradeUnionAffirmApply(((S2CStructTradeUnionExamineResp)body).member);
    }

    private static void OnTradeUnionApplyList_bw(object body)
    {
        // The pending applications go to TradeUnionMgr.
        Game.TradeUnionMgr.DoTradeUnionApplyList(((S2CStructTradeUnionApplyList)body).applies);
    }

    private static void OnTradeUnionApplyRefuse_bw(object body)
    {
        // The refused role Id goes to TradeUnionMgr.
        Game.TradeUnionMgr.DoTradeUnionRefuseApply(((S2CStructTradeUnionDelApplyResp)body).roleId);
    }

    private static void OnTradeUnionBuffLimit_bw(object body)
    {
        // The buff limit value passes through.
        Game.TradeUnionMgr.DoTradeUnionBuffLimit(((StructInt)body).value);
    }
    #endregion

    #region 神灯
    // 好友请求祝福
    private static void OnLampBlessReq_bw(object body)
    {
        // The request is a string, passed as it is.
        Game.Lamp.RecGodLampBlessReq(((StructString)body).value);
    }

    private static void OnLampLeftTime_bw(object body)
    {
        // The remaining time passes through.
        Game.Lamp.DoLampLeftTime(((StructInt)body).value);
    }
    #endregion

    #region 登录成功, 对时, 技能, 声望, 神力, 龙珠, 主城, 闯天庭, 神灯, 活动奖励, 邮件
    // 登录成功: 会话已建立
    private static void OnSessionCreated_bw(object body)
    {
        // The body is not read.
        Game.MonitorLoginGameSuccess_bw();
    }

    // 与服务器对时
    private static void OnServerTime_bw(object body)
    {
        // The server time is set on the client info held by Game.Instance.
        Game.Instance.CInfo.ServerTime.SetServerTime_bw(((S2CStructServerTimeResp)body).server_time);
    }

    private static void OnPing_bw(object body)
    {
        S2CStructPingTimeResp ping = (S2CStructPingTimeResp)body;
        // The ping time and server time pass through.
        Game.MonitorPingServerProcess_bw(ping.time, ping.server_time);
    }

    private static void OnServerConnId_bw(object body)
    {
        // The connection Id string is stored with no notification.
        Game._ServerConnId = ((StructString)body).value;
    }

    // 全部技能
    private static void OnSkills_bw(object body)
    {
        // The skill list is cleared first, so only the skills in this message remain afterwards.
        Game.RoleSkillList.Clear();
        foreach (StructSkill skill in ((S2CStructSkills)body).skills)
        {
            // Each skill is stored through the same SetSkill_bw that the single-skill replies use.
            Game.RoleSkillList.SetSkill_bw(skill);
        }
        // -1 is passed after a full reload, whereas OnSkill_bw passes SetSkill_bw's return value.
        Game.MonitorUpdateSkillData_bw(-1);
    }

    // 技能升级, 装上技能栏
    private static void OnSkill_bw(object body)
    {
        // Whatever SetSkill_bw returns is passed straight to the notification.
        Game.MonitorUpdateSkillData_bw(Game.RoleSkillList.SetSkill_bw((StructSkill)body));
    }

    // 从技能栏卸下
    private static void OnSkillPutOff_bw(object body)
    {
        StructSkill skill = (StructSkill)body;
        // skill_index is set to 0 on the received object before it is stored.
        skill.skill_index = 0;
        Game.RoleSkillList.SetSkill_bw(skill);
        // The notification gets the skill's Id.
        Game.MonitorUnloadSkill_bw(skill.skill_id);
    }

    // 星运石 (竞技场界面显示)
    private static void OnFineStone_bw(object body)
    {
        // The stone count is stored with no notification.
        Game.ClientRoleInfo.fine_stone = ((StructLong)body).value;
    }

    // 炼金炉
    private static void OnGodGoldFurnaces_bw(object body)
    {
        // The four furnace replies share one notification and differ only in the operation value.
        Game.MonitorUpdateGodGold_bw(((S2CStructlifeStoneFurnaces)body).furnaces, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_NONE);
    }

    private static void OnGodGoldBatchRefine_bw(object body)
    {
        // The batch refine passes its furnaces with the NONE operation.
        Game.MonitorUpdateGodGold_bw(((S2CStructLifeStoneBatchRefineResp)body).furnaces, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_NONE);
    }

    private static void OnGodGoldSell_bw(object body)
    {
        // The sell reply passes seqs, not furnaces, with the SELL operation.
        Game.MonitorUpdateGodGold_bw(((S2CStructLifeStoneResp)body).seqs, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_SELL);
    }

    private static void OnGodGoldPickUp_bw(object body)
    {
        // Pick-up passes seqs with the PICKUP operation.
        Game.MonitorUpdateGodGold_bw(((S2CStructLifeStoneResp)body).seqs, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_PICKUP);
    }

    private static void OnGodGoldEquipSize_bw(object body)
    {
        // The body is not read.
        Game.MonitorUpdateGodGoldEquip_bw();
    }

    // 神力装到神力组的位置
    private static void OnGodGoldPutOn_bw(object body)
    {
        S2CStructLifeStoneEquip equip = (S2CStructLifeStoneEquip)body;
        ClientItem cItem;
        // An unknown item Id skips the update, but the notification still fires.
        if (Game.ItemPublican.LocateItemData_bw(equip.id, out cItem))
        {
            // A new GodGoldVariableAttr_bw replaces any earlier one, so it holds only the position
            // set next.
            cItem.GodGold_Mutable = new GodGoldVariableAttr_bw();
            cItem.GodGold_Mutable.Pos = equip.pos;
        }
        // The notification fires whether or not the item was found.
        Game.MonitorUpdateGodGoldEquip_bw();
    }

    private static void OnDragonBall_bw(object body)
    {
        // The body is not read.
        Game.MonitorGetConstellation_bw();
    }

    // 点亮的龙珠
    private static void OnDragonBallLight_bw(object body)
    {
        // The lit ball's Id passes through.
        Game.MonitorOpenStarConstellation_bw(((StructInt)body).value);
    }

    // 显示主城中的其他玩家
    private static void OnCityDisplay_bw(object body)
    {
        // The list is replaced as in OnCityEnter_bw, but the town Id is left as it is.
        Game.NetHallPlayerInfoList = ((S2CStructTownEnter)body).players;
        // 0 is passed to the hide notification.
        Game.MonitorGameCityHideNetPlayer_bw(0);
    }

    private static void OnTowerUpdate_bw(object body)
    {
        // Both tower Ids reach this handler, and neither body is read.
        Game.MonitorTowerUpdate_bw();
    }

    // 许愿与神灯奖励
    private static void OnLampAward_bw(object body)
    {
        // The rewards list goes to the lamp.
        Game.Lamp.OnGetLampAward(((S2CStructGodLampRewards)body).rewards);
    }

    // 神灯: 清池值与奖励状态 "exp;t:f,t:f,t:f", 可领取的铜钱
    private static void OnLampInfo_bw(object body)
    {
        S2CStructGodLampInfo info = (S2CStructGodLampInfo)body;
        // The packed data string is passed unparsed.
        Game.Lamp.DoUpdateLampExp(info.data);
        // The money goes to the lamp after the data.
        Game.Lamp.DoAchieveMoney(info.money);
    }

    // 精彩活动有新的可领奖励: 记下奖励状态
    private static void OnNewActivityReward_bw(object body)
    {
        // The same list goes to GbullMgr and both notifications.
        List<StructActivityRewards> rewards = ((S2CNewActivityReward)body).activityRewards;
        Game.GbullMgr.GBActivityRewards(rewards);
        // The success notification gets the list after GbullMgr has stored it.
        Game.GBAwardNewSuccess(rewards);
        Game.GBAwardNewEffect();
    }

    private static void OnMailList_bw(object body)
    {
        // The mails are stored first, and then the effect gets the same list.
        List<StructMail> mails = ((S2CMailList)body).mails;
        Game.InforMgr.InfoerEMail(mails);
        Game.Email_effect(mails);
    }
    #endregion

    #region PVP房间, 多人副本房间, 宠物信息
    // 离开房间的角色与现在的房主
    private static void OnPvpOutRoom_bw(object body)
    {
        S2CStructPvpOutRoom outRoom = (S2CStructPvpOutRoom)body;
        // The leaving role and the new owner pass through.
        Game.BattleVSPlayer.DoLeaveRoom(outRoom.role_id, outRoom.master_id);
    }

    // 换座位的角色与新座位
    private static void OnPvpMovePlace_bw(object body)
    {
        S2CStructPvpMovePlace move = (S2CStructPvpMovePlace)body;
        // The role and its new seat pass through.
        Game.BattleVSPlayer.DoChangeRoomPositon(move.role_id, move.place_id);
    }

    // 快速加入的房间与房间里的玩家
    private static void OnPvpQuickEnter_bw(object body)
    {
        S2CStructPvpRoomEnterDirect enter = (S2CStructPvpRoomEnterDirect)body;
        // The room and its players pass through.
        Game.BattleVSPlayer.DoQuickJoinRoom(enter.room, enter.players);
    }

    // PVP翻牌奖励
    private static void OnPvpRewards_bw(object body)
    {
        // Each reward is passed on its own call, in list order.
        foreach (StructReward r in ((S2CStructPvpRewards)body).rewards)
        {
            Game.BattleVSPlayer.DoGainPresent(r.type, r.arg1, r.arg2);
        }
    }

    // 进入多人副本房间
    private static void OnPveRoomEnter_bw(object body)
    {
        // As with the other PVEMore guards, the message is dropped while that window is not
        // active.
        if (UnityEngine.GameObject.Find("PVEMore") != null)
        {
            Game.MultiplePVE.EnterRoom((S2CStructPveRoomEnter)body);
        }
    }

    // 有玩家坐进房间的座位
    private static void OnPveRoomSeat_bw(object body)
    {
        // A seat update while the window is closed is dropped.
        if (UnityEngine.GameObject.Find("PVEMore") != null)
        {
            Game.MultiplePVE.EnterRoomSeat((S2CStructPveEnterRoomPlace)body);
        }
    }

    // 多人副本开始: 进入战斗
    private static void OnPveRoomStart_bw(object body)
    {
        // The start is ignored while the window is closed.
        if (UnityEngine.GameObject.Find("PVEMore") != null)
        {
            Game.MultiplePVE.RoomStart((S2CStructPveRoomStart)body);
        }
    }

    // 房主开关座位
    private static void OnPveOperateSeat_bw(object body)
    {
        // A seat change while the window is closed is dropped.
        if (UnityEngine.GameObject.Find("PVEMore") != null)
        {
            Game.MultiplePVE.OperateRoomSeat((S2CStructPveOperateRoomPlace)body);
        }
    }

    // 宠物的阶数与祝福值; 阶数不变而祝福值上升, 是使用祝福油的回复
    private static void OnPetInfo_bw(object body)
    {
        // The new pet info is compared with the manager's values before they are overwritten.
        StructPetInformation pet = (StructPetInformation)body;
        // For example, level 3 with blessing 40 moving to level 3 with 55 gives true, while 3 to
        // 4, or an equal blessing, gives false.
        bool blessingOil = pet.petLevel == Game.PetanimalMgr.petJie && pet.petBlessing > Game.PetanimalMgr.petBlessing;
        // The whole pet struct replaces ClientRoleInfo.beast.
        Game.ClientRoleInfo.beast = pet;
        Game.PetanimalMgr.petJie = pet.petLevel;
        // The manager now holds the new values for the next comparison.
        Game.PetanimalMgr.petBlessing = pet.petBlessing;
        if (blessingOil)
        {
            // The oil notification gets the role Id, the new level and 1.
            Game.PetUseBlessingOil_bw(Game.ClientRoleInfo.role_id, pet.petLevel, 1);
        }
    }
    #endregion

    #region 进入副本
    // 进入副本: 副本与难度已由选副本的窗口记下, 战斗类型为副本, 跳转到战斗场景
    private static void OnCopyEnter_bw(object body)
    {
        // The battle type is set to 0 before the scene load.
        Game.CurSceneAttrInfo.BattleType = 0;
        // The guide is told before the scene changes.
        Game.GuideMgr.OnEnterPVPCopy_bw();
        // The battle scene is loaded as GC_PveMulity.
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.GC_PveMulity);
    }
    #endregion

    #region 多人副本的关卡段
    // 多人副本: 其他玩家都进了这一段, 收起等待的提示
    private static void OnPveCopyOrder_bw(object body)
    {
        // Nothing happens unless a battle manager and its message panel exist.
        if (BattleMgr_bw.Instance != null && BattleMgr_bw.Instance._battlePlayMessage != null)
        {
            // The waiting panel is hidden.
            BattleMgr_bw.Instance._battlePlayMessage.Visible = false;
        }
    }
    #endregion

    #region 竞技场, 挑战, PVP 与多人副本中的其他玩家
    // 竞技场开始: 对手进入战斗
    private static void OnPvaiBegin_bw(object body)
    {
        // The opponents replace PlayerInfoList, and then the battle starts with 3.
        Game.PlayerInfoList = ((S2CStructPlayerAttrs)body).player_attrs;
        Game.CurSceneAttrInfo.EnterVSPlayerGame(3);
    }

    // 挑战开始: 对手进入战斗
    private static void OnChallengeBegin_bw(object body)
    {
        // The same flow as the arena, but with 5.
        Game.PlayerInfoList = ((S2CStructPlayerAttrs)body).player_attrs;
        Game.CurSceneAttrInfo.EnterVSPlayerGame(5);
    }

    // PVP开始: 房间里的玩家是这一场的玩家
    private static void OnPvpBegin_bw(object body)
    {
        // The body is not read. Seats without a _PlayerAttr are skipped, and the attributes of the
        // remaining cards become the player list.
        Game.PlayerInfoList = Game.BattleVSPlayer.RoleList.FindAll(delegate(PVPRoleCard_bw card) { return card._PlayerAttr != null; })
            .ConvertAll(delegate(PVPRoleCard_bw card) { return card._PlayerAttr; });
    }

    // PVP载入战斗
    private static void OnPvpLoadGame_bw(object body)
    {
        // The PVP battle type is cast to int.
        Game.CurSceneAttrInfo.EnterVSPlayerGame((int)ExlField_BattleType.PVP);
    }

    // PVP中有玩家死亡
    private static void OnPvpPlayerDead_bw(object body)
    {
        if (BattleMgr_bw.Instance != null)
        {
            // A death is applied only while a battle manager exists.
            BattleMgr_bw.Instance.BattlePlayerDead_bw(((S2CStructPvpPlayerDead)body).role_id);
        }
    }

    // PVP结束: 胜负与获得的声望、荣誉
    private static void OnPvpGameEnd_bw(object body)
    {
        if (BattleMgr_bw.Instance != null)
        {
            // The end result goes to the battle manager if one exists.
            BattleMgr_bw.Instance.BattleVSPlayerEnd_bw((S2CStructRoomPvpGameEnd)body);
        }
    }

    // PVP取消: 回到PVP大厅
    private static void OnPvpCancel_bw(object body)
    {
        // The body is not read. BattleAIUI loads as GC_PvplayerAsync.
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleAIUI", GameClientStatus_bw.GC_PvplayerAsync);
    }

    // 多人副本中有玩家死亡
    private static void OnPvePlayerDead_bw(object body)
    {
        if (BattleMgr_bw.Instance != null)
        {
            // This is the same death call as PVP, with a PVE body.
            BattleMgr_bw.Instance.BattlePlayerDead_bw(((S2CStructPvePlayerDead)body).role_id);
        }
    }

    // 多人副本结束
    private static void OnPveGameEnd_bw(object body)
    {
        if (BattleMgr_bw.Instance != null)
        {
            // The PVE end result goes to the battle manager.
            BattleMgr_bw.Instance.MutiplePveGameEnd_bw((S2CStructPveEnd)body);
        }
    }

    // 多人副本取消: 回到主城
    private static void OnPveCancel_bw(object body)
    {
        if (BattleMgr_bw.Instance != null)
        {
            // Cancelling leaves the battle scene only when a manager exists.
            BattleMgr_bw.Instance.ExitBattleScene_bw();
        }
    }
    #endregion
}
