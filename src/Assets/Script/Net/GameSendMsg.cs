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

    private static void Send_bw(int msgId, MemoryStream msgBody)
    {
        Game.ClientNetWork.SendMsg(msgId, msgBody);
    }
}
