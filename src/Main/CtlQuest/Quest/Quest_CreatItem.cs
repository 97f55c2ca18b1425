/*
 * Builds daily-quest buttons under a parent transform as soon as the component starts. It first
 * creates a button for the first quest that is accepted or finishable, then one for every
 * acceptable quest. Each button is cloned from a prefab and then given its quest id, drag target,
 * click target and label. The grid on the parent is repositioned afterwards, and the first button
 * that gets a parent also pushes its click message to the quest target, so that quest is shown
 * without a click.
 */
using UnityEngine;

public class Quest_CreatItem : MonoBehaviour
{

    /// <summary>
    /// 生成任务预设
    /// </summary>

    public GameObject m_RicItemPrefab;
    public Transform m_ParentTran;
    public GameObject m_quest;

    private UIGrid m_Grid;

    /// <summary>
    /// Starts at 1 and is raised after the first parented button sends its click message, so only
    /// that first button auto-selects.
    /// </summary>
    private int m_index = 1;

    void Start()
    {
        Inititem();
    }

    void Update()
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Inititem()
    {
        foreach (int qid in Game.QuestMgr.DailyQuests)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Status == QuestStatus_bw.Accepted || q.Status == QuestStatus_bw.Finishable)
            {
                CreateItemEvt(qid);
                // Stops after the first in-progress quest, so at most one accepted or finishable
                // quest gets a button.
                break;
            }
        }

        // 刷新列表
        foreach (int qid in Game.QuestMgr.DailyQuests)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Status == QuestStatus_bw.Acceptable)
            {
                CreateItemEvt(qid);
            }
        }

        // The grid is looked up lazily on the parent; if the parent has no UIGrid, the
        // repositioning is skipped.
        if (m_Grid == null)
        {
            // 自动找一个
            m_Grid = m_ParentTran.GetComponent<UIGrid>();
        }
        if (m_Grid != null)
        {
            m_Grid.Reposition();
        }
    }

    void CreateItemEvt(int id)
    {
        Transform tempTransform = m_RicItemPrefab.transform;
        GameObject objitem = Instantiate(this.m_RicItemPrefab as GameObject) as GameObject;
        Quest_Ri_button quest_ric = objitem.GetComponent<Quest_Ri_button>();
        quest_ric.ri_id = id;
        // Without a parent, the clone gets no drag target, click target, auto-selection or label,
        // but its local transform is still copied below.
        if (m_ParentTran != null)
        {
            objitem.transform.parent = m_ParentTran;

            UIDragObject uio = objitem.GetComponent<UIDragObject>();
            uio.target = m_ParentTran;

            //***ButtonMessage消息***
            //Target点击完成接收调用(就是gameObject发送消息给target)
            UIButtonMessage button = objitem.GetComponent<UIButtonMessage>();
            button.target = m_quest;
            if (m_index == 1)
            {
                // Sends the button's functionName with the button object as argument, the same
                // call a click would make through UIButtonMessage.
                m_quest.gameObject.SendMessage(button.functionName, objitem, SendMessageOptions.DontRequireReceiver);
                m_index++;
            }

            UILabel name = objitem.GetComponentInChildren<UILabel>();
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(id);
            name.text = "[6fff20]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3015) + "[-]" + row.GetRowField(ExlField_Task.TaskName).ToString();
        }

        // Setting transform.parent keeps the world pose and rewrites the local values, so the
        // prefab's local scale, rotation and position are copied back to lay the item out like the
        // prefab.
        objitem.transform.localScale = tempTransform.localScale;
        objitem.transform.localRotation = tempTransform.localRotation;
        objitem.transform.localPosition = tempTransform.localPosition;
    }
}
