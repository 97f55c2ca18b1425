/// <summary>
/// 任务系统业务类 (Game.QuestMgr)
/// </summary>
public class GameQuestManager_bw
{
    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
    }
}
