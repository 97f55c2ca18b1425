/*
 * Carries a quest id on a list button and, in Start, turns that quest's status into a number in
 * questStart: UnAccept 1, Acceptable 2, Accepted 3, Finishable 4, Finished 5.
 */
using UnityEngine;

public class Quest_Ri_button : MonoBehaviour
{
    public int ri_id;
    public int one_id;
    public int questStart;


    void Start()
    {
        // ri_id must already be set by the creator; any other status leaves questStart unchanged.
        QuestPojo_bw q = Game.QuestMgr.GetQuest(ri_id);
        if (q.Status == QuestStatus_bw.UnAccept)
        {
            questStart = 1;
        }
        else if (q.Status == QuestStatus_bw.Acceptable)
        {
            questStart = 2;
        }
        else if (q.Status == QuestStatus_bw.Accepted)
        {
            questStart = 3;
        }
        else if (q.Status == QuestStatus_bw.Finishable)
        {
            questStart = 4;
        }
        else if (q.Status == QuestStatus_bw.Finished)
        {
            questStart = 5;
        }
    }

    void Update()
    {

    }

    void OnClick()
    {

    }
}
