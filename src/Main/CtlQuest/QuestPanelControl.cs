using UnityEngine;

/// <summary>
/// 任务列表面板: 记住选中的任务, 用同一物体上的列表生成按钮
/// </summary>
public class QuestPanelControl : MonoBehaviour
{
    // 选中的任务 id, 重建列表时默认选中它
    public int QuestId;

    /// <summary>
    /// 重建任务列表 (主线或日常)
    /// </summary>
    public void InitQuest()
    {
        Quest_zhu_item zhu = GetComponent<Quest_zhu_item>();
        if (zhu != null)
        {
            zhu.Inititem(QuestId);
        }
        Quest_item daily = GetComponent<Quest_item>();
        if (daily != null)
        {
            daily.Inititem(QuestId);
        }
    }
}
