using System;

/// <summary>
/// 服务器时钟: 1970 年起的时间 (100 纳秒为单位), 未与服务器对时前为本机时间
/// </summary>
public class GameServerTime_bw
{
    private static readonly long _Ticks1970_Field = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;

    // 当前服务器时间 (1970 年起的 100 纳秒数)
    private long _ServerTime1970_Field;

    public GameServerTime_bw()
    {
        Reset_bw();
    }

    /// <summary>
    /// 向服务器请求当前时间
    /// </summary>
    public void TransmitGetServerTime_bw()
    {
        GameSendMsg.TransmitGetServerTime_bw();
    }

    /// <summary>
    /// 与服务器对时: 服务器时间 (1970 年起的毫秒数)
    /// </summary>
    public void SetServerTime_bw(long mills)
    {
        _ServerTime1970_Field = mills * 10000;
    }

    /// <summary>
    /// 回到本机时间
    /// </summary>
    public void Reset_bw()
    {
        _ServerTime1970_Field = DateTime.UtcNow.Ticks - _Ticks1970_Field;
    }

    /// <summary>
    /// 走过 seconds 秒
    /// </summary>
    public void Tick_bw(float seconds)
    {
        _ServerTime1970_Field += (long)(seconds * TimeSpan.TicksPerSecond);
    }

    /// <summary>
    /// 服务器时间: 1970 年起的 100 纳秒数 (除以 10000 为毫秒)
    /// </summary>
    public long GetServerTime1970()
    {
        return _ServerTime1970_Field;
    }

    /// <summary>
    /// 服务器时间的北京时间 (UTC+8)
    /// </summary>
    public DateTime GetServerChinaTime()
    {
        return new DateTime(_Ticks1970_Field + _ServerTime1970_Field, DateTimeKind.Utc).AddHours(8);
    }
}
