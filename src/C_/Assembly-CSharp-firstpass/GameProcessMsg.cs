using System;
using System.Collections.Generic;

/// <summary>
/// 服务器消息处理: 主线程从消息队列逐条交到这里, 按消息Id分发
/// </summary>
public class GameProcessMsg
{
    // 消息Id -> 处理 (Game的缓存、管理器与Monitor*通知, 由游戏中心按Id登记)
    private Dictionary<int, Action<object>> _Handlers_Field = new Dictionary<int, Action<object>>();

    /// <summary>
    /// 处理一条消息; 没有登记处理的消息Id忽略
    /// </summary>
    public void ProcessMessage(Message_bw msg)
    {
        Action<object> handler;
        if (msg != null && _Handlers_Field.TryGetValue(msg.MessageId, out handler))
        {
            handler(msg.MessageBody);
        }
    }
}
