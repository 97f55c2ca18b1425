/*
 * Builds and sends each client request to the game server. Each public method fills a request
 * structure from its arguments, serializes it with BuildMessage_bw.PbSerialize and passes it, with
 * a message Id from C2S_ActionEnumEnum, to Send_bw. Send_bw hands both to
 * Game.ClientNetWork.SendMsg, and requests with nothing to carry send a null body. Nothing here
 * waits for or reads a reply. Apart from null monster lists, arguments are passed through
 * unchecked, so ranges and validity are left to callers and the server. Several requests share one
 * structure and differ only in the message Id.
 */
using System.Collections.Generic;
using System.IO;
using socket_struct;

/// <summary>
/// 客户端请求: 组好请求结构, 序列化后经Game的网络连接按消息Id发出
/// </summary>
public static class GameSendMsg
{
    /// <summary>
    /// 请求登录服务器地址
    /// </summary>
    public static void TransmitRequestLoginServer_bw()
    {
        // No body: the message Id alone is the request.
        Send_bw(C2S_ActionEnumEnum.C2S_GET_LOGIN_SERVER_REQ, null);
    }

    /// <summary>
    /// 用登录时得到的用户Id与令牌验证
    /// </summary>
    public static void TransmitAuth_bw()
    {
        // Reads the user Id and token already stored on Game.Instance, so this call must follow
        // the step that fills them; whatever values are there are sent unchanged.
        C2SStructAuth data = new C2SStructAuth();
        data.user_id = Game.Instance._UserID;
        data.token = Game.Instance._TokenStr;
        Send_bw(C2S_ActionEnumEnum.C2S_AUTH_REQ, BuildMessage_bw.PbSerialize<C2SStructAuth>(data));
    }

    /// <summary>
    /// 退出登录
    /// </summary>
    public static void TransmitLogout_bw()
    {
        // Sent without a body, so the request names no role.
        Send_bw(C2S_ActionEnumEnum.C2S_ROLE_LOGOUT_REQ, null);
    }

    /// <summary>
    /// 请求服务器时间
    /// </summary>
    public static void TransmitGetServerTime_bw()
    {
        // No body; this only asks, and no client time is changed here.
        Send_bw(C2S_ActionEnumEnum.C2S_GAIN_SERVER_TIME_REQ, null);
    }

    /// <summary>
    /// 离线挂机结算: 上报副本的怪物数量
    /// </summary>
    public static void CopyHangActionOff_bw(List<StructCount> monsters)
    {
        // A null list leaves the request's monster list empty instead of failing.
        C2SStructCopyAfkOffline data = new C2SStructCopyAfkOffline();
        if (monsters != null)
        {
            data.monsters.AddRange(monsters);
        }
        Send_bw(C2S_ActionEnumEnum.C2S_COPY_AFK_OFFLINE_RESULT_REQ, BuildMessage_bw.PbSerialize<C2SStructCopyAfkOffline>(data));
    }

    /// <summary>
    /// 结束在线挂机
    /// </summary>
    public static void SendCancelOnlineHangBegin()
    {
        // Pairs with SendOnlineHangBegin; both send no body.
        Send_bw(C2S_ActionEnumEnum.C2S_ONLINE_AFK_END_REQ, null);
    }

    /// <summary>
    /// 神灯: 为好友祝福
    /// </summary>
    public static void SendBlessToFriend(string name)
    {
        // The friend is named by role name, not by role Id.
        C2SStructGodLampBless data = new C2SStructGodLampBless();
        data.role_name = name;
        Send_bw(C2S_ActionEnumEnum.C2S_GODLAMP_BLESS_REQ, BuildMessage_bw.PbSerialize<C2SStructGodLampBless>(data));
    }

    /// <summary>
    /// 回复公会邀请: accept 1 同意, 0 拒绝
    /// </summary>
    public static void SendAcceptJoinTradeUnion(long tradeId, string roleName, int accept)
    {
        // accept is sent as given; values other than 1 and 0 are not filtered here.
        C2SStructTradeUnionAccept data = new C2SStructTradeUnionAccept();
        data.trade_id = tradeId;
        data.role_name = roleName;
        data.accept = accept;
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_INVITE_ACCEPT_REQ, BuildMessage_bw.PbSerialize<C2SStructTradeUnionAccept>(data));
    }

    /// <summary>
    /// 竞技场: 挑战对手 (type 1 排名挑战, 2 复仇)
    /// </summary>
    public static void PvAIStart_bw(long roleId, int type)
    {
        // Both kinds of challenge share one message, and type alone tells them apart.
        C2SStructPvaiBegin data = new C2SStructPvaiBegin();
        data.role_id = roleId;
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_PVAI_BEGIN_REQ, BuildMessage_bw.PbSerialize<C2SStructPvaiBegin>(data));
    }

    /// <summary>
    /// 竞技场: 放弃复仇
    /// </summary>
    public static void PvAIUnRevenge_bw()
    {
        // No body is sent, so the request names no opponent.
        Send_bw(C2S_ActionEnumEnum.C2S_PVAI_UNREVENGE_REQ, null);
    }

    /// <summary>
    /// Every request leaves through this one method, so a change to how messages are sent is made
    /// here once; a null msgBody is passed straight on.
    /// </summary>
    private static void Send_bw(int msgId, MemoryStream msgBody)
    {
        Game.ClientNetWork.SendMsg(msgId, msgBody);
    }

    /// <summary>
    /// 多人副本: 请求战场的房间列表
    /// </summary>
    public static void MutiplePveRoomList(int battleId)
    {
        // Only the battle Id is sent.
        C2SStructPveRoomList data = new C2SStructPveRoomList();
        data.battle_id = battleId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_GET_ROOM_LIST_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomList>(data));
    }

    /// <summary>
    /// 多人副本: 用副本创建房间
    /// </summary>
    public static void MutiplePveRoomCreate(int copyId)
    {
        // The new room is described by its copy Id alone.
        C2SStructPveRoomCreate data = new C2SStructPveRoomCreate();
        data.copy_id = copyId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_CREATE_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomCreate>(data));
    }

    /// <summary>
    /// 多人副本: 进入房间
    /// </summary>
    public static void MutiplePveRoomEnter(int roomId)
    {
        // Enter, leave and start all send the same C2SStructPveRoomId and differ only in the
        // message Id.
        C2SStructPveRoomId data = new C2SStructPveRoomId();
        data.room_id = roomId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_ENTER_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomId>(data));
    }

    /// <summary>
    /// 多人副本: 离开房间
    /// </summary>
    public static void MutiplePveRoomLevel(int roomId)
    {
        // Same structure as entering; only the message Id marks this as leaving.
        C2SStructPveRoomId data = new C2SStructPveRoomId();
        data.room_id = roomId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_LEAVE_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomId>(data));
    }

    /// <summary>
    /// 多人副本: 房主开始游戏
    /// </summary>
    public static void MutiplePveRoomStart(int roomId)
    {
        // Same structure again, with the start message Id.
        C2SStructPveRoomId data = new C2SStructPveRoomId();
        data.room_id = roomId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_START_GAME_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomId>(data));
    }

    /// <summary>
    /// 多人副本: 设置房间座位的状态(开/关/准备)
    /// </summary>
    public static void MutiplePveRoomOperate(int roomId, int placeId, int state)
    {
        // placeId selects the seat and state its new setting; neither is range-checked here.
        C2SStructPveOperateRoomPlace data = new C2SStructPveOperateRoomPlace();
        data.room_id = roomId;
        data.place_id = placeId;
        data.state = state;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_OPERATE_ROOM_PLACE_REQ, BuildMessage_bw.PbSerialize<C2SStructPveOperateRoomPlace>(data));
    }

    /// <summary>
    /// 对战房间: 换到空座位
    /// </summary>
    public static void PvpRoomSeatChange_bw(int placeId)
    {
        // Only the target seat is sent; the room is not named, unlike in the PVE room requests.
        C2SStructPvpMovePlace data = new C2SStructPvpMovePlace();
        data.place_id = placeId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_MOVE_PLACE_REQ, BuildMessage_bw.PbSerialize<C2SStructPvpMovePlace>(data));
    }

    /// <summary>
    /// 对战房间: 房主踢出玩家
    /// </summary>
    public static void PvpPlayerKickOut_bw(long roleId)
    {
        // The player is named by role Id; the room is not named.
        C2SStructPvpKickRole data = new C2SStructPvpKickRole();
        data.role_id = roleId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_KICK_ROLE_REQ, BuildMessage_bw.PbSerialize<C2SStructPvpKickRole>(data));
    }

    /// <summary>
    /// 请求战斗场景的角色属性
    /// </summary>
    public static void GetBattlePlayerAttribute_bw()
    {
        // No body: the request names no role.
        Send_bw(C2S_ActionEnumEnum.C2S_ROLE_FIGHT_ATTR_REQ, null);
    }

    /// <summary>
    /// 副本结束: 上报胜负、用时、连击、星级、杀怪、钱与Boss
    /// </summary>
    public static void GameCopyPassed_bw(int copyId, int type, int result, int time, int maxCombo, int star, List<StructMonsterCount> monsters, int money, int bossId)
    {
        // Builds the body with CopyOut_bw, which SendTowerOut shares, and sends it with the
        // dungeon exit Id.
        Send_bw(C2S_ActionEnumEnum.C2S_COPY_OUT_REQ, BuildMessage_bw.PbSerialize<C2SStructCopyOut>(CopyOut_bw(copyId, type, result, time, maxCombo, star, monsters, money, bossId)));
    }

    /// <summary>
    /// 爬塔结束: 同副本结束
    /// </summary>
    public static void SendTowerOut(int copyId, int type, int result, int time, int maxCombo, int star, List<StructMonsterCount> monsters, int money, int bossId)
    {
        // The body is identical to GameCopyPassed_bw; only the message Id differs, the tower exit
        // Id here.
        Send_bw(C2S_ActionEnumEnum.C2S_TOWER_OUT_COPY_REQ, BuildMessage_bw.PbSerialize<C2SStructCopyOut>(CopyOut_bw(copyId, type, result, time, maxCombo, star, monsters, money, bossId)));
    }

    /// <summary>
    /// Copies each argument into one C2SStructCopyOut, so both exit requests carry the same fields
    /// in the same way.
    /// </summary>
    private static C2SStructCopyOut CopyOut_bw(int copyId, int type, int result, int time, int maxCombo, int star, List<StructMonsterCount> monsters, int money, int bossId)
    {
        C2SStructCopyOut data = new C2SStructCopyOut();
        data.copy_id = copyId;
        data.type = type;
        data.result = result;
        data.time = time;
        data.max_combo = maxCombo;
        data.star = star;
        // A null monster list leaves the kill list empty.
        if (monsters != null)
        {
            data.monsters.AddRange(monsters);
        }
        data.money = money;
        data.boss_id = bossId;
        return data;
    }

    /// <summary>
    /// PVAI 结束: 胜负
    /// </summary>
    public static void PvAIEnd_bw(int result)
    {
        // Only the result is sent; there is no opponent or time field.
        C2SStructPvaiEnd data = new C2SStructPvaiEnd();
        data.result = result;
        Send_bw(C2S_ActionEnumEnum.C2S_PVAI_END_REQ, BuildMessage_bw.PbSerialize<C2SStructPvaiEnd>(data));
    }

    /// <summary>
    /// 多人副本: 进入关卡的第几段
    /// </summary>
    public static void MutiplePveCopyOrder_bw(int roomId, int order, int sceneId)
    {
        // The room, the segment order and the scene Id are sent together in one request.
        C2SStructPveCopyOrder data = new C2SStructPveCopyOrder();
        data.room_id = roomId;
        data.order = order;
        data.scene_id = sceneId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_GAME_COPY_ORDER_REQ, BuildMessage_bw.PbSerialize<C2SStructPveCopyOrder>(data));
    }

    /// <summary>
    /// 多人副本: 告诉队友本段的左边界已设
    /// </summary>
    public static void MutiplePveLeftSet_bw(long sessionId, int order)
    {
        // Uses a C2C_ message Id, unlike the C2S_ requests, and carries the sender's session Id
        // with the segment order.
        C2SStructPveSetLeft data = new C2SStructPveSetLeft();
        data.session_id = sessionId;
        data.order = order;
        Send_bw(C2S_ActionEnumEnum.C2C_PVE_GAME_SET_LEFT_TRANSMIT, BuildMessage_bw.PbSerialize<C2SStructPveSetLeft>(data));
    }

    /// <summary>
    /// 多人副本: 同步预先放进场景的怪物或物品
    /// </summary>
    public static void MutiplePvePreInit_bw(int dataType, int dataId, long sessionId, int order, UnityEngine.Vector3 position, int outType, int dir, int num, int nextScene)
    {
        // Each argument maps to one field of the request.
        C2SStructPveBeforeInit data = new C2SStructPveBeforeInit();
        data.data_type = dataType;
        data.data_id = dataId;
        data.session_id = sessionId;
        data.order = order;
        // Only x and y of the position are sent; z is dropped.
        data.x = position.x;
        data.y = position.y;
        data.out_type = outType;
        data.dir = dir;
        data.num = num;
        data.next_scene = nextScene;
        Send_bw(C2S_ActionEnumEnum.C2C_PVE_BEFORE_INIT_TRANSMIT, BuildMessage_bw.PbSerialize<C2SStructPveBeforeInit>(data));
    }

    /// <summary>
    /// 多人副本结束: 胜负、星级、用时、杀怪数
    /// </summary>
    public static void MutiplePveEnd_bw(int result, int star, int time, int kills)
    {
        // All four values are sent as given; the star rating is not worked out here.
        C2SStructPveEnd data = new C2SStructPveEnd();
        data.result = result;
        data.star = star;
        data.time = time;
        data.kills = kills;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_GAME_END_REQ, BuildMessage_bw.PbSerialize<C2SStructPveEnd>(data));
    }

    /// <summary>
    /// 多人副本结束: 关闭房间并上报拾到的钱
    /// </summary>
    public static void MutiplePveServerEnd_bw(int result, int roomId, int money)
    {
        // Sent apart from MutiplePveEnd_bw; it carries the room Id and the money instead of star,
        // time and kills.
        C2SStructPveServerEnd data = new C2SStructPveServerEnd();
        data.result = result;
        data.room_id = roomId;
        data.money = money;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_CLOSE_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPveServerEnd>(data));
    }

    /// <summary>
    /// 开始在线挂机
    /// </summary>
    public static void SendOnlineHangBegin()
    {
        // No body; SendCancelOnlineHangBegin ends it.
        Send_bw(C2S_ActionEnumEnum.C2S_ONLINE_AFK_BEGIN_REQ, null);
    }

    /// <summary>
    /// 扩展背包格子
    /// </summary>
    public static void MainBagExtension_bw()
    {
        // No body, so the request carries no slot count.
        Send_bw(C2S_ActionEnumEnum.C2S_ADD_MAIN_BAG_SIZE_REQ, null);
    }

    /// <summary>
    /// 丢弃物品
    /// </summary>
    public static bool RemoveItem_bw(long itemId)
    {
        // The item is named by item Id only.
        C2SStructItemDestroy data = new C2SStructItemDestroy();
        data.item_id = itemId;
        Send_bw(C2S_ActionEnumEnum.C2S_ITEM_DESTROY_REQ, BuildMessage_bw.PbSerialize<C2SStructItemDestroy>(data));
        // Returns true as soon as the request is handed to Send_bw; the value says nothing about
        // the server's answer.
        return true;
    }

    /// <summary>
    /// 出售背包中的物品
    /// </summary>
    public static bool ItemSell_bw(long itemId, int slot)
    {
        // slot is sent next to the item Id, and the method returns true without waiting.
        C2SStructItemSell data = new C2SStructItemSell();
        data.item_id = itemId;
        data.slot = slot;
        Send_bw(C2S_ActionEnumEnum.C2S_ITEM_SELL_REQ, BuildMessage_bw.PbSerialize<C2SStructItemSell>(data));
        return true;
    }

    /// <summary>
    /// 卸下装备放入背包的格子 (无效格子时由服务器选空格子)
    /// </summary>
    public static bool TakeOffEquip_bw(long itemId, int slot)
    {
        // Uses the item-set message; true is returned whatever the server decides later.
        C2SStructItemSet data = new C2SStructItemSet();
        data.item_id = itemId;
        data.slot = slot;
        Send_bw(C2S_ActionEnumEnum.C2S_ITEM_SET_REQ, BuildMessage_bw.PbSerialize<C2SStructItemSet>(data));
        return true;
    }

    /// <summary>
    /// 使用物品: 宠物Id (没有为-1), all 为1时一键全部使用
    /// </summary>
    public static void UseItem_bw(long itemId, long petId, int all)
    {
        // Both petId and all go in every request, so callers always supply them.
        C2SStructItemUse data = new C2SStructItemUse();
        data.item_id = itemId;
        data.pet_id = petId;
        data.all = all;
        Send_bw(C2S_ActionEnumEnum.C2S_ITEM_USE_REQ, BuildMessage_bw.PbSerialize<C2SStructItemUse>(data));
    }

    /// <summary>
    /// 炼金: 出售神力背包格子中的神力
    /// </summary>
    public static void AlchemyBagPowerSell_bw(int slot)
    {
        // Only the power-bag slot is sent, with no item Id.
        C2SStructLifeStoneSell data = new C2SStructLifeStoneSell();
        data.slot = slot;
        Send_bw(C2S_ActionEnumEnum.C2S_LIFESTONE_SELL_REQ, BuildMessage_bw.PbSerialize<C2SStructLifeStoneSell>(data));
    }

    /// <summary>
    /// 炼金: 把神力背包格子中的神力装备到某组
    /// </summary>
    public static void AlchemyPowerEquip_bw(int group, int slot)
    {
        // group picks the target set and slot the source bag cell; no position inside the group is
        // sent.
        C2SStructLifeStonePutOn data = new C2SStructLifeStonePutOn();
        data.group = group;
        data.slot = slot;
        Send_bw(C2S_ActionEnumEnum.C2S_LIFESTONE_PUT_ON_REQ, BuildMessage_bw.PbSerialize<C2SStructLifeStonePutOn>(data));
    }

    /// <summary>
    /// 炼金: 卸下某组某位置的神力
    /// </summary>
    public static void AlchemyPowerEquipOff_bw(int group, int pos)
    {
        // Named by group and position, the reverse of AlchemyPowerEquip_bw, which sends group and
        // bag slot.
        C2SStructLifeStonePickUp data = new C2SStructLifeStonePickUp();
        data.group = group;
        data.pos = pos;
        Send_bw(C2S_ActionEnumEnum.C2S_LIFESTONE_PICK_UP_REQ, BuildMessage_bw.PbSerialize<C2SStructLifeStonePickUp>(data));
    }

    /// <summary>
    /// 宝石: 从装备的某个孔卸下宝石
    /// </summary>
    public static void GameGemUnEmbed_bw(long equipId, int index)
    {
        // The gem is named by the equipment Id and hole index, not by its own item Id.
        C2SStructGemTakeDown data = new C2SStructGemTakeDown();
        data.equip_id = equipId;
        data.index = index;
        Send_bw(C2S_ActionEnumEnum.C2S_GEM_TAKE_DOWN_REQ, BuildMessage_bw.PbSerialize<C2SStructGemTakeDown>(data));
    }

    /// <summary>
    /// 神纹: 镶嵌到装备的孔 (孔为-1时由服务器选空孔)
    /// </summary>
    public static void GlyphsEmbed_bw(long equipId, long itemId, int hole)
    {
        // A hole of -1 is sent unchanged; no free hole is chosen on the client.
        C2SStructGlyphsFill data = new C2SStructGlyphsFill();
        data.equip_id = equipId;
        data.item_id = itemId;
        data.hole = hole;
        Send_bw(C2S_ActionEnumEnum.C2S_GLYPHS_FILL_REQ, BuildMessage_bw.PbSerialize<C2SStructGlyphsFill>(data));
    }

    /// <summary>
    /// 神纹: 从装备的孔卸下放入背包格子 (格子为-1时由服务器选空格子)
    /// </summary>
    public static void GlyphsUnEmbed_bw(long equipId, int hole, int slot)
    {
        // Like the hole, a slot of -1 is passed through unchanged.
        C2SStructGlyphsUnload data = new C2SStructGlyphsUnload();
        data.equip_id = equipId;
        data.hole = hole;
        data.slot = slot;
        Send_bw(C2S_ActionEnumEnum.C2S_GLYPHS_UNLOAD_REQ, BuildMessage_bw.PbSerialize<C2SStructGlyphsUnload>(data));
    }

    /// <summary>
    /// PVP: 请求房间列表
    /// </summary>
    public static void PvpRoomListGet_bw(int page)
    {
        // Only the page number is sent.
        C2SStructPvpRoomList data = new C2SStructPvpRoomList();
        data.page = page;
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_ROOM_LIST_REQ, BuildMessage_bw.PbSerialize<C2SStructPvpRoomList>(data));
    }

    /// <summary>
    /// PVP: 创建房间 (房间名, 场景, 房间类型, 等级段: 0不限, PVP模式)
    /// </summary>
    public static void PvpRoomOpen_bw(string roomName, int sceneId, int roomType, int levelLimit, int pvpMode)
    {
        // All five settings travel in one request; a levelLimit of 0 is sent like any other value.
        C2SStructPvpOpenRoom data = new C2SStructPvpOpenRoom();
        data.room_name = roomName;
        data.scene_id = sceneId;
        data.room_type = roomType;
        data.level_limit = levelLimit;
        data.pvp_mode = pvpMode;
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_OPEN_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPvpOpenRoom>(data));
    }

    /// <summary>
    /// PVP: 进入指定房间
    /// </summary>
    public static void PvpRoomEnter_bw(int roomId)
    {
        // Only the room Id is sent; PvpRoomEnterDirect_bw sends none.
        C2SStructPvpEnterRoom data = new C2SStructPvpEnterRoom();
        data.room_id = roomId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_ENTER_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPvpEnterRoom>(data));
    }

    /// <summary>
    /// PVP: 快速进入房间
    /// </summary>
    public static void PvpRoomEnterDirect_bw()
    {
        // No body, so the request names no room.
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_QUICK_ENTER_ROOM_REQ, null);
    }

    /// <summary>
    /// PVP: 退出房间
    /// </summary>
    public static void PvpGameQuit_bw()
    {
        // No body; the room being left is not named.
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_OUT_ROOM_REQ, null);
    }

    /// <summary>
    /// PVP: 准备
    /// </summary>
    public static void PvpPlayerReady_bw()
    {
        // Ready and cancel-ready are separate messages without a body, so no ready flag is sent.
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_DO_READYED_REQ, null);
    }

    /// <summary>
    /// PVP: 取消准备
    /// </summary>
    public static void PvpPlayerReadyCanle_bw()
    {
        // No body; the opposite of PvpPlayerReady_bw.
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_DO_UNREADYED_REQ, null);
    }

    /// <summary>
    /// PVP: 房主开始战斗
    /// </summary>
    public static void PvpGameStart_bw()
    {
        // No body; the room is not named.
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_BEGIN_PK_REQ, null);
    }

    /// <summary>
    /// PVP: 战斗结束后领取翻牌奖励
    /// </summary>
    public static void PvpRoleAward_bw()
    {
        // No body, so this request chooses no particular card.
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_ROLE_REWARD_REQ, null);
    }

    /// <summary>
    /// PVP: 购买每日挑战次数
    /// </summary>
    public static void PvpCountAddition_bw()
    {
        // Same form as PvAICountAddition_bw, but with the PVP message Id.
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_BUY_DAILY_COUNT_REQ, null);
    }

    /// <summary>
    /// 神纹洗炼: 激活孔的下一条属性 (类型: Enum_XiLian_Type, 装备上或背包中)
    /// </summary>
    public static void GlyphsOpen_bw(long equipId, int hole, int type)
    {
        // type travels unchanged with the equipment Id and hole.
        C2SStructGlyphsActive data = new C2SStructGlyphsActive();
        data.equip_id = equipId;
        data.hole = hole;
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_GLYPHS_ACTIVE_ATTR_REQ, BuildMessage_bw.PbSerialize<C2SStructGlyphsActive>(data));
    }

    /// <summary>
    /// 神纹洗炼: 锁定 (2) 或解锁 (1) 一条属性
    /// </summary>
    public static void GlyphsLock_bw(long equipId, int hole, int infoId, int isLocked, int type)
    {
        // infoId names the property line; isLocked values other than 1 and 2 are not filtered
        // here.
        C2SStructGlyphsLock data = new C2SStructGlyphsLock();
        data.equip_id = equipId;
        data.hole = hole;
        data.info_id = infoId;
        data.is_locked = isLocked;
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_GLYPHS_LOCK_ATTR_REQ, BuildMessage_bw.PbSerialize<C2SStructGlyphsLock>(data));
    }

    /// <summary>
    /// 神纹洗炼: 重洗未锁定的属性
    /// </summary>
    public static void GlyphsRefresh_bw(long equipId, int hole, int type)
    {
        // Which lines stay fixed comes from earlier GlyphsLock_bw calls, not from this request.
        C2SStructGlyphsRefresh data = new C2SStructGlyphsRefresh();
        data.equip_id = equipId;
        data.hole = hole;
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_GLYPHS_REFRESH_ATTR_REQ, BuildMessage_bw.PbSerialize<C2SStructGlyphsRefresh>(data));
    }

    /// <summary>
    /// 神纹传承: 把装备孔上神纹的锁定属性传给背包中的神纹
    /// </summary>
    public static void GlyphsLegacy_bw(long equipId, int hole, long itemId)
    {
        // The source is an equipment hole and the target is a bag item Id.
        C2SStructGlyphsLegacy data = new C2SStructGlyphsLegacy();
        data.equip_id = equipId;
        data.hole = hole;
        data.item_id = itemId;
        Send_bw(C2S_ActionEnumEnum.C2S_GLYPHS_LEGACY_REQ, BuildMessage_bw.PbSerialize<C2SStructGlyphsLegacy>(data));
    }

    /// <summary>
    /// 属性培养: 按培养方式 (1 钻石, 2 到 4 水晶) 培养一次
    /// </summary>
    public static void SendRequestSpriteTraining_Attribute(int type)
    {
        // type is not checked against the 1 to 4 range here.
        C2SStructRoleTraining data = new C2SStructRoleTraining();
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_ROLE_TRAINING_REQ, BuildMessage_bw.PbSerialize<C2SStructRoleTraining>(data));
    }

    /// <summary>
    /// 属性培养: 保存这次培养的结果
    /// </summary>
    public static void SendRequestSpriteSave_Attribute()
    {
        // No body: the request names no particular result.
        Send_bw(C2S_ActionEnumEnum.C2S_ROLE_TRAINING_SAVE_REQ, null);
    }

    /// <summary>
    /// 商城: 购买商品
    /// </summary>
    public static void SendBuyGoods(int mallId)
    {
        // Only the mall entry Id is sent; quantity is not part of the request.
        C2SStructMallBuy data = new C2SStructMallBuy();
        data.mall_id = mallId;
        Send_bw(C2S_ActionEnumEnum.C2S_MALL_BUY_REQ, BuildMessage_bw.PbSerialize<C2SStructMallBuy>(data));
    }

    /// <summary>
    /// 商城促销: 购买促销物品
    /// </summary>
    public static void SendBuyActivityItems(int itemId)
    {
        // Uses its own structure and message, unlike SendBuyGoods, and the field is itemId here.
        C2SStructMallActivityBuy data = new C2SStructMallActivityBuy();
        data.itemId = itemId;
        Send_bw(C2S_ActionEnumEnum.C2S_BUY_MALL_ACTIVITY_ITEM, BuildMessage_bw.PbSerialize<C2SStructMallActivityBuy>(data));
    }

    /// <summary>
    /// 首充: 领取奖励 (活动类型)
    /// </summary>
    public static void SendGetFirstChargeReward(int type)
    {
        // type is the activity kind and is passed through unchanged.
        C2SStructFirstChargeReward data = new C2SStructFirstChargeReward();
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_GET_USER_FIRST_CHARGE_REWARD, BuildMessage_bw.PbSerialize<C2SStructFirstChargeReward>(data));
    }

    /// <summary>
    /// 充值: 向服务器要订单号 (金额为 Game._payMoney)
    /// </summary>
    public static void GetPayOrder()
    {
        // Game._payMoney must be set before this call, since the amount is not a parameter.
        C2SStructPayOrder data = new C2SStructPayOrder();
        data.money = Game._payMoney;
        Send_bw(C2S_ActionEnumEnum.C2S_ORDER_ID_REQ, BuildMessage_bw.PbSerialize<C2SStructPayOrder>(data));
    }

    /// <summary>
    /// VIP: 领取该等级的礼包
    /// </summary>
    public static void VipAwardGet_bw(int level)
    {
        // The VIP level is sent as given; this method does not check whether it can be claimed.
        C2SStructVipReward data = new C2SStructVipReward();
        data.vip_level = level;
        Send_bw(C2S_ActionEnumEnum.C2S_COMMON_REWARD_VIP_REQ, BuildMessage_bw.PbSerialize<C2SStructVipReward>(data));
    }

    /// <summary>
    /// 聊天: 世界频道发言
    /// </summary>
    public static void TransmitWorldSpeak_bw(string msg)
    {
        // World chat passes string.Empty as the receiver, since no single role receives it.
        TransmitSpeak_bw(S2CStructTalkMessage.TalkMessageEnum.WORLD, msg, string.Empty);
    }

    /// <summary>
    /// 聊天: 公会频道发言
    /// </summary>
    public static void TransmitTradeUnionSpeak_bw(string msg)
    {
        // Union chat also sends an empty receiver name.
        TransmitSpeak_bw(S2CStructTalkMessage.TalkMessageEnum.TRADEUNION, msg, string.Empty);
    }

    /// <summary>
    /// 聊天: 私聊, 按角色名发给对方
    /// </summary>
    public static void TransmitPrivateSpeak_bw(string msg, string toName)
    {
        // toName is the receiving role's name, not its Id.
        TransmitSpeak_bw(S2CStructTalkMessage.TalkMessageEnum.PRIVATE, msg, toName);
    }

    /// <summary>
    /// Shared by all three chat channels, so they differ only in msg_type and receiver.
    /// </summary>
    private static void TransmitSpeak_bw(S2CStructTalkMessage.TalkMessageEnum type, string msg, string toName)
    {
        C2SStructTalkMessage data = new C2SStructTalkMessage();
        // The enum is cast to int for the field; every channel uses the same message Id.
        data.msg_type = (int)type;
        data.message = msg;
        data.receive_role_name = toName;
        Send_bw(C2S_ActionEnumEnum.C2S_TALK_MESSAGE_REQ, BuildMessage_bw.PbSerialize<C2SStructTalkMessage>(data));
    }

    /// <summary>
    /// 好友: 按角色Id申请加好友
    /// </summary>
    public static void FriendAddition_bw(long roleId)
    {
        // Overloads: a role Id goes in a StructLong with C2S_FRIEND_ADD_REQ, and a name goes in a
        // StructString with C2S_FRIEND_ADD_NAME_REQ.
        StructLong data = new StructLong();
        data.value = roleId;
        Send_bw(C2S_ActionEnumEnum.C2S_FRIEND_ADD_REQ, BuildMessage_bw.PbSerialize<StructLong>(data));
    }

    /// <summary>
    /// 好友: 按角色名申请加好友
    /// </summary>
    public static void FriendAddition_bw(string roleName)
    {
        // Chosen when a string is passed.
        StructString data = new StructString();
        data.value = roleName;
        Send_bw(C2S_ActionEnumEnum.C2S_FRIEND_ADD_NAME_REQ, BuildMessage_bw.PbSerialize<StructString>(data));
    }

    /// <summary>
    /// GM命令 (调试控制台输入)
    /// </summary>
    public static void TransmitGMCommand_bw(string command)
    {
        // Sends whatever string it gets; GMCommond_bw.Execute drops null or empty commands before
        // calling here.
        StructString data = new StructString();
        data.value = command;
        Send_bw(C2S_ActionEnumEnum.C2S_GM_COMMAND_REQ, BuildMessage_bw.PbSerialize<StructString>(data));
    }

    /// <summary>
    /// 每日奖励: -1 查询可领取, 0 取列表, 1-4 领取该类奖励
    /// </summary>
    public static void DailyAward_bw(int type)
    {
        // Values 1 to 4 line up with DailyChouJiang (Level 1 up to Vip 4); -1 and 0 have no enum
        // value.
        StructInt data = new StructInt();
        data.value = type;
        Send_bw(C2S_ActionEnumEnum.C2S_GET_DAILY_REWARD_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 兑换激活码
    /// </summary>
    public static void AwardCode_bw(string code)
    {
        // The code string is sent unchanged, without trimming.
        StructString data = new StructString();
        data.value = code;
        Send_bw(C2S_ActionEnumEnum.C2S_SERIAL_NO_REQ, BuildMessage_bw.PbSerialize<StructString>(data));
    }

    /// <summary>
    /// 领取每日在线活动奖励
    /// </summary>
    public static void DayOnlineActyzxc(int rewardId)
    {
        // rewardId goes in a StructInt, like the login reward below, but with its own message Id.
        StructInt data = new StructInt();
        data.value = rewardId;
        Send_bw(C2S_ActionEnumEnum.C2S_GET_DAY_ONLINE_REWARD_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 领取连续登录奖励
    /// </summary>
    public static void CommonRewardLogin(int rewardId)
    {
        // Same body shape as DayOnlineActyzxc; only the message Id differs.
        StructInt data = new StructInt();
        data.value = rewardId;
        Send_bw(C2S_ActionEnumEnum.C2S_COMMON_REWARD_LOGIN_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 领取精彩活动奖励
    /// </summary>
    public static void ActivityRewardzy(int activityId, int rewardId)
    {
        // Both the activity and the reward within it are sent.
        C2SStructGetActivityReward data = new C2SStructGetActivityReward();
        data.activity_id = activityId;
        data.reward_id = rewardId;
        Send_bw(C2S_ActionEnumEnum.C2S_GET_SYS_ACTIVITY_REWARD_REQ, BuildMessage_bw.PbSerialize<C2SStructGetActivityReward>(data));
    }

    /// <summary>
    /// 砸金蛋: 要砸的蛋序号
    /// </summary>
    public static void SendSmashEgg(List<long> eggIndexList)
    {
        // The list is added without the null check the monster lists above get, so callers pass a
        // list, which may be empty.
        StructLongs data = new StructLongs();
        data.values.AddRange(eggIndexList);
        Send_bw(C2S_ActionEnumEnum.C2S_KNOCK_EGG_REQ, BuildMessage_bw.PbSerialize<StructLongs>(data));
    }

    /// <summary>
    /// 金蛋全部砸完后重置
    /// </summary>
    public static void SendResetEgg()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_REFRESH_EGG_REQ, null);
    }

    /// <summary>
    /// 神灯: 取全部数据
    /// </summary>
    public static void SendLampGetAllData()
    {
        // The lamp info, money and wish requests all send no body.
        Send_bw(C2S_ActionEnumEnum.C2S_GODLAMP_INFO_REQ, null);
    }

    /// <summary>
    /// 神灯: 领取金币
    /// </summary>
    public static void SendLampAchieveMoney()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_GODLAMP_GET_MONEY_REQ, null);
    }

    /// <summary>
    /// 神灯: 许愿
    /// </summary>
    public static void SendLampWish()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_GODLAMP_VOW_REQ, null);
    }

    /// <summary>
    /// 神灯: 召唤好友祝福 (0 全部好友)
    /// </summary>
    public static void SendLampCallFriendWish(long roleId)
    {
        // A roleId of 0 is sent unchanged, to call all friends.
        StructLong data = new StructLong();
        data.value = roleId;
        Send_bw(C2S_ActionEnumEnum.C2S_GODLAMP_CALL_FRIENDS_REQ, BuildMessage_bw.PbSerialize<StructLong>(data));
    }

    /// <summary>
    /// 排行榜: 请求一类排行榜 (ENumChartsType)
    /// </summary>
    public static void RequestChartsList(int type)
    {
        // type is an ENumChartsType value passed as an int.
        StructInt data = new StructInt();
        data.value = type;
        Send_bw(C2S_ActionEnumEnum.C2S_RANKING_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 摇钱树: 炼金 count 次 (得铜钱)
    /// </summary>
    public static void AppleTreeAlchemyMoney_bw(int count)
    {
        // count is the number of uses; money and merit send the same StructInt with different
        // message Ids.
        StructInt data = new StructInt();
        data.value = count;
        Send_bw(C2S_ActionEnumEnum.C2S_GOLD_APPLE_MONEY_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 摇钱树: 功勋术 count 次 (得功勋)
    /// </summary>
    public static void AppleTreeAlchemyStone_bw(int count)
    {
        // Same body as AppleTreeAlchemyMoney_bw.
        StructInt data = new StructInt();
        data.value = count;
        Send_bw(C2S_ActionEnumEnum.C2S_GOLD_APPLE_EXPLOIT_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 副本挂机: 开始 (挂机次数 -1 为不限, sell 为1时自动出售物品, 副本的怪物数量)
    /// </summary>
    public static void CopyHangStart_bw(int copyId, int count, int sell, List<StructCount> monsters)
    {
        // A count of -1 and the sell flag travel unchanged.
        C2SStructCopyAfkBegin data = new C2SStructCopyAfkBegin();
        data.copy_id = copyId;
        data.count = count;
        data.sell = sell;
        // A null monster list leaves the request's list empty.
        if (monsters != null)
        {
            data.monsters.AddRange(monsters);
        }
        Send_bw(C2S_ActionEnumEnum.C2S_COPY_AFK_BEGIN_REQ, BuildMessage_bw.PbSerialize<C2SStructCopyAfkBegin>(data));
    }

    /// <summary>
    /// 副本挂机: 查询本轮结果
    /// </summary>
    public static void CopyHangAction_bw(int copyId)
    {
        // Query, speed-up and cancel share a C2SStructCopyAfk that holds only the copy Id, and the
        // message Id tells them apart.
        C2SStructCopyAfk data = new C2SStructCopyAfk();
        data.copy_id = copyId;
        Send_bw(C2S_ActionEnumEnum.C2S_COPY_AFK_CALL_RESULT_REQ, BuildMessage_bw.PbSerialize<C2SStructCopyAfk>(data));
    }

    /// <summary>
    /// 副本挂机: 加速完成
    /// </summary>
    public static void CopyHangSpeed_bw(int copyId)
    {
        // Same body as CopyHangAction_bw, with the speed-up Id.
        C2SStructCopyAfk data = new C2SStructCopyAfk();
        data.copy_id = copyId;
        Send_bw(C2S_ActionEnumEnum.C2S_COPY_AFK_SPEED_UP_REQ, BuildMessage_bw.PbSerialize<C2SStructCopyAfk>(data));
    }

    /// <summary>
    /// 副本挂机: 取消
    /// </summary>
    public static void CopyHangCancel_bw(int copyId)
    {
        // Same body again, with the cancel Id.
        C2SStructCopyAfk data = new C2SStructCopyAfk();
        data.copy_id = copyId;
        Send_bw(C2S_ActionEnumEnum.C2S_COPY_AFK_CANCEL_REQ, BuildMessage_bw.PbSerialize<C2SStructCopyAfk>(data));
    }

    /// <summary>
    /// 扩展宝石背包格子
    /// </summary>
    public static void GemBagExtension_bw()
    {
        // No body, like the main bag extension.
        Send_bw(C2S_ActionEnumEnum.C2S_ADD_GEM_BAG_SIZE_REQ, null);
    }

    /// <summary>
    /// 整理背包 (容器号)
    /// </summary>
    public static void BagResort_bw(int bag)
    {
        // bag is a container number; ContainerType values such as FBKCT_Bag 0 and FBKCT_JewelBag 2
        // fit it.
        C2SStructBagArrange data = new C2SStructBagArrange();
        data.bag = bag;
        Send_bw(C2S_ActionEnumEnum.C2S_ITEM_ARRANGE_REQ, BuildMessage_bw.PbSerialize<C2SStructBagArrange>(data));
    }

    /// <summary>
    /// 登录: 账号、密码、渠道, 平台登录时为令牌、昵称(或手机号)与平台用户Id
    /// </summary>
    public static void TransmitLogin_bw(string userName, string password, int channel, string sid, string nickName, string uid)
    {
        // Every field is set on every call, so for account login the platform fields hold whatever
        // the caller passes, and for platform login the account fields do.
        C2SStructLogin data = new C2SStructLogin();
        data.user_name = userName;
        data.password = password;
        data.channel = channel;
        data.sid = sid;
        data.nick_name = nickName;
        data.uid = uid;
        Send_bw(C2S_ActionEnumEnum.C2S_LOGIN_REQ, BuildMessage_bw.PbSerialize<C2SStructLogin>(data));
    }

    /// <summary>
    /// 创建角色: 职业与名字
    /// </summary>
    public static void TransmitCreateRole_bw(int profession, string roleName)
    {
        // The profession and name are sent without any check on length or content.
        C2SStructRoleCreate data = new C2SStructRoleCreate();
        data.profession = profession;
        data.role_name = roleName;
        Send_bw(C2S_ActionEnumEnum.C2S_ROLE_CREATE_REQ, BuildMessage_bw.PbSerialize<C2SStructRoleCreate>(data));
    }

    /// <summary>
    /// 删除角色
    /// </summary>
    public static void TransmitDeleteRole_bw(long roleId)
    {
        // Deleting, entering the game, removing a friend and viewing equipment all send a
        // C2SStructRoleId.
        C2SStructRoleId data = new C2SStructRoleId();
        data.role_id = roleId;
        Send_bw(C2S_ActionEnumEnum.C2S_ROLE_DELETE_REQ, BuildMessage_bw.PbSerialize<C2SStructRoleId>(data));
    }

    /// <summary>
    /// 用选中的角色进入游戏
    /// </summary>
    public static void TransmitEnterGame_bw(long roleId)
    {
        // Same structure as deleting; the message Id decides the action.
        C2SStructRoleId data = new C2SStructRoleId();
        data.role_id = roleId;
        Send_bw(C2S_ActionEnumEnum.C2S_ENTER_GAME_REQ, BuildMessage_bw.PbSerialize<C2SStructRoleId>(data));
    }

    /// <summary>
    /// 绑定通行证: 账号与密码
    /// </summary>
    public static void TransmitBindPassport_bw(string userName, string password)
    {
        // Binding reuses the register structure with the user name and password.
        C2SStructRegister data = new C2SStructRegister();
        data.user_name = userName;
        data.password = password;
        Send_bw(C2S_ActionEnumEnum.C2S_REGISTER_REQ, BuildMessage_bw.PbSerialize<C2SStructRegister>(data));
    }

    /// <summary>
    /// 请求好友列表
    /// </summary>
    public static void FrientListInfo_bw()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_FRIEND_LIST_REQ, null);
    }

    /// <summary>
    /// 回复好友申请: agree 1 同意, 0 拒绝
    /// </summary>
    public static void FriendAgree_bw(string roleName, byte agree)
    {
        // agree is a byte; 1 and 0 are sent unchanged.
        C2SStructFriendAgree data = new C2SStructFriendAgree();
        data.role_name = roleName;
        data.agree = agree;
        Send_bw(C2S_ActionEnumEnum.C2S_FRIEND_APPLY_FRIEND_REQ, BuildMessage_bw.PbSerialize<C2SStructFriendAgree>(data));
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    public static void FriendDelete_bw(long roleId)
    {
        // Friends are removed by role Id, while answering an application uses the role name.
        C2SStructRoleId data = new C2SStructRoleId();
        data.role_id = roleId;
        Send_bw(C2S_ActionEnumEnum.C2S_FRIEND_REMOVE_REQ, BuildMessage_bw.PbSerialize<C2SStructRoleId>(data));
    }

    /// <summary>
    /// 查看其他玩家的装备
    /// </summary>
    public static void FriendEquipInfo_bw(long roleId)
    {
        // Any role Id can be passed; friendship is not checked here.
        C2SStructRoleId data = new C2SStructRoleId();
        data.role_id = roleId;
        Send_bw(C2S_ActionEnumEnum.C2S_FRIEND_EQUIP_LIST_REQ, BuildMessage_bw.PbSerialize<C2SStructRoleId>(data));
    }

    /// <summary>
    /// 公会: 请求公会列表
    /// </summary>
    public static void SendRequireTradeUnionList()
    {
        // The list, own-info and apply-list requests send no body.
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_INIT_REQ, null);
    }

    /// <summary>
    /// 公会: 请求自己公会的信息
    /// </summary>
    public static void SendRequireTradeUnionInfo()
    {
        // No body; the union is not named.
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_INFO_REQ, null);
    }

    /// <summary>
    /// 公会: 请求入会申请列表
    /// </summary>
    public static void SendRequireTradeUnionApplyList()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_APPLY_LIST_REQ, null);
    }

    /// <summary>
    /// 公会: 创建公会
    /// </summary>
    public static void SendCreateTradeUnion(string name)
    {
        // The union name goes in a StructString.
        StructString data = new StructString();
        data.value = name;
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_CREATE_REQ, BuildMessage_bw.PbSerialize<StructString>(data));
    }

    /// <summary>
    /// 公会: 申请加入 (flag 1) 或取消申请 (flag 0)
    /// </summary>
    public static void SendApplyTradeUnion(long tradeId, int flag)
    {
        // One message covers both applying and cancelling, told apart by flag.
        C2SStructTradeUnionApply data = new C2SStructTradeUnionApply();
        data.trade_id = tradeId;
        data.flag = flag;
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_APPLY_REQ, BuildMessage_bw.PbSerialize<C2SStructTradeUnionApply>(data));
    }

    /// <summary>
    /// 公会: 退出公会
    /// </summary>
    public static void SendQuitTradeUnion()
    {
        // No body; the union is not named.
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_QUIT_REQ, null);
    }

    /// <summary>
    /// 公会: 会长解散公会
    /// </summary>
    public static void SendDismissTradeUnion(long tradeId)
    {
        // tradeId goes in a StructLong.
        StructLong data = new StructLong();
        data.value = tradeId;
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_DISMISS_REQ, BuildMessage_bw.PbSerialize<StructLong>(data));
    }

    /// <summary>
    /// 公会操作: type 1 邀请, 2 踢出, 4 修改公告, 5 审批申请 (roleId 0: 全部; flag "1" 同意, "0" 拒绝)
    /// </summary>
    public static void SendTradeUnionOperate(int type, long roleId, string roleName, string content, string flag)
    {
        // One structure serves every operation; all five fields are always sent, so callers fill
        // unused ones with empty or zero values.
        C2SStructTradeUnionOperate data = new C2SStructTradeUnionOperate();
        data.type = type;
        data.role_id = roleId;
        data.role_name = roleName;
        data.content = content;
        data.flag = flag;
        Send_bw(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE_REQ, BuildMessage_bw.PbSerialize<C2SStructTradeUnionOperate>(data));
    }

    /// <summary>
    /// 花园: 请求土地与种子信息
    /// </summary>
    public static void SendGardenTudiType()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_GARDEN_SHOW_REQ, null);
    }

    /// <summary>
    /// 花园: 升级 (开垦) 土地
    /// </summary>
    public static void SendGardenUpTuDi(int landId)
    {
        // Goes through SendGardenInt_bw with a land Id.
        SendGardenInt_bw(C2S_ActionEnumEnum.C2S_GARDEN_UP_LAND_REQ, landId);
    }

    /// <summary>
    /// 花园: 购买种子
    /// </summary>
    public static void SendGardenBuySeed()
    {
        // No body, so the request names no seed.
        Send_bw(C2S_ActionEnumEnum.C2S_GARDEN_BUY_SEED_REQ, null);
    }

    /// <summary>
    /// 花园: 刷新种子品质
    /// </summary>
    public static void SendGardenRefresh(int seedId)
    {
        // Also goes through SendGardenInt_bw, here with a seed Id.
        SendGardenInt_bw(C2S_ActionEnumEnum.C2S_GARDEN_REFRESH_SEED_REQ, seedId);
    }

    /// <summary>
    /// 花园: 种子品质直接升到满级
    /// </summary>
    public static void SendGardenFullLv(int seedId)
    {
        // Same helper and seed Id, with the full-level message Id.
        SendGardenInt_bw(C2S_ActionEnumEnum.C2S_GARDEN_REFRESH_FULL_REQ, seedId);
    }

    /// <summary>
    /// 花园: 在土地上种下种子
    /// </summary>
    public static void SendGardenPlant(int seedId, int landId)
    {
        // Needs both seed and land, so it builds its own structure instead of using
        // SendGardenInt_bw.
        C2SStructGardenGrow data = new C2SStructGardenGrow();
        data.seed_id = seedId;
        data.land_id = landId;
        Send_bw(C2S_ActionEnumEnum.C2S_GARDEN_GROW_REQ, BuildMessage_bw.PbSerialize<C2SStructGardenGrow>(data));
    }

    /// <summary>
    /// 花园: 收获土地上的作物
    /// </summary>
    public static void SendGardenHarvest(int landId)
    {
        // Land Id only, through SendGardenInt_bw.
        SendGardenInt_bw(C2S_ActionEnumEnum.C2S_GARDEN_HARVEST_REQ, landId);
    }

    /// <summary>
    /// 花园: 花钻石清除土地冷却
    /// </summary>
    public static void SendGardenReset_LandCD(int landId)
    {
        // Land Id only, with the cooldown-reset message Id.
        SendGardenInt_bw(C2S_ActionEnumEnum.C2S_GARDEN_RESET_LAND_CD_REQ, landId);
    }

    // 花园请求: 只带一个整数 (土地或种子)
    private static void SendGardenInt_bw(int msgId, int value)
    {
        // Wraps one value in a StructInt; used for land upgrade, seed refresh, full level, harvest
        // and land cooldown reset.
        StructInt data = new StructInt();
        data.value = value;
        Send_bw(msgId, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 宠物: 自动进化 (一直进化直到成功)
    /// </summary>
    public static void SendPetEvolutionAll()
    {
        // No body; SendPetEvolution sends a single attempt instead.
        Send_bw(C2S_ActionEnumEnum.C2S_PET_EVOLUTION_AUTO_REQ, null);
    }

    /// <summary>
    /// 竞技场: 打开竞技场, 请求对手列表
    /// </summary>
    public static void PvAIOpen_bw()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_PVAI_INIT_REQ, null);
    }

    /// <summary>
    /// 竞技场: 请求挑战记录
    /// </summary>
    public static void PvAIRecordGet_bw()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_PVAI_LOG_REQ, null);
    }

    /// <summary>
    /// 竞技场: 购买每日挑战次数
    /// </summary>
    public static void PvAICountAddition_bw()
    {
        // No body; the PVP counterpart is PvpCountAddition_bw.
        Send_bw(C2S_ActionEnumEnum.C2S_PVAI_BUY_DAILY_COUNT_REQ, null);
    }

    /// <summary>
    /// 任务: 请求今日日常任务
    /// </summary>
    public static void MissionDailyInit_bw()
    {
        // No body.
        Send_bw(C2S_ActionEnumEnum.C2S_MISSION_INIT_DAILY_REQ, null);
    }

    /// <summary>
    /// 任务: 放弃日常任务
    /// </summary>
    public static void MissionDailyGiveUp_bw(int missionId, int type)
    {
        // Give up, deliver and up-star all send C2SStructMissionDaily, and what type means depends
        // on the message Id.
        C2SStructMissionDaily data = new C2SStructMissionDaily();
        data.mission_id = missionId;
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_MISSION_DAILY_GIVE_UP_REQ, BuildMessage_bw.PbSerialize<C2SStructMissionDaily>(data));
    }

    /// <summary>
    /// 任务: 交日常任务 (type 0 完成, 1 花钻石立即完成)
    /// </summary>
    public static void MissionDailyDeliver_bw(int missionId, int type)
    {
        // Same structure as giving up, with the deliver message Id.
        C2SStructMissionDaily data = new C2SStructMissionDaily();
        data.mission_id = missionId;
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_MISSION_DELIVER_DAILY_REQ, BuildMessage_bw.PbSerialize<C2SStructMissionDaily>(data));
    }

    /// <summary>
    /// 任务: 日常任务升星 (type 2 刷新星级, 3 刷满星级)
    /// </summary>
    public static void MissionDailyUpStar_bw(int missionId, int type)
    {
        // Same structure again, with the up-star message Id.
        C2SStructMissionDaily data = new C2SStructMissionDaily();
        data.mission_id = missionId;
        data.type = type;
        Send_bw(C2S_ActionEnumEnum.C2S_MISSION_DAILY_UP_STAR_REQ, BuildMessage_bw.PbSerialize<C2SStructMissionDaily>(data));
    }

    /// <summary>
    /// 副本: 购买体力
    /// </summary>
    public static void StaminaBuy_bw()
    {
        // No body; RoleMaxStrength in GamePlayerConfig_bw is not checked here.
        Send_bw(C2S_ActionEnumEnum.C2S_ENERGY_BUY_REQ, null);
    }

    /// <summary>
    /// 副本: 进入副本
    /// </summary>
    public static void GameCopyEnter_bw(int copyId)
    {
        // The copy Id goes in a StructInt.
        StructInt data = new StructInt();
        data.value = copyId;
        Send_bw(C2S_ActionEnumEnum.C2S_COPY_ENTER_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 副本: 购买英雄副本的每日挑战次数
    /// </summary>
    public static void SendSceneAddDayCount(int copyId)
    {
        // Same body as entering a copy, with the buy-count message Id.
        StructInt data = new StructInt();
        data.value = copyId;
        Send_bw(C2S_ActionEnumEnum.C2S_BUY_COPY_DAILY_COUNT_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 副本: 领取章节星级奖励
    /// </summary>
    public static void SendGetBattleAward(int chapterId)
    {
        // Here the StructInt holds a chapter Id, not a copy Id.
        StructInt data = new StructInt();
        data.value = chapterId;
        Send_bw(C2S_ActionEnumEnum.C2S_CHAPTER_REWARD_REQ, BuildMessage_bw.PbSerialize<StructInt>(data));
    }

    /// <summary>
    /// 宠物: 进化一次
    /// </summary>
    public static void SendPetEvolution()
    {
        // No body; SendPetEvolutionAll sends the auto-evolution message instead.
        Send_bw(C2S_ActionEnumEnum.C2S_PET_EVOLUTION_START_REQ, null);
    }
}
