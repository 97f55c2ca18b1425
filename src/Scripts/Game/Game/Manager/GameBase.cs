using UnityEngine;

/// <summary>
/// 游戏基础信息: 服务器时钟, 每帧更新
/// </summary>
public class GameBase
{
    private GameServerTime_bw _ServerTime_Field = new GameServerTime_bw();

    /// <summary>
    /// 服务器时钟
    /// </summary>
    public GameServerTime_bw ServerTime
    {
        get
        {
            return _ServerTime_Field;
        }
    }

    /// <summary>
    /// 清除 (断线, 切换账号): 时钟回到本机时间
    /// </summary>
    public void clear()
    {
        _ServerTime_Field.Reset_bw();
    }

    /// <summary>
    /// 每帧更新: 时钟走过这一帧的时间
    /// </summary>
    public void UpdateBase()
    {
        _ServerTime_Field.Tick_bw(Time.deltaTime);
    }
}
