using System.Collections.Generic;

/// <summary>
/// 任务系统业务类 (Game.QuestMgr)
/// </summary>
public class GameQuestManager_bw
{
    // 已接 (未完成) 的任务 id
    public List<int> HasAcceptQuestList = new List<int>();

    // 可交 (目标已达成) 的任务 id
    public List<int> CanFinishQuestList = new List<int>();

    // 已完成的任务 id
    public List<int> HasFinishedQuestList = new List<int>();

    /// <summary>
    /// 任务是否在身上 (已接或可交)
    /// </summary>
    public bool HaveQuest_bw(int questId)
    {
        return HasAcceptQuestList.Contains(questId) || CanFinishQuestList.Contains(questId);
    }

    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
        HasAcceptQuestList.Clear();
        CanFinishQuestList.Clear();
        HasFinishedQuestList.Clear();
    }
}
