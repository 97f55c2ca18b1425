/*
 * Controls the quest window. Awake requests daily data, subscribes to the daily-finished and
 * daily-data events, builds the main and daily lists and writes the daily count into a label. List
 * buttons report clicks through messages that carry the button object. The handlers read its
 * Quest_Ri_button.ri_id, fill the matching details panel and store the id on the panel control. A
 * finished daily quest or newly arrived daily data rebuilds the daily list, but only while both
 * the window and the daily panel are active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuestUI_bw : MonoBehaviour
{
    public GameObject _CloseBtn;
    public GameObject _QDaypanel;
    public GameObject _QZhupanel;
    public Transform _Qxiangqing;
    public UILabel _DilyQuestLab;
    public QuestPanelControl _QuestPanelCZhu;
    public QuestPanelControl _QuestPanelCDaily;
    public QuestPanelControl _QuestPanelCvip;

    void QDayFinished(int qid)
    {
        LoadDailyQuest();
    }


    /// <summary>
    /// Receives the clicked button object; an argument that is not a GameObject, or one without
    /// Quest_Ri_button, is ignored.
    /// </summary>
    private void OnClickZhuQuest(object gameObject)
    {
        GameObject tempGo = (gameObject as GameObject);
        if (tempGo != null)
        {
            Quest_Ri_button ric = tempGo.GetComponent<Quest_Ri_button>();
            if (ric != null)
            {
                InitQProp(ric.ri_id);
                if (_QuestPanelCZhu != null)
                {
                    _QuestPanelCZhu.QuestId = ric.ri_id;
                }
            }
        }
    }

    void OnDailyActive()
    {
        // Requests daily data only while the window is active and no daily quests are loaded.
        if (this.gameObject.active && Game.QuestMgr.DailyQuests.Count == 0)
        {
            Game.QuestMgr.GetDailyQuestData();
        }
    }

    void OnAcceptableActive()
    {
        // Every acceptable quest is passed in turn to the same QuestPanel_bw through InitQProp.
        foreach (int qid in Game.QuestMgr.CanAcceptQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);

            InitQProp(qid);
        }
    }


    void InitQDayProp(int qid)
    {
        QuestDay_bw item = _QDaypanel.GetComponent<QuestDay_bw>();
        item._QuestUI = this.gameObject;
        // The back-reference is set every time, but Init runs only for positive ids.
        if (qid > 0)
        {
            item.Init(qid);
        }
    }

    void OnAcceptedActive()
    {
        // Accepted main quests are inserted at the front and end up reversed; finishable main
        // quests go in front of them, and finishable side and then accepted side quests are
        // appended. For example, accepted main A and B, finishable main C, finishable side D and
        // accepted side E give C, B, A, D, E.
        List<QuestPojo_bw> ql = new List<QuestPojo_bw>();
        foreach (int qid in Game.QuestMgr.HasAcceptQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Type == QuestType_bw.Main)
            {
                ql.Insert(0, q);
            }
        }
        foreach (int qid in Game.QuestMgr.CanFinishQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Type == QuestType_bw.Main)
            {
                ql.Insert(0, q);
            }
            else if (q.Type == QuestType_bw.Side)
            {
                ql.Add(q);
            }
        }
        foreach (int qid in Game.QuestMgr.HasAcceptQuestList)
        {
            QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
            if (q.Type == QuestType_bw.Side)
            {
                ql.Add(q);
            }
        }

        //组件预设.
        foreach (QuestPojo_bw q in ql)
        {

            InitQProp(q.ID);
        }
    }

    /// <summary>
    /// Points the details panel back at this window before Init, and the same panel is reused for
    /// every quest.
    /// </summary>
    void InitQProp(int qid)
    {
        QuestPanel_bw item = _QZhupanel.GetComponent<QuestPanel_bw>();
        item._QuestUI = this.gameObject;
        item.Init(qid);
    }


    void LoadDailyQuest()
    {
        // Skips the rebuild while the window or the daily panel is inactive, so events that arrive
        // while hidden do nothing.
        if (this.gameObject.active && _QuestPanelCDaily != null && _QuestPanelCDaily.gameObject.active)
        {
            _QuestPanelCDaily.InitQuest();
        }
    }

    void OnClickQuest(object gameObject)
    {
        GameObject tempGo = (gameObject as GameObject);
        if (tempGo != null)
        {
            Quest_Ri_button ric = tempGo.GetComponent<Quest_Ri_button>();
            if (ric != null)
            {
                InitQDayProp(ric.ri_id);
                if (_QuestPanelCDaily != null)
                {
                    _QuestPanelCDaily.QuestId = ric.ri_id;
                }
            }
        }
    }


    void OnEnable()
    {
        // 设置当前面板的CloseButton需要关闭的面板
        UICloseButton closeBtn = _CloseBtn.GetComponent<UICloseButton>();
        closeBtn.mPanel = this.gameObject;

        socket_struct.StructRoleInfo CardInfo = Game.ClientRoleInfo;
    }



    void Awake()
    {
        Game.QuestMgr.GetDailyQuestData();
        Singleton<Game>.Instance.FinishDailyQuestEvt += QDayFinished;
        Singleton<Game>.Instance.GetDailyQuestEvt += LoadDailyQuest;
        if (_QuestPanelCZhu != null)
        {
            _QuestPanelCZhu.InitQuest();
        }
        if (_QuestPanelCDaily != null)
        {
            _QuestPanelCDaily.InitQuest();
        }

        // The child count of the details transform goes into the label's first placeholder, with
        // 10 as the second, and is also stored in QuestDayilyNum.
        int num = _Qxiangqing.childCount;
        _DilyQuestLab.text = String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9538), num, 10);
        Game.QuestMgr.QuestDayilyNum = num;
    }

    void OnDestroy()
    {
        // Removes the handlers added in Awake so the game singleton no longer calls this destroyed
        // window.
        Singleton<Game>.Instance.FinishDailyQuestEvt -= QDayFinished;
        Singleton<Game>.Instance.GetDailyQuestEvt -= LoadDailyQuest;
    }
}
