/*
 * Switches between three quest panels by sliding them along x: the panel chosen by strid goes to
 * x=0 and the other two go to x=1480 or x=-1480, all at z=-15. When the daily details container
 * has no children, it hides the daily buttons, writes the count into the daily label and shows the
 * finished label; Update checks this every frame, and the "richang" click checks it again. Start
 * fills the main-line panel with the first entry of CannotAcceptQuestList when the main details
 * container is empty.
 */
using UnityEngine;

public class Quest_Qiehuan : MonoBehaviour
{
    public QuestPanelControl Quest1;
    public QuestPanelControl Quest2;
    public QuestPanelControl Quest3;

    public string strid;

    private float starNumber;
    public Transform Quest_xiangqing;
    public GameObject QuestBtn;
    public GameObject R_S_RestAll;
    public GameObject R_x_RestAll;
    public UILabel _DilyQuestLab;
    public UILabel finesDiley;
    public Transform Quest_zhu_xiangqing;
    public GameObject m_zhu_ok;
    public GameObject m_Q_zhu_Ruest;
    public GameObject m_zhu_JaLiKuang;
    public GameObject m_Label;
    public UILabel fines_zhu;
    public UILabel Q_R_name;
    private int count;

    void Start()
    {
        starNumber = 0;
        fines_zhu.gameObject.SetActiveRecursively(false);
        int curnum = Quest_zhu_xiangqing.childCount;
        // Only runs when the main details container has no children yet.
        if (curnum == 0)
        {
            // With no cannot-accept quests, the name label is blanked and the ok button, reward
            // frame and label are hidden.
            if (Game.QuestMgr.CannotAcceptQuestList.Count == 0)
            {
                Q_R_name.text = " ";
                m_zhu_ok.SetActiveRecursively(false);
                m_zhu_JaLiKuang.SetActiveRecursively(false);
                m_Label.SetActiveRecursively(false);
            }

            // Only the first entry of CannotAcceptQuestList is used: i becomes 2 after it,
            // whatever its status, so if that quest is not UnAccept nothing is shown.
            int i = 1;
            foreach (int qid in Game.QuestMgr.CannotAcceptQuestList)
            {
                if (i == 1)
                {
                    QuestPojo_bw q = Game.QuestMgr.GetQuest(qid);
                    if (q.Status == QuestStatus_bw.UnAccept)
                    {
                        Quest_zhu_item Quest_starZhu = Quest1.GetComponent<Quest_zhu_item>();
                        // Passes qid as both the id and the default quest, so Quest_zhu_item
                        // treats the new button as selected and sends its click message.
                        Quest_starZhu.UpdateQuestButton(qid, qid, q);
                    }
                    i++;
                }
            }
        }
    }


    void Update()
    {
        // Polled every frame; once the container empties, the label's two placeholders get the
        // count (always 0 here) and 10.
        count = Quest_xiangqing.childCount;
        if (count == 0)
        {
            QuestBtn.SetActiveRecursively(false);
            R_S_RestAll.SetActiveRecursively(false);
            R_x_RestAll.SetActiveRecursively(false);
            _DilyQuestLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9538), count, 10);
            finesDiley.gameObject.SetActiveRecursively(true);
        }
    }


    /// <summary>
    /// The strid string picks the tab; a value that is none of the three leaves all panels where
    /// they are.
    /// </summary>
    void OnClick()
    {
        if (strid == "juqingh")
        {
            Quest1.transform.localPosition = new Vector3(0f, 0f, -15f);
            Quest2.transform.localPosition = new Vector3(1480f, 0f, -15f);
            Quest3.transform.localPosition = new Vector3(-1480f, 0f, -15f);
        }

        if (strid == "richang")
        {
            Quest1.transform.localPosition = new Vector3(1480f, 0f, -15f);
            Quest2.transform.localPosition = new Vector3(0f, 0f, -15f);

            // The finished label is hidden first and shown again only if the daily container turns
            // out to be empty.
            finesDiley.gameObject.SetActiveRecursively(false);
            int curnum = Quest_xiangqing.childCount;
            if (curnum == 0)
            {
                QuestBtn.SetActiveRecursively(false);
                R_S_RestAll.SetActiveRecursively(false);
                R_x_RestAll.SetActiveRecursively(false);
                _DilyQuestLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9538), curnum, 10);
                finesDiley.gameObject.SetActiveRecursively(true);
            }
            Quest3.transform.localPosition = new Vector3(-1480f, 0f, -15f);
        }

        if (strid == "VIP")
        {
            Quest1.transform.localPosition = new Vector3(1480f, 0f, -15f);
            Quest2.transform.localPosition = new Vector3(-1480f, 0f, -15f);
            Quest3.transform.localPosition = new Vector3(0f, 0f, -15f);
        }
    }
}
