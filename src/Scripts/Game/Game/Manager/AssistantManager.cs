/// <summary>
/// 助手系统业务类 (Game.AssistantMgr)
/// </summary>
public class AssistantManager
{
    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
    }
}
