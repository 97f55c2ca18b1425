/*
 * Fills a quest detail panel. Init looks up the quest by id and refreshes its target text before
 * showing the name and target.
 */
using UnityEngine;

/// <summary>
/// 主线 / 支线任务详情: 名称与目标
/// </summary>
public class QuestPanel_bw : MonoBehaviour
{
    public GameObject _QuestUI;
    public UILabel _QuestName;
    public UILabel _QuestTarget;

    // 显示的任务 id
    public int QuestId;

    public void Init(int qid)
    {
        QuestPojo_bw quest = Game.QuestMgr.GetQuest(qid);
        quest.RefreshQuestTarget_bw();
        QuestId = qid;
        _QuestName.text = quest.Name;
        _QuestTarget.text = quest.Target;
    }
}
