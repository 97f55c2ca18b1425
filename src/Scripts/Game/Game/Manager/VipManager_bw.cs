/// <summary>
/// VIP 业务类 (Game.VipMgr)
/// </summary>
public class VipManager_bw
{
    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
    }
}
