/*
 * Shows one of four quest effect objects and hides the rest. Each public method passes its effect
 * to Play_bw, which walks all four fields.
 */
using UnityEngine;

/// <summary>
/// 接任务 / 完成任务的特效: 显示对应的一个, 隐藏其他
/// </summary>
public class QuestEffectMgr_bw : MonoBehaviour
{
    public GameObject _AcceptEffect;
    public GameObject _FinishEffect;
    public GameObject _AcceptDailyEffect;
    public GameObject _FinishDailyEffect;

    public void AcceptQuestEffect_bw()
    {
        Play_bw(_AcceptEffect);
    }

    public void FinishQuestEffect_bw()
    {
        Play_bw(_FinishEffect);
    }

    public void AcceptDailyQuestEffect_bw()
    {
        Play_bw(_AcceptDailyEffect);
    }

    public void FinishDailyQuestEffect_bw()
    {
        Play_bw(_FinishDailyEffect);
    }

    private void Play_bw(GameObject effect)
    {
        foreach (GameObject go in new GameObject[] { _AcceptEffect, _FinishEffect, _AcceptDailyEffect, _FinishDailyEffect })
        {
            if (go != null)
            {
                // Unassigned fields are skipped. If the chosen effect is itself unassigned, every
                // assigned effect is hidden.
                go.SetActive(go == effect);
            }
        }
    }
}
