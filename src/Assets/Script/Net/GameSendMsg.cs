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
        Send_bw(C2S_ActionEnumEnum.C2S_GET_LOGIN_SERVER_REQ, null);
    }

    /// <summary>
    /// 用登录时得到的用户Id与令牌验证
    /// </summary>
    public static void TransmitAuth_bw()
    {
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
        Send_bw(C2S_ActionEnumEnum.C2S_ROLE_LOGOUT_REQ, null);
    }

    /// <summary>
    /// 请求服务器时间
    /// </summary>
    public static void TransmitGetServerTime_bw()
    {
        Send_bw(C2S_ActionEnumEnum.C2S_GAIN_SERVER_TIME_REQ, null);
    }

    /// <summary>
    /// 离线挂机结算: 上报副本的怪物数量
    /// </summary>
    public static void CopyHangActionOff_bw(List<StructCount> monsters)
    {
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
        Send_bw(C2S_ActionEnumEnum.C2S_ONLINE_AFK_END_REQ, null);
    }

    /// <summary>
    /// 神灯: 为好友祝福
    /// </summary>
    public static void SendBlessToFriend(string name)
    {
        C2SStructGodLampBless data = new C2SStructGodLampBless();
        data.role_name = name;
        Send_bw(C2S_ActionEnumEnum.C2S_GODLAMP_BLESS_REQ, BuildMessage_bw.PbSerialize<C2SStructGodLampBless>(data));
    }

    /// <summary>
    /// 回复公会邀请: accept 1 同意, 0 拒绝
    /// </summary>
    public static void SendAcceptJoinTradeUnion(long tradeId, string roleName, int accept)
    {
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
        Send_bw(C2S_ActionEnumEnum.C2S_PVAI_UNREVENGE_REQ, null);
    }

    private static void Send_bw(int msgId, MemoryStream msgBody)
    {
        Game.ClientNetWork.SendMsg(msgId, msgBody);
    }

    /// <summary>
    /// 多人副本: 请求战场的房间列表
    /// </summary>
    public static void MutiplePveRoomList(int battleId)
    {
        C2SStructPveRoomList data = new C2SStructPveRoomList();
        data.battle_id = battleId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_GET_ROOM_LIST_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomList>(data));
    }

    /// <summary>
    /// 多人副本: 用副本创建房间
    /// </summary>
    public static void MutiplePveRoomCreate(int copyId)
    {
        C2SStructPveRoomCreate data = new C2SStructPveRoomCreate();
        data.copy_id = copyId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_CREATE_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomCreate>(data));
    }

    /// <summary>
    /// 多人副本: 进入房间
    /// </summary>
    public static void MutiplePveRoomEnter(int roomId)
    {
        C2SStructPveRoomId data = new C2SStructPveRoomId();
        data.room_id = roomId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_ENTER_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomId>(data));
    }

    /// <summary>
    /// 多人副本: 离开房间
    /// </summary>
    public static void MutiplePveRoomLevel(int roomId)
    {
        C2SStructPveRoomId data = new C2SStructPveRoomId();
        data.room_id = roomId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_LEAVE_ROOM_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomId>(data));
    }

    /// <summary>
    /// 多人副本: 房主开始游戏
    /// </summary>
    public static void MutiplePveRoomStart(int roomId)
    {
        C2SStructPveRoomId data = new C2SStructPveRoomId();
        data.room_id = roomId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVE_START_GAME_REQ, BuildMessage_bw.PbSerialize<C2SStructPveRoomId>(data));
    }

    /// <summary>
    /// 多人副本: 设置房间座位的状态(开/关/准备)
    /// </summary>
    public static void MutiplePveRoomOperate(int roomId, int placeId, int state)
    {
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
        C2SStructPvpMovePlace data = new C2SStructPvpMovePlace();
        data.place_id = placeId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_MOVE_PLACE_REQ, BuildMessage_bw.PbSerialize<C2SStructPvpMovePlace>(data));
    }

    /// <summary>
    /// 对战房间: 房主踢出玩家
    /// </summary>
    public static void PvpPlayerKickOut_bw(long roleId)
    {
        C2SStructPvpKickRole data = new C2SStructPvpKickRole();
        data.role_id = roleId;
        Send_bw(C2S_ActionEnumEnum.C2S_PVP_KICK_ROLE_REQ, BuildMessage_bw.PbSerialize<C2SStructPvpKickRole>(data));
    }
}
