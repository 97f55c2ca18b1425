/*
 * Builds the main and side quest button list from the quest manager lists in a fixed order: all
 * finishable quests, then accepted main, accepted side, acceptable main and acceptable side.
 * Buttons are pooled by index in m_QuestButtonList. UpdateQuestButton takes or creates the slot at
 * m_index, reactivates it, names and labels it, and selects it when it matches defaultQuest.
 * Leftover buttons are deactivated rather than destroyed, so the next Inititem call reuses them.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quest_zhu_item : MonoBehaviour
{
    /// <summary>
    /// 生成任务按钮
    /// </summary>

    public GameObject m_RicItemPrefab;
    public Transform m_ParentTran;
    public GameObject m_quest;

    private UIGrid m_Grid;

    /// <summary>
    /// 创建按钮的对象
    /// </summary>
    private GameObject objitem;
    /// <summary>
    /// 用于创建任务索引
    /// </summary>
    private int m_index;

    private List<GameObject> m_QuestButtonList;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="defaultQuest"></param>
    public void Inititem(int defaultQuest)
    {
        //观察遍历逻辑，初始化主支线就是把任务按顺序生成按钮
        m_index = 0;

        // Finishable quests are taken without a type filter, so both main and side ones come
        // first.
        foreach (int qid in Game.QuestMgr.CanFinishQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            UpdateQuestButton(qid, defaultQuest, q);
        }
        foreach (int qid in Game.QuestMgr.HasAcceptQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Type == QuestType_bw.Main)
            {
                UpdateQuestButton(qid, defaultQuest, q);
            }
        }
        foreach (int qid in Game.QuestMgr.HasAcceptQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Type == QuestType_bw.Side)
            {
                UpdateQuestButton(qid, defaultQuest, q);
            }
        }
        foreach (int qid in Game.QuestMgr.CanAcceptQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Type == QuestType_bw.Main)
            {
                UpdateQuestButton(qid, defaultQuest, q);
            }
        }

        foreach (int qid in Game.QuestMgr.CanAcceptQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Type == QuestType_bw.Side)
            {
                UpdateQuestButton(qid, defaultQuest, q);
            }
        }

        // 刷新列表
        if (m_Grid == null)
        {
            // 自动找一个
            m_Grid = m_ParentTran.GetComponent<UIGrid>();
        }
        if (m_Grid != null)
        {
            m_Grid.Reposition();
        }

        //把当前数据之外的按钮都隐藏.
        SetButtonListVis(m_index, false);
    }

    /// <summary>
    /// 刷新列表按钮
    /// </summary>
    public void UpdateQuestButton(int id, int defaultQuest, QuestPojo_bw quest)
    {
        // Ids of 0 or below are skipped and leave m_index unchanged.
        if (id > 0)
        {
            GameObject objitem = GetQuestButton(m_index);
            // Reactivates the button, since a previous Inititem may have hidden this slot.
            objitem.SetActiveRecursively(true);
            Quest_Ri_button quest_ric = objitem.GetComponent<Quest_Ri_button>();

            quest_ric.ri_id = id;
            objitem.transform.name = "quest_zhu_" + id;

            UILabel name = objitem.GetComponentInChildren<UILabel>();
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(id);

            // The type sets the prefix first, and Finishable then overrides it; for example, a
            // finishable main quest ends up with the red text 9135 prefix. A quest that is neither
            // Main nor Side and not finishable keeps the label left from the button's earlier use.
            if (quest.Type == QuestType_bw.Main)
            {
                name.text = "[ff0000]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3013) + "[-]" + row.GetRowField(ExlField_Task.TaskName).ToString();
            }
            if (quest.Type == QuestType_bw.Side)
            {
                name.text = "[6fff20]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3014) + "[-]" + row.GetRowField(ExlField_Task.TaskName).ToString();
            }
            if (quest.Status == QuestStatus_bw.Finishable)
            {
                name.text = "[ff0000]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9135) + "[-]" + row.GetRowField(ExlField_Task.TaskName).ToString();
            }

            m_index++;

            // Unlike the daily list, there is no first-match rule: a positive defaultQuest that is
            // in none of the lists leaves every button unselected.
            if ((defaultQuest > 0 && defaultQuest == id) ||
                (defaultQuest <= 0 && m_index == 1))
            {
                UIButtonMessage button = objitem.GetComponent<UIButtonMessage>();
                if (button != null && m_quest != null)
                {
                    m_quest.gameObject.SendMessage(button.functionName, objitem, SendMessageOptions.DontRequireReceiver);
                }

                objitem.SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// 获取到指定Button
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public GameObject GetQuestButton(int index)
    {
        //根据任务数量，确定差值创建按钮；
        if (index >= 0)
        {
            if (m_QuestButtonList == null)
                m_QuestButtonList = new List<GameObject>();

            if (index < m_QuestButtonList.Count)
                return m_QuestButtonList[index];

            Transform tempTransform = m_RicItemPrefab.transform;

            // Once the parent already has six or more children, every existing child gets the
            // parent as its drag target. The new clone is not parented yet, so it is not covered
            // by this loop, and clones made below that count get no drag target here.
            int questNumber = m_ParentTran.childCount;
            if (questNumber >= 6)
            {
                objitem = Instantiate(this.m_RicItemPrefab as GameObject) as GameObject;
                foreach (Transform YCtran in m_ParentTran)
                {
                    UIDragObject UIDO = YCtran.GetComponent<UIDragObject>();
                    UIDO.target = m_ParentTran;
                }
            }
            else
            {
                objitem = Instantiate(this.m_RicItemPrefab as GameObject) as GameObject;
            }

            if (m_ParentTran != null)
            {
                // Assigning the parent keeps the world pose, so the prefab's local values are
                // copied back below.
                objitem.transform.parent = m_ParentTran;

                //***ButtonMessage消息***
                //Target点击完成接收调用(就是gameObject发送消息给target)
                UIButtonMessage button = objitem.GetComponent<UIButtonMessage>();
                button.target = m_quest;

                objitem.transform.localScale = tempTransform.localScale;
                objitem.transform.localRotation = tempTransform.localRotation;
                objitem.transform.localPosition = tempTransform.localPosition;

                m_QuestButtonList.Add(objitem);
                return objitem;
            }
        }
        return null;
    }

    //置指定范围内的可见性
    private void SetButtonListVis(int beginIndex, bool vis)
    {
        // Hides or shows every pooled button from beginIndex to the end, keeping them in the list
        // for reuse.
        if (m_QuestButtonList != null && beginIndex >= 0 && m_QuestButtonList.Count > beginIndex)
        {
            for (int i = beginIndex; i < m_QuestButtonList.Count; ++i)
            {
                m_QuestButtonList[i].SetActiveRecursively(vis);
            }
        }
    }
}
