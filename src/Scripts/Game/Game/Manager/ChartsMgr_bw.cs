/// <summary>
/// 排行榜系统业务类 (Game.ChartsInfoMgr)
/// </summary>
public class ChartsMgr_bw
{
    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
    }
}
