/*
 * Builds the daily-quest button list and reuses buttons by index from m_QuestButtonList. Inititem
 * walks DailyQuests four times, in the order finishable, accepted, acceptable, unaccepted. Each
 * pass skips quests whose Start_1 field is 1000 and whose Sta_1_1 level is above the role level.
 * Every match calls UpdateQuestButton, which takes or creates the button at m_index, labels it and
 * may select it. After the grid is repositioned, the buttons from m_index onward are destroyed and
 * removed, so the pool shrinks to the quests shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quest_item : MonoBehaviour
{
    /// <summary>
    /// 生成任务按钮
    /// </summary>

    public GameObject m_RicItemPrefab;
    public Transform m_ParentTran;
    public GameObject m_quest;

    private UIGrid m_Grid;

    private GameObject objitem;

    /// <summary>
    /// Counts the matched quests, starting at -1; it is raised before each UpdateQuestButton call,
    /// so the first match sees 0.
    /// </summary>
    private int m_def;

    /// <summary>
    /// Next pool slot to fill; it equals the number of buttons used so far in this Inititem call.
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
        m_index = 0;
        m_def = -1;

        foreach (int qid in Game.QuestMgr.DailyQuests)    //遍历每日任务
        {
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(qid);     //获取对应ID特定记录集
            int starquest = (int)row.GetRowField(ExlField_Task.Start_1);     //获取任务类型
            int questlevel = (int)row.GetRowField(ExlField_Task.Sta_1_1);      //获取等级
            // The level gate applies only when Start_1 is 1000; for example, a quest needing level
            // 20 is skipped in all four passes while the role is level 15.
            if (starquest == 1000)
            {
                if (Game.ClientRoleInfo.role_level < questlevel)
                {
                    continue;
                }
            }
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Status == QuestStatus_bw.Finishable)   //等于可完成任务
            {
                m_def++;
                UpdateQuestButton(qid, defaultQuest, 4);      //刷新列表按钮
            }
        }
        foreach (int qid in Game.QuestMgr.DailyQuests)     //遍历每日任务
        {
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(qid);
            int starquest = (int)row.GetRowField(ExlField_Task.Start_1);
            int questlevel = (int)row.GetRowField(ExlField_Task.Sta_1_1);
            if (starquest == 1000)
            {
                if (Game.ClientRoleInfo.role_level < questlevel)
                {
                    continue;
                }
            }
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Status == QuestStatus_bw.Accepted)   //等于已接受任务
            {
                m_def++;
                UpdateQuestButton(qid, defaultQuest, 3);      //刷新列表按钮
            }
        }
        foreach (int qid in Game.QuestMgr.DailyQuests)  //遍历每日任务
        {
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(qid);
            int starquest = (int)row.GetRowField(ExlField_Task.Start_1);
            int questlevel = (int)row.GetRowField(ExlField_Task.Sta_1_1);
            if (starquest == 1000)
            {
                if (Game.ClientRoleInfo.role_level < questlevel)
                {
                    continue;
                }
            }
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Status == QuestStatus_bw.Acceptable)   //等于可接受任务状态
            {
                m_def++;
                UpdateQuestButton(qid, defaultQuest, 3);      //刷新列表按钮
            }
        }

        foreach (int qid in Game.QuestMgr.DailyQuests)   //遍历每日任务
        {
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(qid);
            int starquest = (int)row.GetRowField(ExlField_Task.Start_1);
            int questlevel = (int)row.GetRowField(ExlField_Task.Sta_1_1);
            if (starquest == 1000)
            {
                if (Game.ClientRoleInfo.role_level < questlevel)
                {
                    continue;
                }
            }
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Status == QuestStatus_bw.UnAccept)  //等于可接受任务状态,UnAccept可接受未接受
            {
                // Unaccepted quests are switched to Acceptable here and labelled the same way as
                // accepted and acceptable ones (okid 3).
                q.Status = QuestStatus_bw.Acceptable;//等于可接受任务状态Acceptable
                //游戏可接受但还没达到接受条件做的判断
                m_def++;
                UpdateQuestButton(qid, defaultQuest, 3);//刷新列表按钮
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

        // Destroys and drops every pooled button past the ones just filled; the vis argument is
        // not used by this method.
        SetButtonListVis(m_index, false);
    }

    /// <summary>
    /// 刷新列表按钮
    /// </summary>
    public void UpdateQuestButton(int id, int defaultQuest, int okid)
    {
        // Ids of 0 or below are ignored and do not use up a slot.
        if (id > 0)
        {
            GameObject objitem = GetQuestButton(m_index);
            Quest_Ri_button quest_ric = objitem.GetComponent<Quest_Ri_button>();

            quest_ric.ri_id = id;

            UILabel name = objitem.GetComponentInChildren<UILabel>();
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(id);

            // okid 3 gives a green prefix from text 3015 and okid 4 a red prefix from text 9135;
            // any other okid keeps the label text left from the button's earlier use.
            if (okid == 3)  //接受
            {
                name.text = "[6fff20]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3015) + "[-]" + row.GetRowField(ExlField_Task.TaskName).ToString();
            }
            if (okid == 4)  //完成
            {
                name.text = "[ff0000]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9135) + "[-]" + row.GetRowField(ExlField_Task.TaskName).ToString();
            }
            m_index++;
            // Within Inititem the first call always passes through m_def == 0, so the first button
            // is selected even when defaultQuest names a later quest. For example, with
            // defaultQuest 57 and first quest 12, button 12 is selected first and button 57 is
            // selected again when its turn comes.
            if ((defaultQuest > 0 && defaultQuest == id) ||
                (defaultQuest <= 0 && m_index == 1)
                || (m_def == 0))
            {
                UIButtonMessage button = objitem.GetComponent<UIButtonMessage>();
                if (button != null && m_quest != null)
                {
                    // Same call a click on the button would make, with the button object as
                    // argument; OnChooseButton then lets the button mark itself chosen.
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
        // Indices below the pool size return the existing button; any other index creates a new
        // button and appends it at the end, so callers must ask for indices in order.
        if (index >= 0)
        {
            if (m_QuestButtonList == null)
                m_QuestButtonList = new List<GameObject>();

            if (index < m_QuestButtonList.Count)
                return m_QuestButtonList[index];

            Transform tempTransform = m_RicItemPrefab.transform;
            objitem = Instantiate(this.m_RicItemPrefab as GameObject) as GameObject;


            // Without a parent, the new clone is neither added to the pool nor returned.
            if (m_ParentTran != null)
            {
                objitem.transform.parent = m_ParentTran;

                UIDragObject uio = objitem.GetComponent<UIDragObject>();
                uio.target = m_ParentTran;

                //***ButtonMessage消息***
                //Target点击完成接收调用(就是gameObject发送消息给target)
                UIButtonMessage button = objitem.GetComponent<UIButtonMessage>();
                button.target = m_quest;

                // Copies the prefab's local transform values back after reparenting, because
                // assigning the parent keeps the world pose and changes the local values.
                objitem.transform.localScale = tempTransform.localScale;
                objitem.transform.localRotation = tempTransform.localRotation;
                objitem.transform.localPosition = tempTransform.localPosition;

                m_QuestButtonList.Add(objitem);
                return objitem;
            }
        }
        return null;
    }

    private void SetButtonListVis(int beginIndex, bool vis)
    {
        if (m_QuestButtonList != null && beginIndex >= 0 && m_QuestButtonList.Count > beginIndex)
        {
            for (int i = beginIndex; i < m_QuestButtonList.Count; ++i)
            {
                Destroy(m_QuestButtonList[i]);
            }
            // Removes the destroyed entries so that pool indices stay in step with m_index on the
            // next build.
            m_QuestButtonList.RemoveRange(beginIndex, m_QuestButtonList.Count - beginIndex);
        }
    }
}
